/*
 * Prints divider labels for the patients ticked in a facility's list, either straight to a printer
 * or through a preview dialog. The constructor fills the printer list, then loads the saved
 * printer settings and the label layout, and then fills the facility list; choosing a facility
 * fills the patient list. On Print, preparePages fills the shared pages list, and pd_PrintPage
 * then draws one page per PrintPage event, using pageNum as its cursor and the shared points and
 * shapes as the layout. The printer, copies and collate controls edit the _settings object that is
 * passed to each new PrintDocument.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Castle.ActiveRecord;
using MelriMex;
using NorviDor.Models;
using NorviDor.Objs;
using NorviDor.Printer;

namespace NorviDor.UserControls
{
    /// <summary>
    /// Prints the divider labels of a facility's patients, five to an A4 page, from the
    /// dividerlabel.xml layout, moved by the divider margins of UserSettings.
    /// </summary>
    public partial class uPrintDivider : UserControl
    {
        private const int LABELS_PER_PAGE = 5;
        /// <summary>
        /// Index of the next page that pd_PrintPage will draw. It is reset to 0 before each print
        /// and after the last page, so a preview that renders the document again starts from the
        /// first page.
        /// </summary>
        private int pageNum;

        private List<ShapeObj> shapes;
        private List<PointObj> points;
        private List<DividerPage> pages = new List<DividerPage>();
        /// <summary>
        /// Choosing a printer replaces this object with a new PrinterSettings, so copies and
        /// collate values set before that choice are not kept.
        /// </summary>
        private PrinterSettings _settings;
        private Facility currentFacility;
        private PrintDocument printDocument1;

        private System.ComponentModel.IContainer components = null;
        private Panel pnCommand;
        private Label label1;
        private ComboBox cbPrinters;
        private Label label4;
        private NumericUpDown copiesnumericUpDown;
        private CheckBox collatedcheckBox;
        private Label label6;
        private NumericUpDown nmStart;
        private CheckBox pAddToDAAVolData;
        private CheckBox pPreview;
        private Button bnPrint;
        private Panel pnList;
        private Label label2;
        private ComboBox cbFacilities;
        private CheckBox ckSelectAll;
        private ListView pPatients;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private PrintPreviewDialog printPreviewDialog1;

        public uPrintDivider()
        {
            InitializeComponent();
            loadPrinters();
            LoadPrinterSettings();
            loadLayout();
            init();
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        private void LoadPrinterSettings()
        {
            PrinterSettings loaded = PrinterSettingsObj.LoadPrinterSettings(PrintFormatType.DIVIDERLABEL);
            // Setting Text on this drop-down list can select a printer and raise
            // SelectedIndexChanged, which replaces _settings. Assigning loaded afterwards keeps
            // the saved settings.
            cbPrinters.Text = loaded.PrinterName;
            _settings = loaded;
        }

        private void loadPrinters()
        {
            cbPrinters.Items.Clear();
            try
            {
                foreach (string o in PrinterSettings.InstalledPrinters)
                    cbPrinters.Items.Add(o);
            }
            catch (Exception)
            {
                MessageBox.Show("Please check if any printer installed in this PC", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void loadData()
        {
            cbFacilities.Items.Clear();
            foreach (Facility fac in Facility.FindAll())
                cbFacilities.Items.Add(fac);
        }

        private void loadLayout()
        {
            shapes = new List<ShapeObj>();
            // NGraphics.loadLayout returns the layout points and adds the shapes to the list
            // passed by ref, so the list has to be created first.
            points = NGraphics.loadLayout(LayoutFileObj.DIVIDERLABEL, ref shapes);
        }

        public void init()
        {
            loadData();
            pPatients.Items.Clear();
            ckSelectAll.Checked = false;
        }

        public void RefreshPrinterSetting()
        {
            LoadPrinterSettings();
        }

        /// <summary>
        /// One label per ticked patient, the first page starting at the chosen position. Returns
        /// the number of labels.
        /// </summary>
        internal int preparePages()
        {
            pages.Clear();
            DividerPage page = null;
            // The NumericUpDown is 1-based and slots are 0-based. For example, a start value of 4
            // with three ticked patients puts labels in slots 3 and 4 of page one; the third label
            // finds slot 5 >= 5 and goes to slot 0 of a new page.
            int slot = (int)nmStart.Value - 1;
            int count = 0;
            // The do-not-crush list walks the patient's (lazy) foils.
            using (new SessionScope(FlushAction.Never))
            {
                foreach (ListViewItem item in pPatients.Items)
                {
                    if (!item.Checked)
                        continue;
                    Patient p = Patient.FindById((int)item.Tag);
                    DividerLabel label = new DividerLabel(p);
                    // The do-not-crush details are copied onto the label only when the user
                    // setting is on and the patient has such medications.
                    if (fmPPP.userSettings.IsToPrintDonotCrush && p.HasNotToBeCrushedMed)
                    {
                        label.HasNotToBeCrushedMed = true;
                        label.DoNotCrushMedications = p.DoNotCrushMedications;
                    }
                    // A page is started for the first label, keeping the chosen start slot, or
                    // when the current page is full. Only later pages reset the slot to 0.
                    if (page == null || slot >= LABELS_PER_PAGE)
                    {
                        if (page != null)
                            slot = 0;
                        page = new DividerPage();
                        pages.Add(page);
                    }
                    page.AddLabel(slot++, label);
                    count++;
                }
            }
            return count;
        }

        private void bnPrint_Click(object sender, EventArgs e)
        {
            if (cbPrinters.Text.Length == 0)
            {
                MessageBox.Show("A printer must be selected!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // When no facility is selected, the method returns without any message.
            if (cbFacilities.SelectedIndex == -1)
                return;
            currentFacility = cbFacilities.SelectedItem as Facility;
            // The layout is read again on every print, so the drawing uses the layout file as it
            // stands now.
            loadLayout();
            int count = preparePages();
            // With no ticked patients, nothing is logged and nothing is printed.
            if (count == 0)
                return;

            // The log records the number of labels, not the number of pages.
            if (pAddToDAAVolData.Checked)
                PrintLog.AddPrintLog(Consts.PRINT_LOG_DIVIDER, count, Consts.INCLUDE_IN_REPORT, "",
                    Consts.UNKNOWN_PATIENT, currentFacility.ForCommunity);

            pageNum = 0;
            printDocument1 = new PrintDocument();
            printDocument1.PrinterSettings = _settings;
            printDocument1.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
            if (pPreview.Checked)
            {
                printPreviewDialog1.Document = printDocument1;
                // The preview takes the size of the parent control.
                printPreviewDialog1.Width = this.Parent.Width;
                printPreviewDialog1.Height = this.Parent.Height;
                printPreviewDialog1.ShowDialog();
            }
            else
                printDocument1.Print();
        }

        internal void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // The page unit is millimetres, so the layout coordinates and the divider margins are
            // read in millimetres.
            ev.Graphics.PageUnit = GraphicsUnit.Millimeter;
            // This guard covers an empty page list and a run past the end. It ends the job and
            // rewinds pageNum.
            if (pageNum >= pages.Count)
            {
                pageNum = 0;
                ev.HasMorePages = false;
                return;
            }
            // The divider margins move the whole page.
            ev.Graphics.TranslateTransform((float)fmPPP.userSettings.DividerLeft, (float)fmPPP.userSettings.DividerTop);
            pages[pageNum].Print(ev.Graphics, points, shapes);
            ev.Graphics.ResetTransform();

            pageNum++;
            // Once the last page is drawn, pageNum goes back to 0, ready for the next run through
            // the same document.
            ev.HasMorePages = pageNum < pages.Count;
            if (!ev.HasMorePages)
                pageNum = 0;
        }

        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            pPatients.Items.Clear();
            Facility fac = cbFacilities.SelectedItem as Facility;
            if (fac == null)
                return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The user setting decides whether the query returns patients sorted by room.
                bool byRoom = fmPPP.userSettings.IsSortPatientByRoom;
                foreach (PatientData pat in Patient.FindFacilityPatientData(fac.Id, byRoom))
                {
                    ListViewItem item = new ListViewItem(pat.FirstName);
                    item.SubItems.Add(pat.LastName);
                    item.SubItems.Add(pat.Room);
                    // The patient id kept in Tag is read back by preparePages, which casts it to
                    // int and loads the patient.
                    item.Tag = pat.Id;
                    pPatients.Items.Add(item);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void ckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Each item's check state is set to match the box, which also clears all ticks when
            // the box is unticked.
            foreach (ListViewItem item in pPatients.Items)
                item.Checked = ckSelectAll.Checked;
        }

        private void cbPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            _settings = new PrinterSettings();
            _settings.PrinterName = cbPrinters.Text;
        }

        private void copiesnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The control's range of 1 to 99 always fits in the short that Copies takes.
            _settings.Copies = Convert.ToInt16(copiesnumericUpDown.Value);
        }

        private void collatedcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.Collate = collatedcheckBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // This disposes the designer components container when it exists, then lets the base
            // class release the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnCommand = new Panel();
            this.label1 = new Label();
            this.cbPrinters = new ComboBox();
            this.label4 = new Label();
            this.copiesnumericUpDown = new NumericUpDown();
            this.collatedcheckBox = new CheckBox();
            this.label6 = new Label();
            this.nmStart = new NumericUpDown();
            this.pAddToDAAVolData = new CheckBox();
            this.pPreview = new CheckBox();
            this.bnPrint = new Button();
            this.pnList = new Panel();
            this.label2 = new Label();
            this.cbFacilities = new ComboBox();
            this.ckSelectAll = new CheckBox();
            this.pPatients = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.pnCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copiesnumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmStart)).BeginInit();
            this.pnList.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnCommand
            // 
            this.pnCommand.BackColor = Color.FromArgb(192, 192, 255);
            this.pnCommand.Controls.Add(this.label1);
            this.pnCommand.Controls.Add(this.cbPrinters);
            this.pnCommand.Controls.Add(this.label4);
            this.pnCommand.Controls.Add(this.copiesnumericUpDown);
            this.pnCommand.Controls.Add(this.collatedcheckBox);
            this.pnCommand.Controls.Add(this.label6);
            this.pnCommand.Controls.Add(this.nmStart);
            this.pnCommand.Controls.Add(this.pAddToDAAVolData);
            this.pnCommand.Controls.Add(this.pPreview);
            this.pnCommand.Controls.Add(this.bnPrint);
            this.pnCommand.Dock = DockStyle.Left;
            this.pnCommand.Name = "pnCommand";
            this.pnCommand.Size = new Size(280, 500);
            this.pnCommand.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 20);
            this.label1.Text = "Printer";
            // 
            // cbPrinters
            // 
            this.cbPrinters.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPrinters.Location = new Point(10, 35);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new Size(255, 24);
            this.cbPrinters.TabIndex = 0;
            this.cbPrinters.SelectedIndexChanged += new EventHandler(this.cbPrinters_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new Point(10, 72);
            this.label4.Name = "label4";
            this.label4.Size = new Size(60, 20);
            this.label4.Text = "Copies";
            // 
            // copiesnumericUpDown
            // 
            this.copiesnumericUpDown.Location = new Point(75, 70);
            this.copiesnumericUpDown.Minimum = 1;
            this.copiesnumericUpDown.Maximum = 99;
            this.copiesnumericUpDown.Name = "copiesnumericUpDown";
            this.copiesnumericUpDown.Size = new Size(50, 22);
            this.copiesnumericUpDown.TabIndex = 1;
            this.copiesnumericUpDown.Value = 1;
            this.copiesnumericUpDown.ValueChanged += new EventHandler(this.copiesnumericUpDown_ValueChanged);
            // 
            // collatedcheckBox
            // 
            this.collatedcheckBox.Location = new Point(140, 70);
            this.collatedcheckBox.Name = "collatedcheckBox";
            this.collatedcheckBox.Size = new Size(100, 22);
            this.collatedcheckBox.TabIndex = 2;
            this.collatedcheckBox.Text = "Collate";
            this.collatedcheckBox.CheckedChanged += new EventHandler(this.collatedcheckBox_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Location = new Point(10, 107);
            this.label6.Name = "label6";
            this.label6.Size = new Size(150, 20);
            this.label6.Text = "Start at label (1 - 5)";
            // 
            // nmStart
            // 
            this.nmStart.Location = new Point(165, 105);
            this.nmStart.Minimum = 1;
            this.nmStart.Maximum = LABELS_PER_PAGE;
            this.nmStart.Name = "nmStart";
            this.nmStart.Size = new Size(50, 22);
            this.nmStart.TabIndex = 3;
            this.nmStart.Value = 1;
            // 
            // pAddToDAAVolData
            // 
            this.pAddToDAAVolData.Location = new Point(10, 140);
            this.pAddToDAAVolData.Name = "pAddToDAAVolData";
            this.pAddToDAAVolData.Size = new Size(255, 22);
            this.pAddToDAAVolData.TabIndex = 4;
            this.pAddToDAAVolData.Text = "Add to DAA volume data";
            // 
            // pPreview
            // 
            this.pPreview.Location = new Point(10, 168);
            this.pPreview.Name = "pPreview";
            this.pPreview.Size = new Size(255, 22);
            this.pPreview.TabIndex = 5;
            this.pPreview.Text = "Preview";
            // 
            // bnPrint
            // 
            this.bnPrint.Image = Properties.Resources.Print24;
            this.bnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.bnPrint.Location = new Point(10, 205);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new Size(120, 36);
            this.bnPrint.TabIndex = 6;
            this.bnPrint.Text = "Print";
            this.bnPrint.Click += new EventHandler(this.bnPrint_Click);
            // 
            // pnList
            // 
            this.pnList.Controls.Add(this.pPatients);
            this.pnList.Controls.Add(this.label2);
            this.pnList.Controls.Add(this.cbFacilities);
            this.pnList.Controls.Add(this.ckSelectAll);
            this.pnList.Dock = DockStyle.Fill;
            this.pnList.Name = "pnList";
            this.pnList.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new Point(10, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(60, 20);
            this.label2.Text = "Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFacilities.Location = new Point(75, 9);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new Size(300, 24);
            this.cbFacilities.TabIndex = 0;
            this.cbFacilities.SelectedIndexChanged += new EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // ckSelectAll
            // 
            this.ckSelectAll.Location = new Point(390, 10);
            this.ckSelectAll.Name = "ckSelectAll";
            this.ckSelectAll.Size = new Size(100, 22);
            this.ckSelectAll.TabIndex = 1;
            this.ckSelectAll.Text = "Select All";
            this.ckSelectAll.CheckedChanged += new EventHandler(this.ckSelectAll_CheckedChanged);
            // 
            // pPatients
            // 
            this.pPatients.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pPatients.CheckBoxes = true;
            this.pPatients.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3});
            this.pPatients.FullRowSelect = true;
            this.pPatients.Location = new Point(10, 40);
            this.pPatients.Name = "pPatients";
            this.pPatients.Size = new Size(700, 450);
            this.pPatients.TabIndex = 2;
            this.pPatients.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "First Name";
            this.columnHeader1.Width = 180;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Last Name";
            this.columnHeader2.Width = 180;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Room";
            this.columnHeader3.Width = 80;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.ShowIcon = false;
            this.printPreviewDialog1.Visible = false;
            // 
            // uPrintDivider
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnList);
            this.Controls.Add(this.pnCommand);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uPrintDivider";
            this.Size = new Size(1000, 500);
            this.pnCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.copiesnumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmStart)).EndInit();
            this.pnList.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
