/*
 * Reads and writes the patient table through a connection the caller owns: most methods open it
 * when it is closed, and none closes it. Active patients, those with status 'A', are loaded into
 * the typed dbFRED dataset, or into header objects for one facility code. Single patients are read
 * by number in the same two forms. GetNextPatientNumber weighs a stored option value against the
 * highest number in use, and AddPatient inserts a row through a command builder. Updates write all
 * columns or only paddress, and DeletePatient only sets the status to 'I'; the count methods cover
 * every status.
 */
using HealthDataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using NLog;
using Common;

namespace FredServices
{
    public class PatientManager
    {
        /// <summary>
        /// Names the filled dataset table and is also passed to the Utils option calls in
        /// GetNextPatientNumber.
        /// </summary>
        private const string TABLE_NAME = "patient";
        private const int FIRST_PATIENT_NUMBER = 1;


        #region Class methods

        public static dbFRED LoadPatients(OleDbConnection conn)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            OleDbCommand cmd = Utils.GetCommand(conn,   "select pnumber, psurname, pfirstname, ptitle, psex, pstatus, " + 
                                                        "pbirthdate, pnursecode, paddress, proomno " +
                                                        "from patient where pstatus = 'A' order by psurname, pfirstname");

            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);

            dbFRED ds = new dbFRED();
            // Filling under the name "patient" puts the rows into the typed ds.patient table,
            // which is then trimmed.
            adapter.Fill(ds, TABLE_NAME);

            Utils.TrimDataTable(ds.patient);
            return ds;
        }

        public static List<hdPatientHeader> LoadPatients(OleDbConnection conn, hdFacility fac)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            List<hdPatientHeader> patients = new List<hdPatientHeader>();

            OleDbCommand cmd = Utils.GetCommand(conn,  "select pnumber, psurname, pfirstname, ptitle, psex, pstatus, " +
                                                        "pbirthdate, pnursecode, paddress, proomno  "  +
                                                        "from patient where pstatus = 'A' and pnursecode = ? order by psurname, pfirstname");
            // A null fac or fac.Code is sent as an empty string. Columns are read by position in
            // the select order, 0 pnumber through 9 proomno; paddress at 8 is not read. The typed
            // getters throw on a null column.
            cmd.Parameters.Add("pnursecode", OleDbType.VarChar).Value = fac.Code ?? "";

            OleDbDataReader rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                hdPatientHeader header = new hdPatientHeader();
                header.Facility = fac;
                header.Dob = rs.GetDateTime(6);
                header.FirstName = rs.GetString(2);
                header.Gender = rs.GetString(4);
                // pnumber is read as a decimal and converted to int.
                header.Id = Convert.ToInt32(rs.GetDecimal(0));
                header.LastName = rs.GetString(1);
                header.Room = rs.GetString(9);
                header.Status = rs.GetString(5);
                header.Title = rs.GetString(3);

                patients.Add(header);
            }
            rs.Close();
            rs.Dispose();
            cmd.Dispose();

            return patients;
        }
        
        public static dbFRED.patientRow GetPatient(OleDbConnection conn, int id)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            OleDbCommand cmd = Utils.GetCommand(conn,   "select pnumber, psurname, pfirstname, ptitle, psex, pstatus, " +
                                                        "pbirthdate, pnursecode, paddress, proomno " +
                                                        "from patient where pnumber = " + id + " order by psurname, pfirstname");

            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);

            dbFRED ds = new dbFRED();
            adapter.Fill(ds, TABLE_NAME);

            // Returns null when no patient has this number. The number matches whatever the
            // status, unlike in LoadPatients.
            if (ds.patient.Count > 0)
            {
                Utils.TrimDataRow(ds.patient[0]);
                return ds.patient[0];
            }

            return null;
        }

        public static hdPatientHeader GetPatientHeader(OleDbConnection conn, int id)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            // A new, empty header is returned when no row matches, so callers must test its fields
            // rather than check for null.
            hdPatientHeader header = new hdPatientHeader();

            OleDbCommand cmd = Utils.GetCommand(conn,   "select pnumber, psurname, pfirstname, ptitle, psex, pstatus, " +
                                                        "pbirthdate, pnursecode, paddress, proomno " +
                                                        "from patient where pnumber = " + id + " order by psurname, pfirstname");
            OleDbDataReader rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                header.Id = Convert.ToInt32(rs.GetDecimal(0));
                header.LastName = Utils.ToZ(rs, 1);
                header.FirstName = Utils.ToZ(rs, 2);
                header.Title = Utils.ToZ(rs, 3);
                header.Gender = Utils.ToZ(rs, 4);
                header.Status = Utils.ToZ(rs, 5);
                header.Dob = Utils.ToDT(rs, 6);
                header.PhotoFileName = Utils.ToZ(rs, 8);
                header.Room = Utils.ToZ(rs, 9);
                header.FacilityCode = Utils.ToZ(rs, 7);
                // Looks up the facility on the same connection while this reader is still open,
                // then copies its code and name into header.Facility.
                hdFacility fac = FacilityManager.GetFredFacility(conn, header.FacilityCode);
                header.Facility.Code = fac.Code;
                header.Facility.Name = fac.Name;
            }
            rs.Close();
            rs.Dispose();
            cmd.Dispose();

            return header;
        }

        public static int GetNextPatientNumber(OleDbConnection conn)
        {
            // Unlike the other methods, this one does not open the connection, so it must already
            // be open. Example: a stored value of 50 and a highest pnumber of 57 give 58, which is
            // also written back. A stored 60 with highest 57 gives 60, and nothing is written. The
            // number is not reserved: two calls with no insert between them return the same value.
            int num = Utils.GetOptionIntValue(conn, TABLE_NAME, FIRST_PATIENT_NUMBER, FIRST_PATIENT_NUMBER);
            int optionnum = 0;

            OleDbCommand cmd = Utils.GetCommand(conn, "select max(pnumber) from patient");

            OleDbDataReader rs = cmd.ExecuteReader();
            if (rs.Read() && !rs.IsDBNull(0))
            {
                // On an empty table, max() gives null, and the stored option value is used as is.
                optionnum = Convert.ToInt32(rs[0]) + 1;
            }
            rs.Close();
            rs.Dispose();
            cmd.Dispose();

            if (optionnum > num)
            {
                num = optionnum;
                Utils.UpdateOptionValue(conn, TABLE_NAME, FIRST_PATIENT_NUMBER, num);
            }

            return num;
        }

        public static void AddPatient(OleDbConnection conn, dbFRED ds, dbFRED.patientRow patient)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            // pnumber -1 matches no patient unless one has that number, so Fill brings the table's
            // columns without existing rows. The command builder derives the INSERT from this
            // select.
            OleDbCommand cmd = Utils.GetCommand(conn, "select * from patient where pnumber = " + -1 + " order by psurname, pfirstname");
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);
            adapter.Fill(ds, TABLE_NAME);

            // The row must belong to ds.patient. Update sends every pending change in that table,
            // not only this row.
            ds.patient.AddpatientRow(patient);
            adapter.Update(ds.patient);
        }

        public static void UpdatePatient(OleDbConnection conn, dbFRED.patientRow patient)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            // Parameters are added in the order of the placeholders. The row is chosen by pnumber,
            // and a number with no row updates nothing without raising an error.
            OleDbCommand cmd = Utils.GetCommand(conn, "update patient set psurname=?, pfirstname=?, ptitle=?, psex=?, pstatus=?, "+
                                                      "pbirthdate=?, pnursecode=?, paddress=?, proomno=? where pnumber = " + patient.pnumber + " ");
            cmd.Parameters.Add("psurname", OleDbType.VarChar).Value = patient.psurname;
            cmd.Parameters.Add("pfirstname", OleDbType.VarChar).Value = patient.pfirstname;
            cmd.Parameters.Add("ptitle", OleDbType.VarChar).Value = patient.ptitle;
            cmd.Parameters.Add("psex", OleDbType.VarChar).Value = patient.psex;
            cmd.Parameters.Add("pstatus", OleDbType.VarChar).Value = patient.pstatus;
            cmd.Parameters.Add("pbirthdate", OleDbType.Date).Value = patient.pbirthdate;
            cmd.Parameters.Add("pnursecode", OleDbType.VarChar).Value = patient.pnursecode;
            cmd.Parameters.Add("paddress", OleDbType.VarChar).Value = patient.paddress;
            cmd.Parameters.Add("proomno", OleDbType.VarChar).Value = patient.proomno;

            cmd.ExecuteNonQuery();
        }

        public static hdResponse UpdatePatient(OleDbConnection conn, hdPatientHeader patient)
        {
            // Exceptions, including one from opening the connection, are returned in the response
            // through SetException rather than thrown. Message is set to OK only after the update
            // has run.
            hdResponse response = new hdResponse();
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                OleDbCommand cmd = Utils.GetCommand(conn, "update patient set psurname=?, pfirstname=?, ptitle=?, psex=?, pstatus=?, " +
                                                          "pbirthdate=?, pnursecode=?, paddress=?, proomno=? where pnumber = " + patient.Id + " ");
                cmd.Parameters.Add("psurname", OleDbType.VarChar).Value = patient.LastName;
                cmd.Parameters.Add("pfirstname", OleDbType.VarChar).Value = patient.FirstName;
                cmd.Parameters.Add("ptitle", OleDbType.VarChar).Value = patient.Title;
                cmd.Parameters.Add("psex", OleDbType.VarChar).Value = patient.Gender;
                cmd.Parameters.Add("pstatus", OleDbType.VarChar).Value = patient.Status;
                cmd.Parameters.Add("pbirthdate", OleDbType.Date).Value = patient.Dob;
                cmd.Parameters.Add("pnursecode", OleDbType.VarChar).Value = patient.FacilityCode;
                // paddress is the column that holds the photo file name.
                cmd.Parameters.Add("paddress", OleDbType.VarChar).Value = patient.PhotoFileName ?? "";
                cmd.Parameters.Add("proomno", OleDbType.VarChar).Value = patient.Room;
                cmd.ExecuteNonQuery();
                response.Message = "OK";
            }
            catch (Exception ex)
            {
                response.SetException(ex);
            }

            return response;
        }

        public static void UpdatePatientPhoto(OleDbConnection conn, dbFRED.patientRow patient)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            // Writes only paddress, the same column that UpdatePatient fills from PhotoFileName.
            OleDbCommand cmd = Utils.GetCommand(conn, "update patient set  paddress=? where pnumber = " + patient.pnumber + " ");
            cmd.Parameters.Add("paddress", OleDbType.VarChar).Value = patient.paddress;
            cmd.ExecuteNonQuery();
        }

        public static hdResponse DeletePatient(OleDbConnection conn, int id)
        {
            hdResponse response = new hdResponse();
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                // The row stays, with status 'I', so the 'A' filters in LoadPatients drop it while
                // GetPatient and GetPatientHeader still find it. Unlike UpdatePatient, no Message
                // is set on success.
                OleDbCommand cmd = Utils.GetCommand(conn, "update patient set pstatus = 'I' where pnumber = " + id + " ");
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                response.SetException(ex);
            }

            return response;
        }

        public static int GetPatientCount(OleDbConnection conn, string ncode)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            int count = 0;

            // Counts patients of every status, inactive ones included, for the given facility
            // code.
            OleDbCommand cmd = Utils.GetCommand(conn, "select count(*) from patient where pnursecode = ?");
            cmd.Parameters.Add("pnursecode", OleDbType.VarChar).Value = ncode;

            OleDbDataReader rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                count = Convert.ToInt32(rs[0]);
            }
            rs.Close();
            rs.Dispose();
            cmd.Dispose();

            return count;
        }

        public static List<hdSelectItem> GetPatientCountByFacility(OleDbConnection conn)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            List<hdSelectItem> items = new List<hdSelectItem>();

            OleDbCommand cmd = Utils.GetCommand(conn, "select pnursecode, count(*) from patient group by pnursecode ");

            OleDbDataReader rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                // Rows with a null or blank facility code are left out; the others are trimmed and
                // paired with their count, which is read as a decimal.
                if (!rs.IsDBNull(0) && !rs.IsDBNull(1))
                {
                    string ncode = rs.GetString(0).Trim();
                    if (ncode.Length > 0)
                    {
                        int val = Convert.ToInt32(rs.GetDecimal(1));
                        hdSelectItem item = new hdSelectItem(ncode, val);
                        items.Add(item);
                    }
                }
            }
            rs.Close();
            rs.Dispose();
            cmd.Dispose();

            return items;
        }

        #endregion
    
    }
}
