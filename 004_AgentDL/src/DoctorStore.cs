/*
 * Writes doctor records into the DOCTOR table through the connection and command inherited from
 * ObjectStore. CreateTable builds the eight-column table and TruncateTable deletes its rows. Save
 * clears old rows when DOCTOR.DBF is found, then inserts one row per doctor, reusing a single set
 * of parameters. Save does not create the table, so the table must already exist.
 */
using Agent.Models;
using System.Collections.Generic;
using System.Data.OleDb;

namespace Agent.DL
{
    public class DoctorStore : ObjectStore
    {
        public DoctorStore(string connectionString) : base(connectionString)
        {

        }

        public override DLResponse CreateTable()
        {
            string sql = @"CREATE TABLE DOCTOR (
DRCODE C(12), DRSNAME C(50), DRFNAME C(50), DRADDRESS  C(100), DRPHONENO  C(50), 
DRFAXNO  C(50), DRMOBILE  C(50), DRPRESCTYP  C(50))";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

        public override DLResponse TruncateTable()
        {
            string sql = "DELETE FROM DOCTOR";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

        /// <summary>
        /// The file check resolves DOCTOR.DBF against the process's current directory, and the
        /// insert block below runs whether or not the file was found.
        /// </summary>
        public DLResponse Save(List<Doctor> doctors)
        {
            var filename = "DOCTOR.DBF";
            if (System.IO.File.Exists(filename))
            {
                // When DOCTOR.DBF exists, the table is emptied before the doctors are inserted.
                TruncateTable();
            }
            {

                string sql = @"INSERT INTO DOCTOR (
DRCODE, DRSNAME, DRFNAME, DRADDRESS, DRPHONENO, 
DRFAXNO, DRMOBILE, DRPRESCTYP) VALUES (
?, ?, ?, ?, ?,
?, ?, ?)";
                cmd.CommandText = sql;
                // OLE DB binds the ? markers by position, so these eight parameters must be added
                // in the same order as the column list; the names only serve to find each
                // parameter in the loop below.
                cmd.Parameters.Add(new OleDbParameter("DRCODE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("DRSNAME", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("DRFNAME", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("DRADDRESS", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("DRPHONENO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("DRFAXNO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("DRMOBILE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("DRPRESCTYP", OleDbType.VarChar));

                foreach (var doctor in doctors)
                {
                    cmd.Parameters["DRCODE"].Value = doctor.Code;
                    // LastName goes to DRSNAME and FirstName to DRFNAME.
                    cmd.Parameters["DRSNAME"].Value = doctor.LastName;
                    cmd.Parameters["DRFNAME"].Value = doctor.FirstName;
                    cmd.Parameters["DRADDRESS"].Value = doctor.Address;
                    cmd.Parameters["DRPHONENO"].Value = doctor.PhoneNumber;
                    cmd.Parameters["DRFAXNO"].Value = doctor.FaxNumber;
                    // DRMOBILE is written empty for every doctor, and DRPRESCTYP receives
                    // RegistrationNumber.
                    cmd.Parameters["DRMOBILE"].Value = "";
                    cmd.Parameters["DRPRESCTYP"].Value = doctor.RegistrationNumber;
                    cmd.ExecuteNonQuery();
                }
            }
            return new DLResponse();
        }

    }
}
