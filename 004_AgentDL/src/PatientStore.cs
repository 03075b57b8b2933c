/*
 * Writes patient records into the PATIENT table through the inherited connection and command.
 * CreateTable builds the 22-column table and TruncateTable deletes its rows. Save removes old rows
 * when PATIENT.DBF is found in the current directory, then inserts one row per patient, reusing a
 * single set of parameters whose values are replaced on each pass. Save does not create the table,
 * so it must exist beforehand.
 */
using Agent.Models;
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace Agent.DL
{
    public class PatientStore : ObjectStore
    {
        public PatientStore(string connectionString) : base(connectionString)
        {

        }

        public override DLResponse CreateTable()
        {
            // PNUMBER is a ten-digit whole number and PBIRTHDATE is a date-time column; all other
            // columns are fixed-width text from 5 to 50 characters.
            string sql = @"CREATE TABLE PATIENT (PNUMBER N(10,0), PSURNAME C(50), PFIRSTNAME C(50), 
                PADDRESS C(50), PSUBURB C(50), PSEX  C(5), 
                PNURSECODE  C(32), PALLERGY  C(50), PTITLE C(6), PPOSTCODE  C(6), 
                PPHONENO  C(32), PBIRTHDATE T, PROOMNO  C(32), PMEDICARE C(50),  PCONCTYPE C(50), 
                PCONCNO C(50), PSAFENTNO C(50), PWARDNO C(50), PTYPE C(50), PREPATNO C(50), PNOTES C(50), PSTATUS C(6))";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

        public override DLResponse TruncateTable()
        {
            string sql = "DELETE FROM PATIENT";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

        /// <summary>
        /// Patient fields map onto columns one by one; for example, FacilityCode feeds PNURSECODE,
        /// Gender feeds PSEX and PatientId feeds PNUMBER.
        /// </summary>
        public DLResponse Save(List<Patient> patients)
        {
            // When PATIENT.DBF exists, the table is emptied before the patients are inserted.
            var filename = "PATIENT.DBF";
            if (System.IO.File.Exists(filename))
            {
                TruncateTable();
            }
            {
                // The insert runs whether or not the file existed; the extra braces only form a
                // block scope.
                string sql = @"INSERT INTO PATIENT (
PNUMBER, PSURNAME, PFIRSTNAME, PADDRESS, PSUBURB, 
PSEX, PNURSECODE , PALLERGY, PTITLE, PPOSTCODE, 
PPHONENO , PBIRTHDATE , PROOMNO , PMEDICARE,  PCONCTYPE, 
PCONCNO , PSAFENTNO , PWARDNO , PTYPE , PREPATNO , 
PNOTES , PSTATUS) VALUES (
?, ?, ?, ?, ?,
?, ?, ?, ?, ?,
?, ?, ?, ?, ?,
?, ?, ?, ?, ?,
?, ?)";
                cmd.CommandText = sql;
                // OLE DB binds the 22 ? markers by position, so these Add calls must keep the
                // column order of the INSERT; the names are only used to look parameters up in the
                // loop.
                cmd.Parameters.Add(new OleDbParameter("PNUMBER", OleDbType.Integer));
                cmd.Parameters.Add(new OleDbParameter("PSURNAME", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PFIRSTNAME", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PADDRESS", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PSUBURB", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PSEX", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PNURSECODE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PALLERGY", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PTITLE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PPOSTCODE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PPHONENO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PBIRTHDATE", OleDbType.Date));
                cmd.Parameters.Add(new OleDbParameter("PROOMNO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PMEDICARE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PCONCTYPE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PCONCNO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PSAFENTNO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PWARDNO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PTYPE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PREPATNO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PNOTES", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("PSTATUS", OleDbType.VarChar));

                // An empty list inserts nothing, but the table has still been cleared if
                // PATIENT.DBF was found.
                foreach (var patient in patients)
                {
                    cmd.Parameters["PNUMBER"].Value = patient.PatientId;
                    cmd.Parameters["PSURNAME"].Value = patient.LastName;
                    cmd.Parameters["PFIRSTNAME"].Value = patient.FirstName;
                    cmd.Parameters["PADDRESS"].Value = patient.Address;
                    cmd.Parameters["PSUBURB"].Value = patient.Suburb;
                    cmd.Parameters["PSEX"].Value = patient.Gender;
                    cmd.Parameters["PNURSECODE"].Value = patient.FacilityCode;
                    // PALLERGY, PTITLE, PROOMNO and PCONCTYPE are written as empty strings for
                    // every patient rather than taken from the Patient object.
                    cmd.Parameters["PALLERGY"].Value = "";
                    cmd.Parameters["PTITLE"].Value = "";
                    cmd.Parameters["PPOSTCODE"].Value = patient.Postcode;
                    cmd.Parameters["PPHONENO"].Value = patient.PhoneNumer;
                    // Both branches set PBIRTHDATE, so a patient with no DOB gets 31 December 1899
                    // rather than keeping the previous patient's date in the reused parameter.
                    if (patient.DOB != null)
                    {
                        cmd.Parameters["PBIRTHDATE"].Value = patient.DOB.Value;
                    }
                    else
                    {
                        cmd.Parameters["PBIRTHDATE"].Value = new DateTime(1899, 12, 31);
                    }
                    cmd.Parameters["PROOMNO"].Value = "";
                    cmd.Parameters["PMEDICARE"].Value = patient.MedicareCardNo;
                    cmd.Parameters["PCONCTYPE"].Value = "";
                    cmd.Parameters["PCONCNO"].Value = patient.ConcessionNo;
                    cmd.Parameters["PSAFENTNO"].Value = patient.SafetyNetNo;
                    cmd.Parameters["PWARDNO"].Value = patient.Ward;
                    cmd.Parameters["PTYPE"].Value = patient.Type;
                    cmd.Parameters["PREPATNO"].Value = patient.RepatNo;
                    cmd.Parameters["PNOTES"].Value = patient.Note;
                    cmd.Parameters["PSTATUS"].Value = patient.Status;
                  
                    // Each ExecuteNonQuery inserts one row with the values set above; a failure
                    // throws out of Save and leaves the rows already inserted in place.
                    cmd.ExecuteNonQuery();
                }
            }
            return new DLResponse();
        }

    }
}
