using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Services;
using NHibernate;
using NorviDor.Properties;

namespace NorviDor.Forms
{
    /// <summary>
    /// Backs up the program's embedded Firebird database (run folder db\ppp.fdb) into the backup
    /// folder, as a database file (*.bak) that can be copied back in place. A restore is only
    /// requested here: the request file is read at the next start by fmPPP.checkRequestToRestoreDB,
    /// which lets the user pick the backup and puts it in place of the database.
    /// </summary>
    public class fmBackupRestore : Form
    {
        internal string BackupFolder = Path.IsPathRooted(Settings.Default.BackupPath)
            ? Settings.Default.BackupPath
            : Path.Combine(Application.StartupPath, Settings.Default.BackupPath);
        internal string RequestFile = Path.Combine(Application.StartupPath, "__restoredb.req");

        private Label label1;
        private Label label2;
        private Label lbDatabase;
        private Label lbFolder;
        private ListBox lbBackups;
        private Button bBackup;
        private Button bRestore;
        private Button bClose;

        public fmBackupRestore()
        {
            InitializeComponent();
            lbDatabase.Text = new FbConnectionStringBuilder(connectionString()).Database;
            lbFolder.Text = BackupFolder;
            loadBackups();
        }

        private void loadBackups()
        {
            lbBackups.Items.Clear();
            if (!Directory.Exists(BackupFolder))
            {
                return;
            }
            foreach (string f in Directory.GetFiles(BackupFolder, "*.bak").OrderByDescending(File.GetLastWriteTime))
            {
                lbBackups.Items.Add(Path.GetFileName(f));
            }
        }

        /// <summary>
        /// The connection string of the database the program works on.
        /// </summary>
        private static string connectionString()
        {
            using (ISession session = ActiveRecordMediator.GetSessionFactoryHolder().GetSessionFactory(typeof(ActiveRecordBase)).OpenSession())
            {
                return session.Connection.ConnectionString;
            }
        }

        /// <summary>
        /// Firebird's backup service (what gbak -b runs) writes a backup to a temporary file and its
        /// restore service (gbak -c) makes a database from it in the backup folder. The services
        /// run in the program's own engine: gbak itself cannot open the embedded database while
        /// the program holds a connection to it. Returns the new backup file.
        /// </summary>
        internal string Backup()
        {
            Directory.CreateDirectory(BackupFolder);
            string target = Path.Combine(BackupFolder, string.Format("ppp_{0:yyyyMMdd_HHmmss}.bak", DateTime.Now));
            string fbk = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fbk");
            string cs = connectionString();
            try
            {
                // Verbose makes Execute read the service's output, so it returns when the job is done.
                var backup = new FbBackup(cs) { Verbose = true };
                backup.BackupFiles.Add(new FbBackupFile(fbk));
                backup.Execute();

                var restore = new FbRestore(new FbConnectionStringBuilder(cs) { Database = target }.ToString()) { Verbose = true };
                restore.BackupFiles.Add(new FbBackupFile(fbk));
                restore.Execute();
            }
            finally
            {
                if (File.Exists(fbk))
                {
                    File.Delete(fbk);
                }
            }
            return target;
        }

        /// <summary>
        /// Leaves the request file that fmPPP.checkRequestToRestoreDB handles at the next start.
        /// </summary>
        internal void RequestRestore()
        {
            File.WriteAllText(RequestFile, DateTime.Now.ToString("s"));
        }

        private void bBackup_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                string file = Backup();
                loadBackups();
                Cursor = Cursors.Default;
                MessageBox.Show("Database backed up to\n" + file, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show("Backup failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bRestore_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("The database is restored when the program starts again: you will then choose the backup to restore.\nDo you want to request a restore?",
                "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            RequestRestore();
            MessageBox.Show("Close the program and start it again to restore the database.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.lbDatabase = new Label();
            this.lbFolder = new Label();
            this.lbBackups = new ListBox();
            this.bBackup = new Button();
            this.bRestore = new Button();
            this.bClose = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 20);
            this.label1.Text = "Database:";
            // 
            // lbDatabase
            // 
            this.lbDatabase.AutoEllipsis = true;
            this.lbDatabase.Location = new Point(115, 15);
            this.lbDatabase.Name = "lbDatabase";
            this.lbDatabase.Size = new Size(365, 20);
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 20);
            this.label2.Text = "Backup folder:";
            // 
            // lbFolder
            // 
            this.lbFolder.AutoEllipsis = true;
            this.lbFolder.Location = new Point(115, 40);
            this.lbFolder.Name = "lbFolder";
            this.lbFolder.Size = new Size(365, 20);
            // 
            // lbBackups
            // 
            this.lbBackups.Location = new Point(15, 68);
            this.lbBackups.Name = "lbBackups";
            this.lbBackups.Size = new Size(465, 160);
            this.lbBackups.TabIndex = 0;
            // 
            // bBackup
            // 
            this.bBackup.Location = new Point(15, 240);
            this.bBackup.Name = "bBackup";
            this.bBackup.Size = new Size(120, 30);
            this.bBackup.TabIndex = 1;
            this.bBackup.Text = "Backup Now";
            this.bBackup.Click += new EventHandler(this.bBackup_Click);
            // 
            // bRestore
            // 
            this.bRestore.Location = new Point(145, 240);
            this.bRestore.Name = "bRestore";
            this.bRestore.Size = new Size(120, 30);
            this.bRestore.TabIndex = 2;
            this.bRestore.Text = "Restore...";
            this.bRestore.Click += new EventHandler(this.bRestore_Click);
            // 
            // bClose
            // 
            this.bClose.DialogResult = DialogResult.Cancel;
            this.bClose.Location = new Point(380, 240);
            this.bClose.Name = "bClose";
            this.bClose.Size = new Size(100, 30);
            this.bClose.TabIndex = 3;
            this.bClose.Text = "Close";
            this.bClose.Click += new EventHandler(this.bClose_Click);
            // 
            // fmBackupRestore
            // 
            this.CancelButton = this.bClose;
            this.ClientSize = new Size(495, 285);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbDatabase);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbFolder);
            this.Controls.Add(this.lbBackups);
            this.Controls.Add(this.bBackup);
            this.Controls.Add(this.bRestore);
            this.Controls.Add(this.bClose);
            this.Font = new Font("Arial", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmBackupRestore";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Backup & Restore";
            this.ResumeLayout(false);
        }
    }
}
