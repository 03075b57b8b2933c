/*
 * Searches the packing history of a facility between two dates and lists each packed item, leaving
 * out reverted entries. Init has to be called to fill the facility list and reset the range before
 * a search. The rows are built as anonymous objects, so the grid's columns come from their
 * properties.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorviDor;

namespace VPB4.UserControls
{
    /// <summary>
    /// The list of virtual pill boxes to pack: the packing recorded in TorlarixCount (the PAK rows
    /// of the VPB history) for a facility and a range of pack dates, for checking.
    /// </summary>
    public partial class uPackingList : UserControl
    {
        /// <summary>
        /// Sorted is set in InitializeComponent, so facilities appear in text order, not in FindAll
        /// order.
        /// </summary>
        private ComboBox cbFacilities;
        private DateTimePicker pFrom;
        private DateTimePicker pTo;
        private Button bSearch;
        private DataGridView pResult;

        public uPackingList()
        {
            InitializeComponent();
        }

        public void Init()
        {
            cbFacilities.Items.Clear();
            foreach (Facility f in Facility.FindAll())
            {
                cbFacilities.Items.Add(f);
            }
            pFrom.Value = DateTime.Now.Date;
            // Gives a seven-day range counting both ends, for example Monday to the next Sunday.
            pTo.Value = DateTime.Now.Date.AddDays(6);
            // Clears results left from an earlier search.
            pResult.DataSource = null;
        }

        private void bSearch_Click(object sender, EventArgs e)
        {
            Facility f = cbFacilities.SelectedItem as Facility;
            if (f == null)
                return;

            // Rows are sorted by pack date, then last name, then first name. Packed shows Qty
            // without its sign, so a Qty of -14 shows as 14. The cursor is put back in finally
            // even if the query throws.
            try
            {
                Cursor = Cursors.WaitCursor;
                // Reverted packing is left out.
                pResult.DataSource = VPB_History.FindPackedPatientByFacilityDate(f.Id, pFrom.Value.Date, pTo.Value.ToEndOfDay())
                    .Where(h => !h.HasReverted)
                    .OrderBy(h => h.TransactionDate).ThenBy(h => h.LastName).ThenBy(h => h.FirstName)
                    .Select(h => new
                    {
                        PackDate = h.TransactionDate.ToString("dd/MM/yyyy"),
                        Patient = string.Format("{0}, {1}", h.LastName, h.FirstName),
                        h.DrugCode,
                        h.DrugName,
                        Packed = Math.Abs(h.Qty),
                        Timeslot = h.zTimeslot
                    }).ToList();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.cbFacilities = new ComboBox();
            this.pFrom = new DateTimePicker();
            this.pTo = new DateTimePicker();
            this.bSearch = new Button();
            this.pResult = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).BeginInit();
            this.SuspendLayout();
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFacilities.Location = new Point(8, 8);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new Size(300, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 0;
            // 
            // pFrom
            // 
            this.pFrom.Format = DateTimePickerFormat.Short;
            this.pFrom.Location = new Point(316, 8);
            this.pFrom.Name = "pFrom";
            this.pFrom.Size = new Size(110, 23);
            this.pFrom.TabIndex = 1;
            // 
            // pTo
            // 
            this.pTo.Format = DateTimePickerFormat.Short;
            this.pTo.Location = new Point(432, 8);
            this.pTo.Name = "pTo";
            this.pTo.Size = new Size(110, 23);
            this.pTo.TabIndex = 2;
            // 
            // bSearch
            // 
            this.bSearch.Location = new Point(550, 7);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new Size(85, 25);
            this.bSearch.TabIndex = 3;
            this.bSearch.Text = "Search";
            this.bSearch.Click += new EventHandler(this.bSearch_Click);
            // 
            // pResult
            // 
            this.pResult.AllowUserToAddRows = false;
            this.pResult.AllowUserToDeleteRows = false;
            this.pResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.pResult.BackgroundColor = Color.White;
            this.pResult.Location = new Point(8, 40);
            this.pResult.Name = "pResult";
            this.pResult.ReadOnly = true;
            this.pResult.RowHeadersVisible = false;
            this.pResult.Size = new Size(784, 452);
            this.pResult.TabIndex = 4;
            // 
            // uPackingList
            // 
            this.Controls.Add(this.cbFacilities);
            this.Controls.Add(this.pFrom);
            this.Controls.Add(this.pTo);
            this.Controls.Add(this.bSearch);
            this.Controls.Add(this.pResult);
            this.Name = "uPackingList";
            this.Size = new Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
