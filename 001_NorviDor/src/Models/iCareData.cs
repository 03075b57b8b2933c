/*
 * Holds one patient drug balance row read from a SQL Server database. Besides the selected columns
 * it has fields that LoadData never sets: PatientId, names, facility, and the Selected and
 * AlreadyImported flags. LoadData opens its own connection from the given connection string, reads
 * the joined balance rows into a list and closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;


namespace NorviDor.Models
{
    public class iCareData
    {
        public string PharmacyName { get; set; }
        public int FredPatientId { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public decimal CurrentBalance { get; set; }
        public string DrugCode { get; set; }
        public string DrugName { get; set; }
        public string GenericName { get; set; }
        public bool Selected { get; set; }
        public bool AlreadyImported { get; set; }
        public string FacilityName { get; set; }

        public iCareData()
        {
            // PatientId starts at -1 rather than 0, and LoadData leaves it at that value.
            PatientId = -1;
            AlreadyImported = false;
        }

        /// <summary>
        /// Returns every balance row ordered by pharmacy then patient number. Any failure
        /// (connection, null column, type mismatch) is thrown on to the caller, which shows it.
        /// </summary>
        public static List<iCareData> LoadData(string connectionString)
        {
            List<iCareData> data = new List<iCareData>();

            SqlConnection sqlconn = new SqlConnection(connectionString);
            try
            {

                sqlconn.Open();
                // The inner joins leave out any balance whose drug or pharmacy has no matching
                // row.
                string sql = @"select p.PharmacyName, b.PatientNumber as FredPatientId
	, b.CurrentBalance, d.DrugCode, d.DrugName, d.GenericName
from patientBalance b inner join DrugList d on b.DrugId = d.DrugId
inner join Pharmacy p on b.pharmacyid = p.PharmacyId order by p.PharmacyName, b.PatientNumber";
                SqlCommand sqlcomm = sqlconn.CreateCommand();
                sqlcomm.CommandText = sql;
                SqlDataReader dr = sqlcomm.ExecuteReader();
                while (dr.Read())
                {
                    iCareData d = new iCareData();
                    d.PharmacyName = dr.GetString(0);
                    // GetString and GetInt32 throw on NULL columns, which ends the read with that
                    // error.
                    d.FredPatientId = dr.GetInt32(1);
                    // GetDecimal needs the balance column to read back as a decimal; another
                    // numeric type throws.
                    d.CurrentBalance = dr.GetDecimal(2);
                    d.DrugCode = dr.GetString(3);
                    d.DrugName = dr.GetString(4);
                    d.GenericName = dr.GetString(5);
                    data.Add(d);
                }
                // These cleanup calls run only after the last row is read. The catch rethrows with
                // the original stack, so the list is returned only when every row read succeeds.
                dr.Close();
                dr.Dispose();
                sqlcomm.Dispose();
                sqlconn.Close();
            }
            catch (System.Exception)
            {
                throw;
            }
            return data;

        }
    }
}
