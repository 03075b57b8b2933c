/*
 * Loads a CSV list of authorised medicines into the DRUG table, marking each listed drug
 * authorised and stamping it with the current time. Import builds a connection for the chosen
 * provider and the file path from the working folder and the configured file name. ImportDirect
 * then clears every AUTHORISED flag, reads the CSV row by row, and for each code either inserts a
 * new drug or updates the existing one. New drug IDs come from the KEYKEEPER row keyed 'drug',
 * which is read before and written after each insert. HasFileBeenUploaded tells callers whether an
 * import already ran today by looking for a drug authorised on the current date.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CsvHelper;
using FirebirdSql.Data.FirebirdClient;
using NLog;

namespace Common
{
    /** This class takes the filename and follows the rules in the csv file and enters the details in the
     * DRUG table.  
     */
    public class ImportMedicineFile : IDisposable
    {
        /// <summary>
        /// Import failures are only logged here; callers see them as a false return from
        /// ImportDirect.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private CybeLixConfig CybeLixConfigurations;

        private string CompanyWorkingFolder; 

        public ImportMedicineFile (CybeLixConfig _CybeLixConfigurations, string _CompanyWorkingFolder)
        {
            CybeLixConfigurations = _CybeLixConfigurations;
            CompanyWorkingFolder = _CompanyWorkingFolder;
        }

        /// <summary>
        /// The connection string must suit databaseType. The connection is created here and closed
        /// and disposed after ImportDirect, whatever it returned; no label is passed, so no
        /// progress is shown.
        /// </summary>
        public bool Import(string IDbConnectionString, DatabaseType databaseType)
        {
            IDbConnection conn = null;

            if (databaseType == DatabaseType.Firebird)
            {
                conn = new FbConnection(IDbConnectionString);
            }
            else
            {
                conn = new System.Data.SqlClient.SqlConnection(IDbConnectionString);
            }

            // The path is the folder and file name joined by a backslash, so folder C:\Work and
            // MedicineFileName meds.csv give C:\Work\meds.csv.
            string filename = string.Format("{0}\\{1}", CompanyWorkingFolder, CybeLixConfigurations.MedicineFileName);

            bool result = ImportDirect(conn, filename, null);

            conn.Close();
            conn.Dispose();

            return result;
        }

        /// <summary>
        /// Returns false without touching the database when the file is missing, true once the
        /// whole file is processed, and false after logging if any step throws. No transaction
        /// wraps the steps, so a failure part way leaves the flags reset and the earlier rows
        /// already written.
        /// </summary>
        public bool ImportDirect(IDbConnection conn, string filename, Label lbInfo)
        {
            bool result = false;

            if (!File.Exists(filename))
            {
                return result;
            }

            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                // All flags are cleared before reading, and each CSV row sets its own flag back,
                // so after a full run only drugs listed in the file have AUTHORISED = 1.
                resetAuthorisedFlag(conn);

                TextReader reader = File.OpenText(filename);

                // Ignore the spaces in the column names
                var csv = new CsvReader(reader, new CsvHelper.Configuration.CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture) { PrepareHeaderForMatch = a => System.Text.RegularExpressions.Regex.Replace(a.Header, "\\s", ""), HeaderValidated = null, MissingFieldFound = null });

                // Each row maps onto AuthorisedMedicine; because the header-validation and
                // missing-field handlers are set to null above, absent columns leave properties at
                // their defaults instead of raising errors.
                while (csv.Read())
                {
                    AuthorisedMedicine record = csv.GetRecord<AuthorisedMedicine>();
                    
                    // When a label is given it shows the current drug name, and DoEvents lets the
                    // window repaint while this loop runs.
                    if(lbInfo != null)
                    {
                        lbInfo.Text = record.CommercialName;
                        lbInfo.Refresh();
                        Application.DoEvents();
                    }
                    

                    // isNewDrug may overwrite record.PackSize with the stored pack size, so it
                    // must run before the add or update.
                    if (isNewDrug(conn, record))
                    {
                        addDrug(conn, record);
                    }
                    else
                    {
                        updateDrug(conn, record);
                    }

                }

                result = true;

                reader.Close();
            }
            catch (Exception XX)
            {
                logger.Error(XX.Message);
            }

            return result;
        }

        /// <summary>
        /// Re-authorises an existing drug by code with the current time, shelf life, pack size and
        /// pharmacist flag; names, strength and form already in the row are left unchanged.
        /// </summary>
        private void updateDrug(IDbConnection conn, AuthorisedMedicine record)
        {
            string sql = "UPDATE DRUG SET AUTHORISED = 1, TS_AUTHORISED=@p1, shelf_life = @p3, pack_size=@p4, PHARMACIST_INSERT=@p5 WHERE CODE = @p2";

            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;

            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", DateTime.Now));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p2", record.Code));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p3", record.NShelfLife));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p4", record.NPackSize));

            // The boolean flag is stored as the integer 1 or 0.
            if (record.IsPharmacistToInsert)
            {
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p5", 1));
            }
            else
            {
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p5", 0));
            }

            cmd.ExecuteNonQuery();

            cmd.Dispose();

        }

        /// <summary>
        /// Inserts a new authorised drug with UPDVERSION 1 and a fixed STATUS literal; the
        /// commercial name fills both DNAME and TRADENAME. The ID is read from KEYKEEPER before the
        /// insert and written back after it, so NEXT_ID 41 gives DRUGID 42 and leaves NEXT_ID at
        /// 42.
        /// </summary>
        private void addDrug(IDbConnection conn, AuthorisedMedicine record)
        {
            int newDrugID = getNextDrugID(conn);

            string sql = @"INSERT INTO DRUG (DRUGID, UPDVERSION, CODE, DNAME, GENNAME, STATUS, TRADENAME, FORMULATION, 
                    STRENGTH, AUTHORISED, TS_AUTHORISED, shelf_life, pack_size, PHARMACIST_INSERT) 
                    VALUES (@DRUGID, 1, @CODE, @DNAME, @GENNAME, 'FRED', @TRADENAME, @FORMULATION, @STRENGTH, 1, 
                    @TS_AUTHORISED, @shelf_life, @pack_size, @PHARMACIST_INSERT)";

            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;

            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@DRUGID", newDrugID));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@CODE", record.Code));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@DNAME", record.CommercialName));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@GENNAME", record.GenericName));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@TRADENAME", record.CommercialName));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@FORMULATION", record.Form));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@STRENGTH", record.Strength));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@TS_AUTHORISED", DateTime.Now));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@shelf_life", record.NShelfLife));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@pack_size", record.NPackSize));

            if (record.IsPharmacistToInsert)
            {
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@PHARMACIST_INSERT", 1));
            }
            else
            {
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@PHARMACIST_INSERT", 0));
            }

            cmd.ExecuteNonQuery();

            cmd.Dispose();

            // Records the ID just used, so the next getNextDrugID call adds one to it.
            updateDrugNextID(conn, newDrugID);
        }

        private void updateDrugNextID(IDbConnection conn, int drugId)
        {
            // Only changes an existing 'drug' row; it does not create one.
            string sql = "UPDATE KEYKEEPER SET NEXT_ID = @p1 WHERE KEY_CODE = @p2";

            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", drugId));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p2", "drug"));

            cmd.ExecuteNonQuery();

            cmd.Dispose();
        }

        /// <summary>
        /// Returns the stored NEXT_ID plus one, or 1 when KEYKEEPER has no 'drug' row.
        /// </summary>
        private int getNextDrugID(IDbConnection conn)
        {
            int result = 1; // Default value...

            string sql = "SELECT NEXT_ID FROM KEYKEEPER WHERE KEY_CODE = @p1";

            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", "drug"));

            IDataReader reader = cmd.ExecuteReader();

            if (reader.Read())
            {
                result = reader.GetInt32(0) + 1;
            }
            
            reader.Close();
            reader.Dispose();
            cmd.Dispose();


            return result;
        }

        /** This method checks to see if the drug exists in the table and
         * sets the record's PackSize if the existing drug pack size is greater than 0 
         */
        private bool isNewDrug(IDbConnection conn, AuthorisedMedicine record)
        {
            // Starts as new; any matching row, even one with a NULL pack size, makes the drug an
            // existing one.
            bool result = true;

            string sql = "SELECT PACK_SIZE FROM DRUG WHERE CODE = @p1";

            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;

            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", record.Code));

            IDataReader reader = cmd.ExecuteReader();

            if (reader.Read())
            {
                result = false;

                // A NULL or non-positive stored size leaves the file's PackSize untouched.
                if (!reader.IsDBNull(0))
                {
                    int drug_packsize = reader.GetInt32(0);
                    if (drug_packsize > 0)
                    {
                        record.PackSize = drug_packsize.ToString();
                    }
                }
            }

            reader.Close();
            reader.Dispose();
            cmd.Dispose();

            return result;
        }

        /// <summary>
        /// Runs on the caller's already open connection at the start of every import, before any
        /// CSV row is read.
        /// </summary>
        private void resetAuthorisedFlag(IDbConnection conn)
        {
            string sql = "UPDATE DRUG SET AUTHORISED = 0 WHERE AUTHORISED = 1";

            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The class holds no connection or file between calls, so there is nothing to release;
        /// implementing IDisposable lets callers use it in using blocks.
        /// </summary>
        public void Dispose()
        {
            //Nothing to dispose...
        }

        /// <summary>
        /// Returns true when at least one drug is authorised with a timestamp on today's date,
        /// which every import writes. Firebird and SQL Server need different syntax to take one row
        /// and to get today's date, hence the two query strings. The connection is opened
        /// unconditionally and disposed at the end.
        /// </summary>
        public bool HasFileBeenUploaded(string IDbConnectionString, DatabaseType databaseType)
        {
            bool result = false;

            IDbConnection conn = null;

            string sql = "";

            if (databaseType == DatabaseType.Firebird)
            {
                conn = new FbConnection(IDbConnectionString);
                sql = "SELECT FIRST 1 * FROM Drug WHERE AUTHORISED = 1 AND CAST(TS_AUTHORISED AS DATE) = CURRENT_DATE";
            } 
            else
            {
                conn = new System.Data.SqlClient.SqlConnection(IDbConnectionString);
                sql = "SELECT TOP 1 * FROM Drug WHERE AUTHORISED = 1 AND CAST(TS_AUTHORISED AS DATE) = CAST(GETDATE() AS DATE)";
            }

            

            conn.Open();

            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;

            IDataReader reader = cmd.ExecuteReader();

            if (reader.Read())
            {
                result = true;
            }

            reader.Close();
            reader.Dispose();
            cmd.Dispose();
            conn.Dispose();

            return result;
        }

    }
}
