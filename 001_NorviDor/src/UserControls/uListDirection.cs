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
    /// The directions a prescription can carry, in the shape of uListUser. Rows are edited in the
    /// grid and each edit is saved through Direction.SmartSave; New adds an empty row that is
    /// created on its first edit.
    /// </summary>
    public partial class uListDirection : UserControl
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
        private DataGridViewTextBoxColumn cl_INSTRUCTION;
        private DataGridViewTextBoxColumn cl_DESCRIPTION;

        public uListDirection()
        {
            InitializeComponent();
            loadData(Direction.FindAll());
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        private void loadData(Direction[] directions)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("CODE");
            tb.Columns.Add("INSTRUCTION");
            tb.Columns.Add("DESCRIPTION");
            foreach (Direction d in directions)
            {
                tb.Rows.Add(d.Id, d.Code, d.Instruction, d.Description);
            }
            dg.DataSource = tb;
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            DataRow r = ((DataTable)dg.DataSource).Rows.Add(0, "", "", "");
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
                Direction d = id == 0 ? new Direction() : Direction.FindById(id);
                d.Code = Convert.ToString(row.Cells[cl_CODE.Index].Value);
                d.Instruction = Convert.ToString(row.Cells[cl_INSTRUCTION.Index].Value);
                d.Description = Convert.ToString(row.Cells[cl_DESCRIPTION.Index].Value);
                row.Cells[cl_ID.Index].Value = d.SmartSave();
                EventUtils.Add(d.Code, Consts.CATEGORY_DIRECTION, id == 0 ? Consts.ACT_ADD : Consts.ACT_UPDATE);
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
            if (MessageBox.Show("Are you sure you want to delete the selected directions?",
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
                    Direction d = Direction.FindById(id);
                    d.Delete();
                    EventUtils.Add(d.Code, Consts.CATEGORY_DIRECTION, Consts.ACT_DELETE);
                }
                r.Delete();
            }
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            loadData(Direction.FindAll());
        }

        private void tbSearch_Click(object sender, EventArgs e)
        {
            if (txCode.Text.Trim().Length == 0)
            {
                return;
            }
            loadData(Direction.FindByCode(txCode.Text.Trim()));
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
            this.cl_INSTRUCTION = new DataGridViewTextBoxColumn();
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
            this.toolStripLabel1.Text = "Direction";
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
                this.cl_INSTRUCTION,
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
            // cl_INSTRUCTION
            // 
            this.cl_INSTRUCTION.DataPropertyName = "INSTRUCTION";
            this.cl_INSTRUCTION.HeaderText = "Instruction";
            this.cl_INSTRUCTION.MaxInputLength = 250;
            this.cl_INSTRUCTION.Name = "cl_INSTRUCTION";
            this.cl_INSTRUCTION.Width = 400;
            // 
            // cl_DESCRIPTION
            // 
            this.cl_DESCRIPTION.DataPropertyName = "DESCRIPTION";
            this.cl_DESCRIPTION.HeaderText = "Description";
            this.cl_DESCRIPTION.MaxInputLength = 250;
            this.cl_DESCRIPTION.Name = "cl_DESCRIPTION";
            this.cl_DESCRIPTION.Width = 400;
            // 
            // uListDirection
            // 
            this.Controls.Add(this.dg);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uListDirection";
            this.Size = new Size(1002, 405);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
