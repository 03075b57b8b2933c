using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The doctors, in the shape of uListUser. Rows are edited in the grid and each edit is saved
    /// through Doctor.SmartSave; New adds an empty row that is created on its first edit. A doctor
    /// who still has patients is not deleted.
    /// </summary>
    public partial class uListDoctor : UserControl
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
        private DataGridViewTextBoxColumn cl_LASTNAME;
        private DataGridViewTextBoxColumn cl_FIRSTNAME;
        private DataGridViewTextBoxColumn cl_PHONE;
        private DataGridViewTextBoxColumn cl_MOBILE;
        private DataGridViewTextBoxColumn cl_ADDRESS;
        private DataGridViewTextBoxColumn cl_EXTERNAL_CODE;

        public uListDoctor(fmPPP fm)
        {
            InitializeComponent();
            _fm = fm;
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        public void ListAllDoctors()
        {
            loadData(Doctor.FindAll());
        }

        private void loadData(Doctor[] doctors)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("LASTNAME");
            tb.Columns.Add("FIRSTNAME");
            tb.Columns.Add("PHONE");
            tb.Columns.Add("MOBILE");
            tb.Columns.Add("ADDRESS");
            tb.Columns.Add("EXTERNAL_CODE");
            foreach (Doctor d in doctors)
            {
                tb.Rows.Add(d.Id, d.Lastname, d.Firstname, d.Phone, d.Mobile, d.Address, d.ExternalCode);
            }
            dg.DataSource = tb;
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            DataRow r = ((DataTable)dg.DataSource).Rows.Add(0, "", "", "", "", "", "");
            dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().First(g => ((DataRowView)g.DataBoundItem).Row == r).Cells[cl_LASTNAME.Index];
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
                Doctor d = id == 0 ? new Doctor() : Doctor.FindByID(id);
                d.Lastname = Convert.ToString(row.Cells[cl_LASTNAME.Index].Value);
                d.Firstname = Convert.ToString(row.Cells[cl_FIRSTNAME.Index].Value);
                d.Phone = Convert.ToString(row.Cells[cl_PHONE.Index].Value);
                d.Mobile = Convert.ToString(row.Cells[cl_MOBILE.Index].Value);
                d.Address = Convert.ToString(row.Cells[cl_ADDRESS.Index].Value);
                d.ExternalCode = Convert.ToString(row.Cells[cl_EXTERNAL_CODE.Index].Value);
                row.Cells[cl_ID.Index].Value = d.SmartSave();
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
            if (MessageBox.Show("Are you sure you want to delete the selected doctors?",
                "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            List<DataRow> rows = dg.SelectedRows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
            foreach (DataRow r in rows)
            {
                int id = Utils.ToI(r["ID"]);
                Doctor d = id == 0 ? null : Doctor.FindByID(id);
                if (d != null)
                {
                    if (Patient.FindByDoctor(d).Length > 0)
                    {
                        MessageBox.Show(string.Format("{0} has patients and cannot be deleted.", d),
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        continue;
                    }
                    d.Delete();
                }
                r.Delete();
            }
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            ListAllDoctors();
        }

        private void tbSearch_Click(object sender, EventArgs e)
        {
            if (txName.Text.Trim().Length == 0)
            {
                return;
            }
            loadData(Doctor.FindByFirstNameOrLastName(txName.Text.Trim()));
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
            this.cl_LASTNAME = new DataGridViewTextBoxColumn();
            this.cl_FIRSTNAME = new DataGridViewTextBoxColumn();
            this.cl_PHONE = new DataGridViewTextBoxColumn();
            this.cl_MOBILE = new DataGridViewTextBoxColumn();
            this.cl_ADDRESS = new DataGridViewTextBoxColumn();
            this.cl_EXTERNAL_CODE = new DataGridViewTextBoxColumn();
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
            this.toolStripLabel1.Text = "Doctor";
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
                this.cl_LASTNAME,
                this.cl_FIRSTNAME,
                this.cl_PHONE,
                this.cl_MOBILE,
                this.cl_ADDRESS,
                this.cl_EXTERNAL_CODE});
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
            // cl_LASTNAME
            // 
            this.cl_LASTNAME.DataPropertyName = "LASTNAME";
            this.cl_LASTNAME.HeaderText = "Last Name";
            this.cl_LASTNAME.MaxInputLength = 255;
            this.cl_LASTNAME.Name = "cl_LASTNAME";
            this.cl_LASTNAME.Width = 150;
            // 
            // cl_FIRSTNAME
            // 
            this.cl_FIRSTNAME.DataPropertyName = "FIRSTNAME";
            this.cl_FIRSTNAME.HeaderText = "First Name";
            this.cl_FIRSTNAME.MaxInputLength = 255;
            this.cl_FIRSTNAME.Name = "cl_FIRSTNAME";
            this.cl_FIRSTNAME.Width = 150;
            // 
            // cl_PHONE
            // 
            this.cl_PHONE.DataPropertyName = "PHONE";
            this.cl_PHONE.HeaderText = "Phone";
            this.cl_PHONE.MaxInputLength = 255;
            this.cl_PHONE.Name = "cl_PHONE";
            // 
            // cl_MOBILE
            // 
            this.cl_MOBILE.DataPropertyName = "MOBILE";
            this.cl_MOBILE.HeaderText = "Mobile";
            this.cl_MOBILE.MaxInputLength = 255;
            this.cl_MOBILE.Name = "cl_MOBILE";
            // 
            // cl_ADDRESS
            // 
            this.cl_ADDRESS.DataPropertyName = "ADDRESS";
            this.cl_ADDRESS.HeaderText = "Address";
            this.cl_ADDRESS.MaxInputLength = 255;
            this.cl_ADDRESS.Name = "cl_ADDRESS";
            this.cl_ADDRESS.Width = 250;
            // 
            // cl_EXTERNAL_CODE
            // 
            this.cl_EXTERNAL_CODE.DataPropertyName = "EXTERNAL_CODE";
            this.cl_EXTERNAL_CODE.HeaderText = "External Code";
            this.cl_EXTERNAL_CODE.MaxInputLength = 255;
            this.cl_EXTERNAL_CODE.Name = "cl_EXTERNAL_CODE";
            // 
            // uListDoctor
            // 
            this.Controls.Add(this.dg);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uListDoctor";
            this.Size = new Size(1002, 405);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
