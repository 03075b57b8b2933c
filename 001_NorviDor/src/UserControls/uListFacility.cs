using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The facilities of the pharmacy, in the shape of uListUser. The list comes from
    /// Facility.FindAllFacilityData; code, name, address and suburb are edited in the grid and each
    /// edit is saved through Facility.SmartSave. New adds an empty row that is created on its first
    /// edit. A facility that still has patients is not deleted.
    /// </summary>
    public partial class uListFacility : UserControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        fmPPP _fm;

        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton tbAdd;
        private ToolStripButton tbRefresh;
        private ToolStripButton tbDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox txName;
        private ToolStripButton tbSearch;
        private DataGridView dg;
        private DataGridViewTextBoxColumn cl_ID;
        private DataGridViewTextBoxColumn cl_CODE;
        private DataGridViewTextBoxColumn cl_NAME;
        private DataGridViewTextBoxColumn cl_ADDRESS;
        private DataGridViewTextBoxColumn cl_SUBURB;
        private DataGridViewTextBoxColumn cl_FREQ;

        public uListFacility(fmPPP fm)
        {
            InitializeComponent();
            _fm = fm;
            loadData(Facility.FindAllFacilityData());
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        private void loadData(IEnumerable<FacilityData> facilities)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("CODE");
            tb.Columns.Add("NAME");
            tb.Columns.Add("ADDRESS");
            tb.Columns.Add("SUBURB");
            tb.Columns.Add("FREQ");
            foreach (FacilityData f in facilities)
            {
                tb.Rows.Add(f.ID, f.Code, f.Name, f.Address, f.Suburb, f.Freq);
            }
            dg.DataSource = tb;
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            DataRow r = ((DataTable)dg.DataSource).Rows.Add(0, "", "", "", "", "");
            dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().First(g => ((DataRowView)g.DataBoundItem).Row == r).Cells[cl_CODE.Index];
            dg.BeginEdit(true);
        }

        /// <summary>
        /// Saves the edited row: a row with ID 0 is created and gets its new ID.
        /// </summary>
        private void dg_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = dg.Rows[e.RowIndex];
            try
            {
                int id = Utils.ToI(row.Cells[cl_ID.Index].Value);
                Facility f;
                using (new SessionScope())
                {
                    f = id == 0 ? new Facility() : Facility.FindById(id);
                    f.Code = Convert.ToString(row.Cells[cl_CODE.Index].Value);
                    f.Name = Convert.ToString(row.Cells[cl_NAME.Index].Value);
                    f.Address = Convert.ToString(row.Cells[cl_ADDRESS.Index].Value);
                    f.Suburb = Convert.ToString(row.Cells[cl_SUBURB.Index].Value);
                    row.Cells[cl_ID.Index].Value = f.SmartSave();
                }
                EventUtils.Add(f, f.Name, Consts.CATEGORY_FACILITY, id == 0 ? Consts.ACT_ADD : Consts.ACT_UPDATE);
                _fm.RefreshPatientListing();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tbDelete_Click(object sender, EventArgs e)
        {
            if (dg.SelectedRows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show("Are you sure you want to delete the selected facilities?",
                "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            List<DataRow> rows = dg.SelectedRows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
            foreach (DataRow r in rows)
            {
                int id = Utils.ToI(r["ID"]);
                if (id != 0)
                {
                    Facility f;
                    using (new SessionScope())
                    {
                        f = Facility.FindById(id);
                        if (f.Patients.Count > 0)
                        {
                            MessageBox.Show(string.Format("{0} has patients and cannot be deleted.", f.Name),
                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            continue;
                        }
                        f.Delete();
                    }
                    EventUtils.Add(f, f.Name, Consts.CATEGORY_FACILITY, Consts.ACT_DELETE);
                }
                r.Delete();
            }
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            loadData(Facility.FindAllFacilityData());
        }

        private void tbSearch_Click(object sender, EventArgs e)
        {
            string name = txName.Text.Trim();
            if (name.Length == 0)
            {
                return;
            }
            loadData(Facility.FindAllFacilityData().Where(f => f.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        private void txName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbSearch_Click(null, null);
            }
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tbAdd = new ToolStripButton();
            this.tbRefresh = new ToolStripButton();
            this.tbDelete = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel2 = new ToolStripLabel();
            this.txName = new ToolStripTextBox();
            this.tbSearch = new ToolStripButton();
            this.dg = new DataGridView();
            this.cl_ID = new DataGridViewTextBoxColumn();
            this.cl_CODE = new DataGridViewTextBoxColumn();
            this.cl_NAME = new DataGridViewTextBoxColumn();
            this.cl_ADDRESS = new DataGridViewTextBoxColumn();
            this.cl_SUBURB = new DataGridViewTextBoxColumn();
            this.cl_FREQ = new DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.FromArgb(192, 192, 255);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel1,
                this.tbAdd,
                this.tbRefresh,
                this.tbDelete,
                this.toolStripSeparator1,
                this.toolStripLabel2,
                this.txName,
                this.tbSearch});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1002, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Facility";
            // 
            // tbAdd
            // 
            this.tbAdd.Image = Properties.Resources.New24;
            this.tbAdd.Name = "tbAdd";
            this.tbAdd.Text = "New";
            this.tbAdd.Click += new EventHandler(this.tbAdd_Click);
            // 
            // tbRefresh
            // 
            this.tbRefresh.Image = Properties.Resources.Refresh24;
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Text = "Refresh";
            this.tbRefresh.Click += new EventHandler(this.tbRefresh_Click);
            // 
            // tbDelete
            // 
            this.tbDelete.Image = Properties.Resources.Delete24;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Text = "Delete";
            this.tbDelete.Click += new EventHandler(this.tbDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Text = "Name";
            // 
            // txName
            // 
            this.txName.Name = "txName";
            this.txName.Size = new Size(100, 25);
            this.txName.KeyUp += new KeyEventHandler(this.txName_KeyUp);
            // 
            // tbSearch
            // 
            this.tbSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbSearch.Image = Properties.Resources.Search16;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Text = "Search";
            this.tbSearch.Click += new EventHandler(this.tbSearch_Click);
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = Color.FromArgb(192, 255, 255);
            this.dg.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dg.AutoGenerateColumns = false;
            this.dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg.Columns.AddRange(new DataGridViewColumn[] {
                this.cl_ID,
                this.cl_CODE,
                this.cl_NAME,
                this.cl_ADDRESS,
                this.cl_SUBURB,
                this.cl_FREQ});
            this.dg.Dock = DockStyle.Fill;
            this.dg.Name = "dg";
            this.dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dg.TabIndex = 3;
            this.dg.CellEndEdit += new DataGridViewCellEventHandler(this.dg_CellEndEdit);
            // 
            // cl_ID
            // 
            this.cl_ID.DataPropertyName = "ID";
            this.cl_ID.Name = "cl_ID";
            this.cl_ID.ReadOnly = true;
            this.cl_ID.Visible = false;
            // 
            // cl_CODE
            // 
            this.cl_CODE.DataPropertyName = "CODE";
            this.cl_CODE.HeaderText = "Code";
            this.cl_CODE.MaxInputLength = 32;
            this.cl_CODE.Name = "cl_CODE";
            // 
            // cl_NAME
            // 
            this.cl_NAME.DataPropertyName = "NAME";
            this.cl_NAME.HeaderText = "Name";
            this.cl_NAME.MaxInputLength = 250;
            this.cl_NAME.Name = "cl_NAME";
            this.cl_NAME.Width = 250;
            // 
            // cl_ADDRESS
            // 
            this.cl_ADDRESS.DataPropertyName = "ADDRESS";
            this.cl_ADDRESS.HeaderText = "Address";
            this.cl_ADDRESS.MaxInputLength = 250;
            this.cl_ADDRESS.Name = "cl_ADDRESS";
            this.cl_ADDRESS.Width = 250;
            // 
            // cl_SUBURB
            // 
            this.cl_SUBURB.DataPropertyName = "SUBURB";
            this.cl_SUBURB.HeaderText = "Suburb";
            this.cl_SUBURB.MaxInputLength = 120;
            this.cl_SUBURB.Name = "cl_SUBURB";
            this.cl_SUBURB.Width = 150;
            // 
            // cl_FREQ
            // 
            this.cl_FREQ.DataPropertyName = "FREQ";
            this.cl_FREQ.HeaderText = "Packing";
            this.cl_FREQ.Name = "cl_FREQ";
            this.cl_FREQ.ReadOnly = true;
            this.cl_FREQ.Width = 180;
            // 
            // uListFacility
            // 
            this.Controls.Add(this.dg);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uListFacility";
            this.Size = new Size(1002, 405);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
