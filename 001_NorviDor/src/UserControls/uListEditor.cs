using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The list screens whose records are edited in the grid, in the shape of uListUser: a tool
    /// strip with the title, New, Refresh, Delete and a search box, over a grid bound to a DataTable
    /// with a hidden ID column first. Each edit is saved at once (a row with ID 0 is created and
    /// gets its new ID); New adds an empty row that is created on its first edit. A screen gives its
    /// columns and how its records are found, shown, saved and deleted.
    /// </summary>
    public abstract class uListEditor<T> : UserControl
    {
        private readonly NLog.Logger logger;
        private readonly string plural;

        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton tbAdd;
        private ToolStripButton tbRefresh;
        private ToolStripButton tbDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox txSearch;
        private ToolStripButton tbSearch;
        private DataGridView dg;
        protected DataGridViewTextBoxColumn cl_ID;

        /// <param name="title">the tool strip's title</param>
        /// <param name="searchBy">what the search box looks for ("Name", "Code"); the box is named tx + it</param>
        /// <param name="plural">what the delete question calls the selected rows</param>
        /// <param name="columns">the grid's columns after the hidden ID</param>
        protected uListEditor(string title, string searchBy, string plural, params DataGridViewColumn[] columns)
        {
            logger = NLog.LogManager.GetLogger(GetType().FullName);
            this.plural = plural;
            InitializeComponent(title, searchBy, columns);
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        /// <summary>Every record, as Refresh lists them.</summary>
        protected abstract IEnumerable<T> FindAll();

        /// <summary>The records the search text finds.</summary>
        protected abstract IEnumerable<T> Find(string text);

        /// <summary>A record's grid row: the values of the columns in their order, ID first.</summary>
        protected abstract object[] Values(T record);

        /// <summary>Saves the edited row into the record with the id (0: a new one) and writes its ID into the row.</summary>
        protected abstract void SaveRow(DataGridViewRow row, int id);

        /// <summary>Deletes the record; false, after saying why, where it is kept.</summary>
        protected abstract bool DeleteRecord(int id);

        /// <summary>
        /// A text column bound to the table column NAME and named cl_NAME; one with no maxLength is
        /// read-only. The table column holds strings unless the type is given.
        /// </summary>
        protected static DataGridViewTextBoxColumn Column(string name, string header, int width, int maxLength = 0, Type type = null)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.DataPropertyName = name;
            c.HeaderText = header;
            c.Name = "cl_" + name;
            c.Width = width;
            if (maxLength > 0)
            {
                c.MaxInputLength = maxLength;
            }
            else
            {
                c.ReadOnly = true;
            }
            if (type != null)
            {
                c.ValueType = type;
            }
            return c;
        }

        /// <summary>The text of the row's cell in the column cl_NAME.</summary>
        protected static string CellText(DataGridViewRow row, string name)
        {
            return Convert.ToString(row.Cells["cl_" + name].Value);
        }

        protected void ListAll()
        {
            loadData(FindAll());
        }

        private void loadData(IEnumerable<T> records)
        {
            DataTable tb = new DataTable();
            foreach (DataGridViewColumn c in dg.Columns)
            {
                tb.Columns.Add(c.DataPropertyName, c.ValueType == typeof(int) ? typeof(int) : typeof(string));
            }
            foreach (T record in records)
            {
                tb.Rows.Add(Values(record));
            }
            dg.DataSource = tb;
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            DataTable tb = (DataTable)dg.DataSource;
            DataRow r = tb.Rows.Add(tb.Columns.Cast<DataColumn>().Select(c => c.DataType == typeof(int) ? (object)0 : "").ToArray());
            // the first column after the hidden ID
            dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().First(g => ((DataRowView)g.DataBoundItem).Row == r).Cells[1];
            dg.BeginEdit(true);
        }

        private void dg_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = dg.Rows[e.RowIndex];
            try
            {
                SaveRow(row, Utils.ToI(row.Cells[cl_ID.Index].Value));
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
            if (MessageBox.Show(string.Format("Are you sure you want to delete the selected {0}?", plural),
                "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            List<DataRow> rows = dg.SelectedRows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
            foreach (DataRow r in rows)
            {
                int id = Utils.ToI(r["ID"]);
                if (id != 0 && !DeleteRecord(id))
                {
                    continue;
                }
                r.Delete();
            }
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            ListAll();
        }

        private void tbSearch_Click(object sender, EventArgs e)
        {
            string text = txSearch.Text.Trim();
            if (text.Length == 0)
            {
                return;
            }
            loadData(Find(text));
        }

        private void txSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbSearch_Click(null, null);
            }
        }

        private void InitializeComponent(string title, string searchBy, DataGridViewColumn[] columns)
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tbAdd = new ToolStripButton();
            this.tbRefresh = new ToolStripButton();
            this.tbDelete = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel2 = new ToolStripLabel();
            this.txSearch = new ToolStripTextBox();
            this.tbSearch = new ToolStripButton();
            this.dg = new DataGridView();
            this.cl_ID = new DataGridViewTextBoxColumn();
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
                this.txSearch,
                this.tbSearch});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1002, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = title;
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
            this.toolStripLabel2.Text = searchBy;
            // 
            // txSearch
            // 
            this.txSearch.Name = "tx" + searchBy;
            this.txSearch.Size = new Size(100, 25);
            this.txSearch.KeyUp += new KeyEventHandler(this.txSearch_KeyUp);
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
            this.dg.Columns.Add(this.cl_ID);
            this.dg.Columns.AddRange(columns);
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
            this.cl_ID.ValueType = typeof(int);
            this.cl_ID.Visible = false;
            // 
            // uListEditor
            // 
            this.Controls.Add(this.dg);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = GetType().Name;
            this.Size = new Size(1002, 405);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
