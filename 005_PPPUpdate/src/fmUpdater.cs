/*
 * Runs a periodic update cycle for a pharmacy database: the constructor resolves a per-user data
 * folder, reads user settings and the default pharmacy from an encrypted JSON file, picks a
 * Firebird or SQL Server connection string, and starts two timers. Each timer1 tick calls
 * bGetUpdate_Click, which downloads the files named by DownloadList, merges the first valid
 * executable in the download folder and, when a branding flag is set, imports drug data over an
 * open connection. A second path asks a web service for a file queue, lists it in listView1,
 * downloads each file in numbered segments, joins the segments and runs post-processing commands
 * described in XML. The migration panel builds Firebird and SQL Server connection strings from
 * text boxes, checks both connections and copies data, with both timers paused meanwhile. The
 * public progress and status methods let objects that are handed this form report back to it.
 */
using System;
using System.IO;
using System.Data;
using System.Threading;
using System.Diagnostics;
using PPPUpdate.docQueue;
using System.Windows.Forms;
using Ionic.Zip;
using System.Xml;
using PPPUpdate.Models;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Text;
using Common;
using FirebirdSql.Data.FirebirdClient;
using NorviDor;

namespace PPPUpdate
{
    public partial class fmUpdater : Form
    {
        /// <summary>
        /// Shared NLog logger; trace entries mark entry to and exit from most queue methods, and
        /// debug entries follow each step of the update cycle.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region vars

        /// <summary>
        /// Static, so it is reachable without a form instance, but it is only assigned in the
        /// constructor and stays null until a form has been built.
        /// </summary>
        public static UserSettings userSettings;

        /// <summary>
        /// Per-user working folder under local application data, named after the company. The
        /// download subfolder and the download log file are resolved relative to it. It stays empty
        /// if the constructor throws before assigning it.
        /// </summary>
        private string dataPath = "";
        public static string ConnectionString = "";

        /// <summary>
        /// Connection string template chosen in the constructor by database type. bGetUpdate_Click
        /// fills its [CURDIR] and [MULTIUSER] placeholders before opening it, while the
        /// medicine-file import passes it on unchanged.
        /// </summary>
        private string DBConnectionString = "";
        /// <summary>
        /// Starts as true and is then overwritten from the default pharmacy's database type. It
        /// selects the connection class, the connection string template and whether the migration
        /// button is shown.
        /// </summary>
        private bool useFirebird = true;
        #endregion vars

        #region constructors

        /// <summary>
        /// Builds state in a fixed order: data folder, settings and branding, default pharmacy,
        /// connection string, then timers. Any exception is only logged, so a failure partway
        /// through leaves both timers unstarted.
        /// </summary>
        public fmUpdater()
        {
            InitializeComponent();

            pMigrationStatus.Text = "";

            try
            {
                dataPath = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), System.Windows.Forms.Application.CompanyName);
                if (!System.IO.Directory.Exists(dataPath))
                {
                    System.IO.Directory.CreateDirectory(dataPath);
                }

                // Settings are read relative to the executable's folder, not the data folder; the
                // ForCybeLix flag then decides the logo, icon and window title.
                userSettings = new UserSettings(System.Windows.Forms.Application.StartupPath);
                pCybeLixLogo.Visible = userSettings.ForCybeLix;
                if (userSettings.ForCybeLix)
                {
                    this.Icon = Properties.Resources.updater_cybelix_allsizes;
                    this.Text = "My CybeLix Updater";
                }
                else
                {
                    this.Icon = Properties.Resources.updater_ppp_allsizes;
                }

                // Without a default pharmacy the database type is unknown, so the user is warned,
                // Application.ExitThread is called, and the return skips timer setup so no update
                // cycle is scheduled.
                PharmacyConfig pharmacy = loadCurrentPharmacy();
                if (pharmacy != null)
                {
                    // The comparison with the enum name ignores case, so a stored value of
                    // firebird or FIREBIRD selects Firebird, and any other value falls through to
                    // the SQL Server path.
                    useFirebird = pharmacy.Database.DatabaseType.Equals(DatabaseType.Firebird.ToString(), StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    MessageBox.Show("There's no pharmacy now, the updater will shutdown.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.ExitThread();
                    return;
                }

                // Migration works with a Firebird and a SQL Server connection, so its button is
                // shown only when the current database is Firebird.
                if (useFirebird)
                {
                    DBConnectionString = Models.UpdateDB.GetFBConnectionString();
                    bDataMigration.Visible = true;
                }
                else
                {
                    bDataMigration.Visible = false;
                    DBConnectionString = Models.UpdateDB.GetSQLConnectionString();
                }

                logger.Trace("startig PPPpdate");

                // The medicine-file timer polls once a minute and does work only when the
                // configured schedule says a download is due.
                timerDownloadMedicineFile.Interval = 60000;  //60 seconds time interval
                // The settings value is in minutes and is converted to milliseconds; for example,
                // 30 minutes gives 1,800,000.
                timer1.Interval = (Properties.Settings.Default.TIMER_INTERVAL_MINS * 60000);
                timer1.Start();
                logger.Trace("timer interval {0} minutes", timer1.Interval/60000);
                timerDownloadMedicineFile.Enabled = true;
            }
            catch (System.Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        #endregion

        #region events

        #region form events

        /// <summary>
        /// Reads the pharmacy file, decrypts its whole text with AESEncryptHelper before parsing it
        /// as JSON, and returns the first pharmacy flagged IsDefault. Any failure (missing file,
        /// failed decryption, bad JSON, a null list) is swallowed and yields null, as does a list
        /// with no default, and the constructor treats null as having no pharmacy.
        /// </summary>
        private PharmacyConfig loadCurrentPharmacy()
        {
            try
            {
                PharmaciesConfig obj = new PharmaciesConfig();
                string filename = NorviDor.Utils.GetFileName("pharmacy", "json");
                string Json = File.ReadAllText(filename, Encoding.UTF8);
                Json = AESEncryptHelper.DecryptString(Json);
                obj = JsonConvert.DeserializeObject<PharmaciesConfig>(Json);

                return obj.Pharmacies.FirstOrDefault(p => p.IsDefault == true);
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Clears the list and refills it with the files the web service returns for the id in
        /// nLastDocId. Errors are ignored and leave the list empty, and the finally block always
        /// resets the cursor.
        /// </summary>
        private void loadNewAndInProgressFiles()
        {
            logger.Trace("enter loadNewAndInProgressFiles");
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.listView1.Items.Clear();
                Int32 lastid = System.Convert.ToInt32(this.nLastDocId.Value);
                download ws = this.getWebService();
                oFile[] f = ws.GetNewFiles(lastid);
                this.loadItems(f);
                ws.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            logger.Trace("exit loadNewAndInProgressFiles");
        }
        /// <summary>
        /// Load and download new files to the download queue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bGetUpdate_Click(object sender, System.EventArgs e)
        {
            logger.Debug("enter bGetUpdate_Click");

            // Shows the update panel and hides the migration panel, the reverse of
            // bDataMigration_Click.
            panel2.Visible = true;
            panel3.Visible = false;

            try
            {
                // Stopping timer1 keeps a tick from re-entering this method while DoEvents lets
                // messages run. The finally block restarts it even when a step throws, but the
                // exception itself still reaches the caller.
                this.timer1.Stop();
                _status("");
                pBar.Value = 1;

                // DownloadList reads its entries from the data folder. Entries that fail IsValid
                // are only logged, and a failed download shows that file's exception message in
                // the status bar without stopping the loop.
                DownloadList download_list = new DownloadList(dataPath);
                foreach (DownloadFile df in download_list.FilesToDownload)
                {
                    // For release, the file names must have prefix.
                    if (df.IsValid == true)
                    {
                        _status("Downloading " + df.FileName);

                        if (df.Download(dataPath))
                        {
                            _status(df.FileName + " downloaded");
                        }
                        else
                        {
                            _status(df.Exception.Message);
                        }
                    }
                    else
                    {
                        logger.Debug("invalid file, df.FileName={0}",  df.FileName);
                    }
                }

                // The list view is rebuilt from the download log after the downloads, so it shows
                // what is recorded on disk rather than what was attempted.
                this.reloadDownloadLog(dataPath);
                logger.Debug("prepare to merge files");

                #region merge

                // Only the first executable that AppMerger accepts is merged, and the break ends
                // the scan, so any later valid executables wait for a later cycle. If the download
                // folder is missing, GetFiles throws and the rest of the cycle, including the drug
                // import, is skipped.
                foreach (string fname in System.IO.Directory.GetFiles(string.Format(@"{0}\download", dataPath), "*.exe"))
                {
                    logger.Debug( "file found, file={0}", fname);
                    AppMerger merger = new AppMerger(fname);
                    if (merger.IsValid)
                    {
                        merger.Merge();
                        break;
                    }
                    else
                    {
                        logger.Debug("invalid file for merge, file={0}", fname);
                    }
                }
                logger.Debug("end of files merge");

                #endregion merge
                #region import drug

                // The drug import runs only when either branding flag is set. The placeholders are
                // filled first: [CURDIR] becomes the executable's folder and [MULTIUSER] becomes
                // 0, so Database=[CURDIR]\db.fdb becomes Database=C:\App\db.fdb when the program
                // runs from C:\App.
                if (userSettings.ForBelveNix || userSettings.ForCybeLix)
                {
                    var updateConnectionString = DBConnectionString.Replace("[CURDIR]", Application.StartupPath);
                    updateConnectionString = updateConnectionString.Replace("[MULTIUSER]", "0");

                    IDbConnection conn = null;

                    // Typing the connection as IDbConnection lets the same DrugImporter call work
                    // with either a Firebird or a SQL Server connection; the form itself is handed
                    // to the importer together with that connection.
                    if (useFirebird)
                        conn = new FbConnection(updateConnectionString);
                    else
                        conn = new System.Data.SqlClient.SqlConnection(updateConnectionString);

                    // Import errors are logged and swallowed here, so control still reaches the
                    // finally block that restarts timer1.
                    try
                    {
                        conn.Open();

                        var drugImporter = new DrugImporter(conn, this);
                        drugImporter.import(dataPath);

                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message);
                    }
                }

                #endregion import drug

                System.Windows.Forms.Application.DoEvents();
            }
            finally
            {
                this.timer1.Start();
            }
        }
 
        /// <summary>
        /// Loads files from Download Queue that have been stored on the local disk.
        /// Typically immediately after a new version is downloaded and installed, or for a new installation.
        /// </summary>
        /// <param name="wdir"></param>
        private void reloadDownloadLog(string wdir)
        {
            logger.Debug("enter reloadDownloadLog");
            this.listView1.Items.Clear();
            // The log file name comes from application settings. Each line is parsed by
            // DownloadFile, and only valid entries are shown, with description, file name and
            // timestamp columns. A missing log leaves the list empty because it was cleared first.
            string fname = string.Format(@"{0}\{1}", wdir, PPPUpdate.Properties.Settings.Default.DownloadLogFileName);
            if (System.IO.File.Exists(fname))
            {
                string[] lines = System.IO.File.ReadAllLines(fname);
                foreach (string line in lines)
                {
                    DownloadFile df = new DownloadFile(line);
                    if (df.IsValid)
                    {
                        System.Windows.Forms.ListViewItem itm = new System.Windows.Forms.ListViewItem(df.Description);
                        itm.SubItems.Add(df.FileName);
                        itm.SubItems.Add(df.Timestamp);
                        this.listView1.Items.Add(itm);
                    }
                }
            }
        }

        #endregion form events

        /// <summary>
        /// Switches to the migration panel and stops timer1 so that no update cycle runs while the
        /// user fills in the migration settings. The timer stays stopped until bGetUpdate_Click,
        /// bDownload_Click or bStartMigration_Click reaches its finally block.
        /// </summary>
        private void bDataMigration_Click(object sender, EventArgs e)
        {
            panel2.Visible = false;
            panel3.Visible = true;
            timer1.Stop();
            _status("");
        }

        #endregion events
        #region status

        /// <summary>
        /// Funciones para mostrar mensajes. 
        /// Muestra el mensaje en un label en la barra de estado del Form principal 
        /// (No Usa statusBar porque no permite controlar el color)
        /// </summary>
        /// <param name="p"></param>
        public void _status(string p)
        {
            // Empty messages clear the label without writing a log entry.
            if (!string.IsNullOrEmpty(p)) {
                logger.Debug(p);
            }

            // DoEvents lets pending paint and input messages run, so the label changes during long
            // loops on the UI thread; other event handlers may also run at this point.
            System.Windows.Forms.Application.DoEvents();
            this.toolStripStatusLabel1.Text = p;
        }

        /// <summary>
        /// Starts the download bar at a minimum of 1. moveProgressbar then advances it one step per
        /// call and stops at Maximum: with maxval 3 the bar shows 1, 2, 3, and further calls leave
        /// it at 3.
        /// </summary>
        public void setMaxToProgressbar(int maxval)
        {
            pBar.Visible = true;
            pBar.Minimum = 1;
            pBar.Maximum = maxval;
            pBar.Value = 1;
        }

        /// <summary>
        /// Sets the value directly; the ProgressBar throws ArgumentOutOfRangeException for any
        /// value outside Minimum to Maximum.
        /// </summary>
        public void setProgressbar(int val)
        {
            pBar.Value = val;
        }

        public void moveProgressbar()
        {
            if (pBar.Value<pBar.Maximum)
        	    pBar.Value = pBar.Value + 1;
        }

        #endregion status
        #region documents queue

        /// <summary>
        /// Adds each file whose Uid is not listed yet, with note, file name and creation date.
        /// Archived files also get their archived date and reason, and the others get two empty
        /// cells so the column positions stay aligned. The oFile is kept in Tag, where
        /// _alreadyListed and the download handlers read it back.
        /// </summary>
        private void loadItems(oFile[] files)
        {
            logger.Trace("enter loadItems, file count={0}", files.Length);
            foreach (oFile f in files)
            {
                if (!this._alreadyListed(f))
                {
                    System.Windows.Forms.ListViewItem itm = new System.Windows.Forms.ListViewItem(f.DocNote);
                    itm.SubItems.Add(f.FileName);
                    itm.SubItems.Add(f.DateCreated.ToString("dd-MMM-yy HH:mm"));
                    if (f.DateArchived != null)
                    {
                        itm.SubItems.Add(f.DateArchived.Value.ToString("dd-MMM-yy HH:mm"));
                        itm.SubItems.Add(f.ArchivedReason);
                    }
                    else
                    {
                        itm.SubItems.Add("");
                        itm.SubItems.Add("");
                    }

                    itm.Tag = f;

                    this.listView1.Items.Add(itm);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            logger.Trace("exit loadItems");
        }

        /// <summary>
        /// Personalizada.
        /// Verifica si un nuevo reporte ya fué añadido al listados
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private bool _alreadyListed(oFile f)
        {
            // Scans every row and compares Uid values, stopping at the first match. Because
            // loadItems calls this once per file, loading n new files can take up to n*(n-1)/2
            // comparisons.
            bool retval = false;

            foreach (System.Windows.Forms.ListViewItem item in this.listView1.Items)
            {
                oFile fcurrent = (oFile)item.Tag;
                if (fcurrent.Uid == f.Uid)
                {
                    retval = true;
                    break;
                }
                System.Windows.Forms.Application.DoEvents();
            }
            return retval;
        }

        /// <summary>
        /// Download the checked files to the local download directory
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bDownload_Click(object sender, System.EventArgs e)
        {
            panel2.Visible = true;
            panel3.Visible = false;

            try
            {
                timer1.Stop();
                logger.Trace("enter bDownload_Click");

                //create download directory if it does not exist
                string wdir = string.Format(@"{0}\download", this.dataPath);
                if (!System.IO.Directory.Exists(wdir))
                {
                    System.IO.Directory.CreateDirectory(wdir);
                }

                download ws = this.getWebService();
                foreach (System.Windows.Forms.ListViewItem itm in this.listView1.CheckedItems)
                {
                    oFile f = (oFile)itm.Tag;
                    string fname2 = string.Format(@"{0}\{1}", wdir, f.FileName);
                    // A checked file is downloaded when its State is 10, 20 or 50, or when its
                    // joined file is not yet on disk. It is processed only when the joined file
                    // exists after that step and State is 30.
                    if ((f.State == 20 || f.State == 10 || f.State == 50) || (!System.IO.File.Exists(fname2)))
                    {
                        this.downloadSingleFile(ws, wdir, f);
                    }
                    if (System.IO.File.Exists(fname2) && f.State == 30)
                    {
                        //process file
                        this._processFile(f, fname2);

                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                this._status("Download complete!");
                pBar.Value = 0;
                logger.Trace("exit  bDownload_Click");
            }
            finally
            {
                timer1.Start();
            }
        }

        #endregion documents queue
        #region webservice

        /// <summary>
        /// Creates a new proxy on every call. The URL comes from txUrl when rb1 is checked and from
        /// txUrlLive otherwise.
        /// </summary>
        private download  getWebService()
        {
            download ws = new download();
        	if (this.rb1.Checked)
        	{
        		ws.Url = this.txUrl.Text;	
        	} else {
        		ws.Url = this.txUrlLive.Text;
        	}

            return ws;
        }
        /// <summary>
        /// Download híbrido.
        /// Busca y descarga los archivos pendientes almacenados en el servidor
        /// </summary>
        private void downloadFiles()
        {
            logger.Trace("enter downloadFiles");
            try
            {
                //create download directory if it does not exist
                string wdir = string.Format(@"{0}\download", this.dataPath);
                if (!System.IO.Directory.Exists(wdir))
                {
                    System.IO.Directory.CreateDirectory(wdir);
                }

                download ws = this.getWebService();
                foreach (System.Windows.Forms.ListViewItem itm in this.listView1.Items)
                {
                    oFile f = (oFile)itm.Tag;
                    // Only files in State 10 or 20 are fetched, and processing follows only when
                    // the State then reads 30. Any exception ends the whole pass and is logged and
                    // shown in the status bar.
                    if (f.State == 10 || f.State == 20) 
                    {
                        this.downloadSingleFile(ws, wdir, f);
                        if (f.State==30) 
                        {
                            //process file
                            string fname2 = string.Format(@"{0}\{1}", wdir, f.FileName);
                            this._processFile(f, fname2);

                        }

                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.Error(ex.Message);
                this._status(ex.Message);
            }
            logger.Trace("exit downloadFiles");
        }
     
        /// <summary>
        /// Fetches segments 1 through SegmentCount, saving each one as the Uid followed by a dot
        /// and the segment number in wdir. Segment files that already exist are skipped, so an
        /// interrupted download picks up where it stopped. Exceptions are logged and shown, and the
        /// cursor is reset either way.
        /// </summary>
        private void downloadSingleFile(download ws, string wdir, oFile file)
        {
            logger.Trace("enter downloadSingleFile, wdir={0}, file={1}", wdir, file.FileName);
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                toolStripStatusLabel1.Text="Downloading " + file.FileName;
                // The bar tracks segment numbers. With a SegmentCount of 0 neither loop runs, and
                // for State 20 an empty target file is still created.
                pBar.Maximum = file.SegmentCount;
                string fname;
                for (int i = 1; i <= file.SegmentCount; i++)
                {
                    pBar.Value = i;
                    fname = string.Format(@"{0}\{1}.{2}", wdir, file.Uid.ToString(), i);
                    //verify if file exists
                    if (!System.IO.File.Exists(fname))
                    {
                        logger.Trace("get file segment file={0}, count={1}/{2}", file.FileName, i, file.SegmentCount);
                        byte[] b = ws.GetSegment(file.Uid, i);
                        // A null segment ends the whole call before the join step, leaving the
                        // segments already saved for the next attempt.
                        if (b != null)
                        {
                            logger.Trace("segment dowloaded file={0}, count={1}/{2}, length={3}", file.FileName, i, file.SegmentCount, b.Length);
                            //guarda el segmento
                            System.IO.FileStream outFile = new System.IO.FileStream(fname, System.IO.FileMode.Create);
                            outFile.Write(b, 0, b.Length);
                            outFile.Close();
                            outFile.Dispose();
                            b = null; //release it for GC
                        }
                        else
                        {
                            logger.Trace("failed to get file segment file={0}, count={1}/{2}", file.FileName, i, file.SegmentCount);
                            return;
                        }
                        //sleep
                        System.Threading.Thread.Sleep(PPPUpdate.Properties.Settings.Default.TimeoutSecs * 1000);
                    }
                    else
                    {
                        logger.Warn("file={0} already exists", fname);
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                //concatenate all segments
                if (file.State == 20)
                {
                    fname = string.Format(@"{0}\{1}", wdir, file.FileName);
                    if (System.IO.File.Exists(fname)) System.IO.File.Delete(fname);
                    logger.Trace("combining all segments, file={0}", file.FileName);
                    System.IO.FileStream outFile2 = new System.IO.FileStream(fname, System.IO.FileMode.Create);
                    byte[] fbuffer;
                    for (int i = 1; i <= file.SegmentCount; i++)
                    {
                        fname = string.Format(@"{0}\{1}.{2}", wdir, file.Uid.ToString(), i);
                        if (System.IO.File.Exists(fname))
                        {
                            fbuffer = System.IO.File.ReadAllBytes(fname);
                            outFile2.Write(fbuffer, 0, fbuffer.Length);
                            fbuffer = null;
                        }
                    }
                    outFile2.Close();
                    outFile2.Dispose();
                    //delete temp files
                    for (int i = 1; i <= file.SegmentCount; i++)
                    {
                        fname = string.Format(@"{0}\{1}.{2}", wdir, file.Uid.ToString(), i);
                        // File.Delete does not throw when the segment file is already gone.
                        System.IO.File.Delete(fname);
                    }
                }
                toolStripStatusLabel1.Text = file.FileName + " downloaded!";
            }
            catch (System.Exception ex)
            {
                logger.Error(ex.Message);
                _status(ex.Message);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            logger.Trace("exit downloadSingleFile, wdir={0}, file={1}", wdir, file.FileName);
        }

        /// <summary>
        /// Treats ProcessCmd as XML that DataSet.ReadXml turns into rows of command and parameter.
        /// Commands are compared after ToUpper, so they match regardless of case. For example, a
        /// RUN row with setup.exe for C:\d\download\pkg.zip starts C:\d\download\setup.exe.
        /// Commands that are not recognised are ignored.
        /// </summary>
        private void _processFile(oFile file, string fname2)
        {
            logger.Trace("enter _processFile, file={0}", file.FileName);
            if (file.ProcessCmd == "") //no process command, does not have extra details
            {
                return;
            }
            try
            {
                FileInfo src = new FileInfo(fname2);

                var reader = new System.IO.StringReader(file.ProcessCmd);
                var xmlReader = new XmlTextReader(reader);
                // With XmlResolver set to null, the reader does not fetch external entities or
                // DTDs referenced by the command XML.
                xmlReader.XmlResolver = null;
                DataSet ds = new DataSet();
                ds.ReadXml(xmlReader);
                // Only the first table is used. A cell that is not a string makes the cast throw,
                // and the catch then shows the message and skips the remaining rows.
                var factorDT = ds.Tables[0];

                foreach (DataRow row in factorDT.Rows)
                {
                    string cmd = (string)row[0];
                    string param = (string)row[1];
                    // RUN and LOAD_MIMS need a non-empty parameter, which names a path inside the
                    // downloaded file's folder. UNZIP ignores its parameter and extracts the
                    // downloaded file itself, silently overwriting existing files.
                    if (cmd.ToUpper() == "RUN" && param != "")
                    {
                        string cmd_path = string.Format(@"{0}\{1}",src.DirectoryName, param);
                        Process.Start(cmd_path);
                    }
                    else if (cmd.ToUpper() == "UNZIP")
                    {
                        ZipFile zip = new ZipFile(fname2);
                        zip.ExtractAll(src.DirectoryName, ExtractExistingFileAction.OverwriteSilently);
                        zip.Dispose();
                    }
                    else if (cmd.ToUpper() == "LOAD_MIMS" && param != "")
                    {
                        string cmd_path = string.Format(@"{0}\{1}", src.DirectoryName, param);
                        this._loadMIMS(cmd_path);
                    }
                    
                }
            }
            catch (System.Exception ex)
            {
                this._status(ex.Message);
            }
            logger.Trace("exit _processFile, file={0}", file.FileName);
        }

        private void _loadMIMS(string fullname)
        {
            System.IO.File.Exists(fullname);
        }

        #endregion webservice

        /// <summary>
        /// Shows the update panel and empties the file list under a wait cursor.
        /// </summary>
        private void bGetAll_Click(object sender, EventArgs e)
        {
            panel2.Visible = true;
            panel3.Visible = false;

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.listView1.Items.Clear();
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Stops the timer for the whole cycle so a long update cannot overlap the next tick. If
        /// bGetUpdate_Click throws, its message goes to the status bar and the Start here is
        /// skipped, but that method's own finally block has already restarted the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("timer stopped");
                timer1.Stop();
                bGetUpdate_Click(null, null);
                timer1.Start();
                logger.Debug("timer restarted");
            }
            catch (System.Exception ex)
            {
                this._status(ex.Message);
            }
            
        }

        /// <summary>
        /// Starts explorer.exe from the WINDIR folder with the download folder as its argument;
        /// this handler does not create that folder.
        /// </summary>
        private void bOpenFolder_Click(object sender, EventArgs e)
        {
            string winDir = System.Environment.GetEnvironmentVariable("WINDIR");
            Process defaultExplorer = new Process();
            defaultExplorer.StartInfo.FileName = winDir + @"\explorer.exe";
            string wdir = string.Format(@"{0}\download", this.dataPath);
            defaultExplorer.StartInfo.Arguments = wdir;
            defaultExplorer.Start();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            logger.Trace("formClosed PPPUpdate");
        }

        /// <summary>
        /// Stops its own timer so a slow download or import cannot overlap the next one-minute
        /// tick, and the finally block restarts it even when an exception propagates. The download
        /// is skipped when HasDownloaded reports the file present in the company working folder,
        /// and the import is skipped when the database reports it as already uploaded, so repeated
        /// ticks in a due period do not repeat the work.
        /// </summary>
        private void timerDownloadMedicineFile_Tick(object sender, EventArgs e)
        {
            timerDownloadMedicineFile.Stop();
            try
            {
                if (userSettings.CybeLixConfigurations.IsDueToDownloadMedicineFile(DateTime.Now))
                {
                    // Download
                    DownloadMedicineFile downloadedFile = new DownloadMedicineFile();
                    if (!downloadedFile.HasDownloaded(userSettings.CybeLixConfigurations, Utils.GetCompanyWorkingFolder()))
                    {
                        downloadedFile.Download(userSettings.CybeLixConfigurations, Utils.GetCompanyWorkingFolder());
                    }

                    // Import Medicine File
                    ImportMedicineFile medicineFile = new ImportMedicineFile(userSettings.CybeLixConfigurations, Utils.GetCompanyWorkingFolder());
                    var databaseType = useFirebird ? DatabaseType.Firebird : DatabaseType.SQL;
                    if (!medicineFile.HasFileBeenUploaded(DBConnectionString, databaseType))
                    {
                        medicineFile.Import(DBConnectionString, databaseType);
                    }
                }
            }
            finally
            {
                timerDownloadMedicineFile.Start();
            }
        }

        #region data migration

        /// <summary>
        /// Choosing No returns before the try block, so the timers are left as they were. Past that
        /// point, both timers are paused for the migration and restarted in finally whatever the
        /// outcome, and the start button is disabled meanwhile so the migration cannot be started
        /// twice.
        /// </summary>
        private void bStartMigration_Click(object sender, EventArgs e)
        {
            #region confirmation
            if (MessageBox.Show("Data migration will wipe out existing data.\nAre you sure you want to proceed?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            #endregion


            try
            {
                timer1.Stop();
                timerDownloadMedicineFile.Stop();

                bStartMigration.Enabled = false;
                pMigrateStatus.Visible = false;
                lbMigrateStatus.Text = "";

                bool invalidResult = false;

                //check mandatory parameters
                invalidResult = !ValidParameters();

                // The SQL user name and password are required only when trusted authentication is
                // unchecked.
                if (!invalidResult && !cbSqlTrusted.Checked)
                {
                    invalidResult = !ValidSqlCredential();
                }

                if (!invalidResult)
                {
                    // Trailing backslashes are trimmed from the path before one separator is
                    // added, so path C:\Data\ with name app.fdb gives Database=C:\Data\app.fdb.
                    // Pooling is turned off for this connection.
                    string fbConnString = string.Format("Server={0};Port={1};Database={2}\\{3};User={4};password={5};ServerType=0;Pooling=false",
                        txFbServer.Text.Trim(),
                        txFbPort.Text.Trim(),
                        txFbDbPath.Text.Trim().TrimEnd('\\'),
                        txFbDbName.Text.Trim(),
                        txFbUserName.Text.Trim(),
                        txFbPassword.Text.Trim());

                    string sqlConnString = "";

                    // Untrusted mode puts the typed credentials in the string; trusted mode uses
                    // Integrated Security=SSPI and leaves them out.
                    if (!cbSqlTrusted.Checked)
                    {
                        sqlConnString = string.Format("Server={0};Database={1};User ID={2};Password={3};Trusted_Connection=False",
                            txSqlServer.Text.Trim(),
                            txSqlDbName.Text.Trim(),
                            txSqlUserName.Text.Trim(),
                            txSqlPassword.Text.Trim());
                    }
                    else
                    {
                        sqlConnString = string.Format("Server={0};Database={1};Integrated Security=SSPI;",
                            txSqlServer.Text.Trim(),
                            txSqlDbName.Text.Trim());
                    }
                    // Despite its name, the flag covers both connections: either failed check
                    // clears it and shows its own warning, so the user can see two messages before
                    // migration is skipped.
                    var fbConnectionReady = true;
                    if (!Utils.CheckFBConnection(fbConnString))
                    {
                        fbConnectionReady = false;
                        MessageBox.Show("Unable to connec to Firebird database. Please check the settings", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    if (!Utils.CheckSqlConnection(sqlConnString))
                    {
                        fbConnectionReady = false;
                        MessageBox.Show("Unable to connec to SQL database. Please check the settings", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    if (fbConnectionReady)
                    {
                        // An UpdateDB object is built against the SQL Server connection and then
                        // discarded, so only its construction runs before DataMigration copies
                        // data. The skip-drug checkbox is passed to DataMigration, and the form is
                        // passed to CopyData.
                        new Models.UpdateDB(userSettings, Application.StartupPath, false, sqlConnString);
                        var migration = new DataMigration(fbConnString, sqlConnString, pSkipDrugTable.Checked);
                        migration.CopyData(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                bStartMigration.Enabled = true;
                timerDownloadMedicineFile.Start();
                timer1.Start();
            }
        }

        /// <summary>
        /// Makes the migration bar visible and resets it to 0 within the given range.
        /// </summary>
        public void SetProgressBar(int min, int max)
        {
            pMigrateStatus.Visible = true;
            pMigrateStatus.Minimum = min;
            pMigrateStatus.Maximum = max;
            pMigrateStatus.Value = 0;
        }

        /// <summary>
        /// A val of -1 or less leaves the bar untouched and updates only the message. Refresh and
        /// DoEvents repaint the form while the caller keeps the UI thread busy.
        /// </summary>
        public void ShowMigrationStatus(int val, string message)
        {
            if (val > -1)
            {
                pMigrateStatus.Value = val;
                pMigrateStatus.Refresh();
            }
            pMigrationStatus.Text = message;
            this.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Every Firebird field and the SQL server and database names must be non-empty. The checks
        /// do not stop early, and the result is false if any one of them is blank.
        /// </summary>
        private bool ValidParameters()
        {
            var valid = true;

            if (txFbServer.IsEmpty())
                valid = false;

            if (txFbPort.IsEmpty())
                valid = false;

            if (txFbDbName.IsEmpty())
                valid = false;

            if (txFbDbPath.IsEmpty())
                valid = false;

            if (txFbUserName.IsEmpty())
                valid = false;

            if (txFbUserName.IsEmpty())
                valid = false;

            if (txFbPassword.IsEmpty())
                valid = false;

            if (txSqlServer.IsEmpty())
                valid = false;

            if (txSqlDbName.IsEmpty())
                valid = false;

            return valid;
        }

        private bool ValidSqlCredential()
        {
            var valid = true;

            if (txSqlUserName.IsEmpty())
                valid = false;

            if (txSqlPassword.IsEmpty())
                valid = false;

            return valid;
        }

        /// <summary>
        /// Migrates through MigrateDB, passing the bar and label so Apply can update them directly.
        /// An exception whose message is exactly Sql Failed creates the database through master and
        /// then calls this method again with the same strings. Firebird Failed shows a prompt, and
        /// any other error is logged and shown on the form.
        /// </summary>
        private void MigrationData(string fbConnString, string sqlConnString)
        {
            try
            {
                new Models.UpdateDB(userSettings, Application.StartupPath, false, sqlConnString);
                var migration = new MigrateDB(fbConnString, sqlConnString);

                pMigrateStatus.Step = 1;
                pMigrateStatus.Value = 0;
                pMigrateStatus.Visible = true;

                // Invoke runs the title change on the thread that owns the label; when it is
                // called from that thread, it runs at once.
                lbMigrateStatus.Invoke((MethodInvoker)delegate
                {
                    this.Text = "Migrating...";
                });

                var rows = migration.Apply(pMigrateStatus, lbMigrateStatus);
                // The success text and title are set only when Apply reports more than zero rows.
                if (rows > 0)
                {
                    toolStripStatusLabel1.Text = string.Format("{0} rows data has been inserted.", rows);
                    lbMigrateStatus.Invoke((MethodInvoker)delegate
                    {
                        this.Text = "Migrated Successfully.";
                    });
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Equals("Firebird Failed"))
                {
                    MessageBox.Show("Firebird connection is failed, please check and type it again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (ex.Message.Equals("Sql Failed"))
                {
                    CreateSqlDatabase();
                    MigrationData(fbConnString, sqlConnString);
                }
                else
                {
                    logger.Error(ex.Message);
                    toolStripStatusLabel1.Text = "Error occurs when migrating data";
                    lbMigrateStatus.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// Connects to the master database with the same credentials, or integrated security, as
        /// the migration, then creates the database named in txSqlDbName.
        /// </summary>
        private void CreateSqlDatabase()
        {
            string dbname = txSqlDbName.Text.Trim();
            string masterSqlString = string.Empty;
            if (!cbSqlTrusted.Checked)
            {
                masterSqlString = string.Format("Server={0};Database=master;User ID={1};Password={2};Trusted_Connection=False",
                    txSqlServer.Text.Trim(),
                    txSqlUserName.Text.Trim(),
                    txSqlPassword.Text.Trim());
            }
            else
            {
                masterSqlString = string.Format("Server={0};Database=master;Integrated Security=SSPI;",
                    txSqlServer.Text.Trim());
            }

            //create database
            SQL_DBUtils.CreateDatabase(dbname, masterSqlString);
        }

        #endregion data migration

        private void cbSqlTrusted_CheckedChanged(object sender, EventArgs e)
        {
            // The credential boxes are disabled while trusted authentication is selected, which
            // matches bStartMigration_Click requiring them only when it is not.
            if (cbSqlTrusted.Checked)
            {
                txSqlUserName.Enabled = false;
                txSqlPassword.Enabled = false;
            }
            else
            {
                txSqlUserName.Enabled = true;
                txSqlPassword.Enabled = true;
            }
        }

        /// <summary>
        /// Application.Exit closes every open form and ends the message loops, so this form's
        /// FormClosed handler still runs.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
