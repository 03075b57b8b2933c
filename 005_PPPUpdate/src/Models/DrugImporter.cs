/*
 * Loads downloaded drug data into the database and reports progress on the fmUpdater form. Each
 * drug*.xml in the download folder is converted into the shared DataSet and its drug rows are
 * added or updated; then drugapn is emptied and refilled. The file is deleted only when both steps
 * return true. An image.xml, if present, then lists Austr values whose first matching JPEG is
 * stored in drug.image and deleted. A configured pause follows each record.
 */
using System;
using System.Threading;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Common;
using NorviDor;

namespace PPPUpdate.Models
{
    public class DrugImporter
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private IDbConnection conn;
        private fmUpdater updater;
        /// <summary>
        /// One DataSet is reused for every file and passed by ref to Utils.ConvertToDataSet.
        /// </summary>
        private DataSet set = new DataSet();

        public DrugImporter(IDbConnection _conn, fmUpdater _updater)
        {
            this.conn = _conn;
            this.updater = _updater;
        }
        internal void import(string datapath)
        {
            //import drugs.xml
            string filepath = String.Format("{0}\\download", datapath);
            // Directory.GetFiles throws when the download folder does not exist, and import
            // catches nothing, so that exception reaches the caller.
            string[] files = Directory.GetFiles(filepath, "drug*.xml");
            foreach (var file in files)
            {
                logger.Debug("importing file {0}", file);
                string xml = File.ReadAllText(file);
                if (Utils.ConvertToDataSet(xml, ref set))
                {
                    bool result = ImportDrugs(set);
                    if (result)
                    {
                        result = ImportDrugAPN(set);
                        // A file whose drug step or APN step fails stays on disk and is read again
                        // by the next call to import.
                        if (result)
                            File.Delete(file);
                    }
                }
            }
            files = null;
            //import images
            string imagefile = String.Format(@"{0}\image.xml", filepath);
            if (File.Exists(imagefile))
            {
                logger.Debug("importing image file {0}", imagefile);
                string xml = File.ReadAllText(imagefile);
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                // The leading // lets the path match Medication/Austr elements wherever
                // MedicationImageData sits in the document.
                XmlNodeList austrs = doc.DocumentElement.SelectNodes("//MedicationImageData/Medication/Austr");
                     foreach (XmlNode austr in austrs)
                     {
                         string tvar = austr.InnerText;
                         logger.Debug("importing austr {0}", tvar);
                         // This is a prefix match: Austr 1234 also matches 12345.jpg. Only jpgs[0]
                         // is used, so any other matches stay in the folder.
                         string[] jpgs = Directory.GetFiles(filepath, tvar + "*.jpg");
                         if (jpgs != null && jpgs.Length > 0)
                         {
                             if (updateDrugImage(tvar, jpgs[0]))
                             {
                                 logger.Debug("importing austr {0} updated", tvar);
                                 // The JPEG is removed only after a successful update; a failed
                                 // one stays on disk.
                                 File.Delete(jpgs[0]);
                             }
                             else
                             {
                                 logger.Debug("importing austr {0} FAILED in update", tvar);
                             }
                         }
                         Thread.Sleep(Properties.Settings.Default.SleepAfterEachRecord);
                     }
                     doc = null;
                     // image.xml is deleted even when some images failed, so those Austr values
                     // are not retried from this list.
                     File.Delete(imagefile);
            }
            logger.Debug("end of importi");
        }
        /// <summary>
        /// Sets the image bytes on every drug row with this austr; true only means no exception was
        /// thrown, even if no row matched.
        /// </summary>
        private bool updateDrugImage(string austr, string imageFileName)
        {
            bool result = false;
            try
            {
                byte[] bytes = File.ReadAllBytes(imageFileName);
                    IDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "update drug set image = @image where austr = @austr";
                    cmd.AddParameter("@image", bytes);
                    cmd.AddParameter("@austr", austr);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Empties drugapn first and returns false without importing anything if that fails.
        /// Because the table starts empty, IsNewDrugAPN can only find pairs added earlier in this
        /// same loop, so the update branch is taken only for repeated code/APN pairs. The results
        /// of AddDrugAPN and UpdateDrugAPN are ignored; true means the loop finished.
        /// </summary>
        private bool ImportDrugAPN(DataSet drugDataSet)
        {
            bool result = false;
            if (!DrugAPN.DeleteRecordsInDrugAPNTable(conn))
                return result;
            try
            {
                // DataTableCollection returns null for a missing table name, so a file without a
                // drugapn table throws here and the catch returns false.
                int count = drugDataSet.Tables["drugapn"].Rows.Count;
                updater.setMaxToProgressbar(count);
                foreach (DataRow row in drugDataSet.Tables["drugapn"].Rows)
                {
                    string drugcode = Utils.ToZ(row, "DRUGCODE");
                    string apn = Utils.ToZ(row, "DRUGAPN");
                    var drugApn = new DrugAPN(conn);
                    if (drugApn.IsNewDrugAPN(drugcode, apn))
                    {
                        updater._status("Adding drug APN " + drugcode + " " + apn);
                        drugApn.AddDrugAPN(row);
                    }
                    else
                    {
                        updater._status("Updating drug APN " + drugcode + " " + apn);
                        drugApn.UpdateDrugAPN(row);
                    }
                    updater.moveProgressbar();
                    Thread.Sleep(Properties.Settings.Default.SleepAfterEachRecord);
                }
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }
        private bool ImportDrugs(DataSet drugDataSet)
        {
            bool result = false;
            // This line sits before the try, so a DataSet without a drug table throws out of
            // import instead of returning false.
            updater.setMaxToProgressbar(drugDataSet.Tables["drug"].Rows.Count);
            try
            {
                foreach (DataRow row in drugDataSet.Tables["drug"].Rows)
                {
                    string code = Utils.ToZ(row, "code");
                    string name = Utils.ToZ(row, "dname");
                    string genname = Utils.ToZ(row, "genname");
                    var drug = new Drug(conn);
                    if (drug.IsNewDrug(code))
                    {
                        updater._status("Adding drug " + name);
                        drug.AddDrug(row);
                    }
                    else if (drug.Name != name || drug.Genname != genname)
                    {
                        updater._status("Updating drug " + drug.Name);
                        drug.UpdateDrug(row);
                    }
                    else
                    {
                        updater._status("Skipping drug " + drug.Name);
                    }
                    updater.moveProgressbar();
                    Thread.Sleep(Properties.Settings.Default.SleepAfterEachRecord);
                }
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }
    }
}
