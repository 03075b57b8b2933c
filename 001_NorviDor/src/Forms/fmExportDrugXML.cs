/*
 * Asks for a target file, then Export takes the whole drug file as one string from DrugObj.Export
 * and hands it to IOObj.SaveFile. Success shows a message and closes the dialog; failure shows an
 * error and keeps the dialog open, so another path can be chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using NorviDor.Objs;

namespace NorviDor.Forms
{
    /// <summary>
    /// Exports the drug file (the drug and DRUGAPN tables, DrugObj.Export) to an XML file that
    /// fmImportFromXML reads back.
    /// </summary>
    public partial class fmExportDrugXML : MetroForm
    {
        public fmExportDrugXML()
        {
            InitializeComponent();
        }

        /// <summary>Writes the drug file to path; false when reading or writing failed.</summary>
        internal bool Export(string path)
        {
            string data = DrugObj.Export();
            // A null or empty export counts as failure and short-circuits, so SaveFile is never
            // called without data.
            return !string.IsNullOrEmpty(data) && IOObj.SaveFile(path, data);
        }

        private void bExport_Click(object sender, EventArgs e)
        {
            // Cancelling the save dialog returns before the cursor changes.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            bool ok;
            // The finally restores the cursor even if Export throws; the exception itself is not
            // caught here.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ok = Export(saveFileDialog1.FileName);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            if (ok)
            {
                MessageBox.Show("Export complete!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
                MessageBox.Show("Unable to export the drugs.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer

        private Label label1;
        private Button bExport;
        private Button bClose;
        private SaveFileDialog saveFileDialog1;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.bExport = new Button();
            this.bClose = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 12);
            this.label1.Size = new Size(360, 40);
            this.label1.Text = "Export all drugs and their barcodes to an XML file.";
            this.bExport.Location = new Point(192, 60);
            this.bExport.Name = "bExport";
            this.bExport.Size = new Size(90, 28);
            this.bExport.Text = "Export";
            this.bExport.Click += new EventHandler(this.bExport_Click);
            this.bClose.Location = new Point(292, 60);
            this.bClose.Name = "bClose";
            this.bClose.Size = new Size(80, 28);
            this.bClose.Text = "Close";
            this.bClose.Click += new EventHandler(this.bClose_Click);
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "XML files|*.xml";
            this.ClientSize = new Size(384, 100);
            this.Controls.AddRange(new Control[] { this.label1, this.bExport, this.bClose });
            this.Font = new Font("Arial", 9F);
            this.Name = "fmExportDrugXML";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowMaximizeBox = false;
            this.ShowMinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Drugs to XML";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
