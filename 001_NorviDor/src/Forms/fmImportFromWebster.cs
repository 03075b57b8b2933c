/*
 * Picks the source from the WebsterUseAccess setting: with it the file box and Browse are enabled
 * and Import needs an existing file, without it the SQL Server settings must be complete. Import
 * runs WebsterObj.ImportData under a wait cursor, shows any exception message, loads the import
 * log into the read-only box whether or not the import succeeded, and confirms only on success.
 * fmImportFromPersopak reuses this flow.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using NorviDor.Objs;

namespace NorviDor.Forms
{
    /// <summary>
    /// Imports the facilities, doctors, patients and prescriptions of a Webster database through
    /// WebsterObj.ImportData: the Access file chosen here, or the SQL Server set in Options. The
    /// import log is shown when it ends.
    /// </summary>
    public partial class fmImportFromWebster : MetroForm
    {
        public fmImportFromWebster()
        {
            InitializeComponent();
            // The controls are enabled once, from the setting as it stands when the form opens.
            pFile.Enabled = bBrowse.Enabled = fmPPP.userSettings.WebsterUseAccess;
        }

        private void bBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                pFile.Text = openFileDialog1.FileName;
        }

        private void bImport_Click(object sender, EventArgs e)
        {
            if (fmPPP.userSettings.WebsterUseAccess && !File.Exists(pFile.Text))
            {
                MessageBox.Show("Please select the database file first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!fmPPP.userSettings.WebsterUseAccess && !fmPPP.userSettings.IsWebsterSQLSettingsComplete)
            {
                MessageBox.Show("You need to configure the SQL Server in Options first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ImportData can set logFile through ref; it is read after the try, so a log set
            // before a failure or an exception is still shown.
            string logFile = null;
            bool ok = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The file box text is passed in SQL mode too.
                ok = WebsterObj.ImportData(pFile.Text, ref logFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // Without a log file the box keeps whatever it showed before.
            if (logFile != null && File.Exists(logFile))
                pLog.Text = File.ReadAllText(logFile);
            // A failure that throws nothing shows no message; the log is then the only feedback.
            if (ok)
                MessageBox.Show("Data import complete!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer

        private Label label1;
        private TextBox pFile;
        private Button bBrowse;
        private Button bImport;
        private Button bClose;
        private TextBox pLog;
        private OpenFileDialog openFileDialog1;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.pFile = new TextBox();
            this.bBrowse = new Button();
            this.bImport = new Button();
            this.bClose = new Button();
            this.pLog = new TextBox();
            this.openFileDialog1 = new OpenFileDialog();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 16);
            this.label1.Text = "Database file";
            this.pFile.Location = new Point(100, 12);
            this.pFile.Name = "pFile";
            this.pFile.Size = new Size(380, 21);
            this.bBrowse.Location = new Point(490, 10);
            this.bBrowse.Name = "bBrowse";
            this.bBrowse.Size = new Size(80, 25);
            this.bBrowse.Text = "Browse...";
            this.bBrowse.Click += new EventHandler(this.bBrowse_Click);
            this.pLog.Location = new Point(12, 45);
            this.pLog.Multiline = true;
            this.pLog.Name = "pLog";
            this.pLog.ReadOnly = true;
            this.pLog.ScrollBars = ScrollBars.Both;
            this.pLog.Size = new Size(558, 250);
            this.bImport.Location = new Point(390, 305);
            this.bImport.Name = "bImport";
            this.bImport.Size = new Size(90, 28);
            this.bImport.Text = "Import";
            this.bImport.Click += new EventHandler(this.bImport_Click);
            this.bClose.Location = new Point(490, 305);
            this.bClose.Name = "bClose";
            this.bClose.Size = new Size(80, 28);
            this.bClose.Text = "Close";
            this.bClose.Click += new EventHandler(this.bClose_Click);
            this.openFileDialog1.Filter = "Access database|*.mdb|All files|*.*";
            this.ClientSize = new Size(584, 345);
            this.Controls.AddRange(new Control[] { this.label1, this.pFile, this.bBrowse, this.pLog, this.bImport, this.bClose });
            this.Font = new Font("Arial", 9F);
            this.Name = "fmImportFromWebster";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowMaximizeBox = false;
            this.ShowMinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import Data From Webster";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
