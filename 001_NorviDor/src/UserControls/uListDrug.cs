using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The drugs of the drug file, in the shape of uListUser. The list comes from
    /// Drug.FindAllDrugData; code, name, generic name and supplier are edited in the grid and each
    /// edit is saved through Drug.SmartSave. New adds an empty row that is created on its first
    /// edit. A drug still prescribed is not deleted.
    /// </summary>
    public partial class uListDrug : UserControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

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
        private DataGridViewTextBoxColumn cl_GENNAME;
        private DataGridViewTextBoxColumn cl_SUPPLIER;
        private DataGridViewTextBoxColumn cl_PACK_SIZE;
        private DataGridViewTextBoxColumn cl_SHELF_LIFE;

        public uListDrug()
        {
            InitializeComponent();
            loadData(Drug.FindAllDrugData());
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        private void loadData(DrugData[] drugs)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("CODE");
            tb.Columns.Add("NAME");
            tb.Columns.Add("GENNAME");
            tb.Columns.Add("SUPPLIER");
            tb.Columns.Add("PACK_SIZE", typeof(int));
            tb.Columns.Add("SHELF_LIFE", typeof(int));
            foreach (DrugData d in drugs)
            {
                tb.Rows.Add(d.Id, d.Code, d.Name, d.Genname, d.Supplier, d.PackSize, d.ShelfLife);
            }
            dg.DataSource = tb;
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            DataRow r = ((DataTable)dg.DataSource).Rows.Add(0, "", "", "", "", 0, 0);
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
                Drug d = id == 0 ? new Drug() : Drug.FindById(id);
                d.Code = Convert.ToString(row.Cells[cl_CODE.Index].Value);
                d.Name = Convert.ToString(row.Cells[cl_NAME.Index].Value);
                d.Genname = Convert.ToString(row.Cells[cl_GENNAME.Index].Value);
                d.Supplier = Convert.ToString(row.Cells[cl_SUPPLIER.Index].Value);
                row.Cells[cl_ID.Index].Value = d.SmartSave();
                EventUtils.Add(d.Name, Consts.CATEGORY_DRUG, id == 0 ? Consts.ACT_ADD : Consts.ACT_UPDATE);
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
            if (MessageBox.Show("Are you sure you want to delete the selected drugs?",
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
                    Drug d = Drug.FindById(id);
                    if (Prescription.FindByDrugCode(d.Code).Length > 0)
                    {
                        MessageBox.Show(string.Format("{0} is prescribed and cannot be deleted.", d.Name),
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        continue;
                    }
                    d.Delete();
                    EventUtils.Add(d.Name, Consts.CATEGORY_DRUG, Consts.ACT_DELETE);
                }
                r.Delete();
            }
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            loadData(Drug.FindAllDrugData());
        }

        /// <summary>
        /// Finds drugs whose name, generic name or code contains the text.
        /// </summary>
        private void tbSearch_Click(object sender, EventArgs e)
        {
            if (txName.Text.Trim().Length == 0)
            {
                return;
            }
            loadData(Drug.FindByName(string.Format("%{0}%", txName.Text.Trim())));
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
            this.cl_GENNAME = new DataGridViewTextBoxColumn();
            this.cl_SUPPLIER = new DataGridViewTextBoxColumn();
            this.cl_PACK_SIZE = new DataGridViewTextBoxColumn();
            this.cl_SHELF_LIFE = new DataGridViewTextBoxColumn();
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
            this.toolStripLabel1.Text = "Drug";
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
                this.cl_GENNAME,
                this.cl_SUPPLIER,
                this.cl_PACK_SIZE,
                this.cl_SHELF_LIFE});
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
            this.cl_CODE.MaxInputLength = 255;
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
            // cl_GENNAME
            // 
            this.cl_GENNAME.DataPropertyName = "GENNAME";
            this.cl_GENNAME.HeaderText = "Generic Name";
            this.cl_GENNAME.MaxInputLength = 255;
            this.cl_GENNAME.Name = "cl_GENNAME";
            this.cl_GENNAME.Width = 250;
            // 
            // cl_SUPPLIER
            // 
            this.cl_SUPPLIER.DataPropertyName = "SUPPLIER";
            this.cl_SUPPLIER.HeaderText = "Supplier";
            this.cl_SUPPLIER.MaxInputLength = 255;
            this.cl_SUPPLIER.Name = "cl_SUPPLIER";
            this.cl_SUPPLIER.Width = 150;
            // 
            // cl_PACK_SIZE
            // 
            this.cl_PACK_SIZE.DataPropertyName = "PACK_SIZE";
            this.cl_PACK_SIZE.HeaderText = "Pack Size";
            this.cl_PACK_SIZE.Name = "cl_PACK_SIZE";
            this.cl_PACK_SIZE.ReadOnly = true;
            this.cl_PACK_SIZE.Width = 80;
            // 
            // cl_SHELF_LIFE
            // 
            this.cl_SHELF_LIFE.DataPropertyName = "SHELF_LIFE";
            this.cl_SHELF_LIFE.HeaderText = "Shelf Life";
            this.cl_SHELF_LIFE.Name = "cl_SHELF_LIFE";
            this.cl_SHELF_LIFE.ReadOnly = true;
            this.cl_SHELF_LIFE.Width = 80;
            // 
            // uListDrug
            // 
            this.Controls.Add(this.dg);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uListDrug";
            this.Size = new Size(1002, 405);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
