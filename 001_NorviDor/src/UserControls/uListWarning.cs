using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The warnings a drug can carry, in the shape of uListUser. Rows are edited in the grid and
    /// each edit is saved through Warning.Save; New adds an empty row that is created on its first
    /// edit.
    /// </summary>
    public partial class uListWarning : UserControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton tbAdd;
        private ToolStripButton tbRefresh;
        private ToolStripButton tbDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox txCode;
        private ToolStripButton tbSearch;
        private DataGridView dg;
        private DataGridViewTextBoxColumn cl_ID;
        private DataGridViewTextBoxColumn cl_CODE;
        private DataGridViewTextBoxColumn cl_DESCRIPTION;

        public uListWarning()
        {
            InitializeComponent();
            loadData(Warning.FindAll());
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        private void loadData(Warning[] warnings)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("CODE");
            tb.Columns.Add("DESCRIPTION");
            foreach (Warning w in warnings)
            {
                tb.Rows.Add(w.Id, w.Code, w.Description);
            }
            dg.DataSource = tb;
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            DataRow r = ((DataTable)dg.DataSource).Rows.Add(0, "", "");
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
                Warning w = id == 0 ? new Warning() : Warning.FindById(id);
                w.Code = Convert.ToString(row.Cells[cl_CODE.Index].Value);
                w.Description = Convert.ToString(row.Cells[cl_DESCRIPTION.Index].Value);
                w.Save();
                row.Cells[cl_ID.Index].Value = w.Id;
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
            if (MessageBox.Show("Are you sure you want to delete the selected warnings?",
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
                    Warning.FindById(id).Delete();
                }
                r.Delete();
            }
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            loadData(Warning.FindAll());
        }

        private void tbSearch_Click(object sender, EventArgs e)
        {
            if (txCode.Text.Trim().Length == 0)
            {
                return;
            }
            loadData(Warning.FindByCode(txCode.Text.Trim()));
        }

        private void txCode_KeyUp(object sender, KeyEventArgs e)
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
            this.txCode = new ToolStripTextBox();
            this.tbSearch = new ToolStripButton();
            this.dg = new DataGridView();
            this.cl_ID = new DataGridViewTextBoxColumn();
            this.cl_CODE = new DataGridViewTextBoxColumn();
            this.cl_DESCRIPTION = new DataGridViewTextBoxColumn();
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
                this.txCode,
                this.tbSearch});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1002, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Warning";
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
            this.toolStripLabel2.Text = "Code";
            // 
            // txCode
            // 
            this.txCode.Name = "txCode";
            this.txCode.Size = new Size(100, 25);
            this.txCode.KeyUp += new KeyEventHandler(this.txCode_KeyUp);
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
                this.cl_DESCRIPTION});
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
            // cl_DESCRIPTION
            // 
            this.cl_DESCRIPTION.DataPropertyName = "DESCRIPTION";
            this.cl_DESCRIPTION.HeaderText = "Description";
            this.cl_DESCRIPTION.MaxInputLength = 250;
            this.cl_DESCRIPTION.Name = "cl_DESCRIPTION";
            this.cl_DESCRIPTION.Width = 600;
            // 
            // uListWarning
            // 
            this.Controls.Add(this.dg);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uListWarning";
            this.Size = new Size(1002, 405);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
