/*
 * Moves drug master data between the database and a DataSet. Export borrows an NHibernate session
 * from Castle ActiveRecord and runs plain selects on its connection for the drug and DRUGAPN
 * tables. It uses a Firebird or SQL Server adapter chosen by connection type and turns the filled
 * set into a string. Import walks the set's drug table row by row and matches each row to a stored
 * Drug by code. Unmatched rows become new drugs, matched rows are overwritten only when
 * isUpdateExisting is set, and a progress popup is updated along the way. Both methods log
 * exceptions instead of throwing them.
 */
namespace NorviDor.Objs
{
    using System;
    using System.Data;
    using IDbUtils = Common.IDbUtils;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using FirebirdSql.Data.FirebirdClient;

    public class DrugObj
    {
        /// <summary>
        /// export drugs
        /// </summary>
        public static string Export()
        {
            string result = null;
            // The session is taken only for its open connection; the finally block hands it back
            // to the same holder whatever happens.
            NHibernate.ISession sess = Castle.ActiveRecord.ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(Castle.ActiveRecord.ActiveRecordBase));
            try
            {
                IDbConnection conn = sess.Connection;
                IDbCommand cmd = conn.CreateCommand();

                string q = "select  * from drug ";
                cmd.CommandText = q;

                IDbDataAdapter dataAdapter = null;
                // The adapter type must match the connection's provider; only Firebird and SQL
                // Server connections are given one.
                if (conn is FbConnection)
                {
                    dataAdapter = new FbDataAdapter();
                }
                if (conn is SqlConnection)
                {
                    dataAdapter = new SqlDataAdapter();
                }
                dataAdapter.SelectCommand = cmd;

                DataSet ds = new DataSet();
                // Rows land in a DataTable named "drug", the same name Import reads its rows from.
                IDbUtils.Fill(dataAdapter, ds, "drug");
                cmd.Dispose();

                IDbCommand c2 = conn.CreateCommand();
                c2.CommandText = "select * from DRUGAPN";

                IDbDataAdapter d2 = null;
                if (conn is FbConnection)
                {
                    d2 = new FbDataAdapter();
                }
                if (conn is SqlConnection)
                {
                    d2 = new SqlDataAdapter();
                }
                d2.SelectCommand = c2;

                // The second table goes into the same DataSet under "drugapn", so the exported
                // string carries both tables; Import reads only "drug".
                IDbUtils.Fill(d2, ds, "drugapn");
                c2.Dispose();

                result = Utils.ConvertToString(ds);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            finally
            {
                Castle.ActiveRecord.ActiveRecordMediator.GetSessionFactoryHolder().ReleaseSession(sess);
            }
            return result;
        }

        /// <summary>
        /// import drugs
        /// </summary>
        public static bool Import(DataSet drugDataSet, bool isUpdateExisting, fmPopup popup)
        {
            bool result = true;
            try
            {
                popup.Max = drugDataSet.Tables["drug"].Rows.Count;
                popup.Min = 1;
                popup.Value = 1;

                int max = drugDataSet.Tables["drug"].Rows.Count;
                foreach (DataRow row in drugDataSet.Tables["drug"].Rows)
                {
                    popup.Value += 1;
                    popup.Label = string.Format("Importing {0}/{1}...", popup.Value, popup.Max);
                    // The code column is the match key; a null result means no stored drug has
                    // that code yet.
                    Drug fnd = Drug.FindByCode2(row["code"].ToString());
                    if (fnd == null)
                    {
                        Drug d = new Drug();
                        d.Code = row["code"].ToString();
                        d.Name = row["dname"].ToString();
                        d.Supplier = row["supplier"].ToString();
                        d.Type = row["dType"].ToString();
                        d.Colour = row["colour"].ToString();
                        d.Shape = row["shape"].ToString();
                        d.Marking = row["marking"].ToString();
                        d.Genname = row["genname"].ToString();
                        d.Presentation = row["presentation"].ToString();
                        d.Direction = row["direction"].ToString();
                        d.Mims_filename = row["mims_filename"].ToString();
                        d.Productcode = Utils.ToI(row, "productcode");
                        d.Mancode = Utils.ToI(row, "mancode");
                        d.Formcode = Utils.ToI(row, "formcode");
                        d.Packcode = Utils.ToI(row, "packcode");
                        d.Itemcode = Utils.ToI(row, "itemcode");
                        d.Acsort = Utils.ToI(row, "acsort");
                        d.AltBrands = Utils.ToZ(row, "altbrands");
                        d.Austr = Utils.ToZ(row, "austr");
                        d.DrugPhotoName = Utils.ToZ(row, "drugphotoname");

                        d.Warning = Utils.ToZ(row, "WARNING");
                        d.Presentation = Utils.ToZ(row, "PRESENTATION");
                        d.DoNotCrush = Utils.ToSmallInt(row, "DONOTCRUSH");

                        // The image is copied only when the column holds data, so a null image
                        // leaves the property unset.
                        if (row["image"] != DBNull.Value) { d.Image = (byte[])row["image"]; }
                        d.Status = row["status"].ToString();
                        // Drug ids are not generated by the database: the next one comes from
                        // Utils.GetNextID under Consts.KEY_DRUG before the insert is flushed.
                        d.Id = Utils.GetNextID(Consts.KEY_DRUG);
                        d.CreateAndFlush();
                        popup.Label = d.Name;
                        d.Image = null; d = null;
                    }
                    else
                    { // existing
                        // Without isUpdateExisting, a row whose code already exists is skipped.
                        // The update copies the text fields, warning, photo name, crush flag,
                        // image and status, but not the numeric code columns or austr, which keep
                        // their stored values.
                        if (isUpdateExisting)
                        {
                            Drug d = fnd;
                            d.Name = row["dname"].ToString();
                            d.Supplier = row["supplier"].ToString();
                            d.Type = row["dType"].ToString();
                            d.Colour = row["colour"].ToString();
                            d.Shape = row["shape"].ToString();
                            d.Marking = row["marking"].ToString();
                            d.Genname = row["genname"].ToString();
                            d.Presentation = row["presentation"].ToString();
                            d.Direction = row["direction"].ToString();
                            d.Mims_filename = row["mims_filename"].ToString();
                            
                            d.AltBrands = Utils.ToZ(row, "altbrands");
                            d.Presentation = Utils.ToZ(row, "PRESENTATION");
                            d.Warning = Utils.ToZ(row, "WARNING");
                            d.DrugPhotoName = Utils.ToZ(row, "drugphotoname");

                            d.DoNotCrush = Utils.ToSmallInt(row, "DONOTCRUSH");

                            if (row["image"] != DBNull.Value) { d.Image = (byte[])row["image"]; }
                            d.Status = row["status"].ToString();
                            d.SmartSave();
                            d.Image = null;
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop; rows saved before it stay saved, and false is
                // returned.
                logger.Error(ex.Message);
                result = false;
            }
            return result;
        }

        #region Fields
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

    }
}
