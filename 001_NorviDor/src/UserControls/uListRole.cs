/*
 * Lists the user roles in a grid and lets the user add, edit and delete them. loadData copies
 * UserRole.Roles() into a DataTable with ROLE_ID and ROLE_NAME columns. New and the Edit column
 * open FmUserRole, with no role or with the role found by its ID. Delete removes each selected
 * role that no user holds, deleting its RoleACL rows first and logging an event. Every action ends
 * by reloading the grid, which replaces its DataSource.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NorviDor.Forms;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The user roles and their access rights. A role is edited in FmUserRole.
    /// </summary>
    public partial class uListRole : UserControl
    {
        /// <summary>
        /// Passed on to every FmUserRole this list opens.
        /// </summary>
        fmPPP _fm;

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton tbAdd;
        private ToolStripButton tbRefresh;
        private ToolStripButton tbDelete;
        private DataGridView dg;
        private DataGridViewTextBoxColumn cl_ROLE_ID;
        private DataGridViewImageColumn clEdit;
        private DataGridViewTextBoxColumn cl_ROLE_NAME;

        public uListRole(fmPPP fm)
        {
            InitializeComponent();

            _fm = fm;
            loadData();

            // Runs after the first loadData, so the grid is already filled when the role's access
            // rights are applied.
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        public void loadData()
        {
            // These column names must match the DataPropertyName of cl_ROLE_ID and cl_ROLE_NAME,
            // because the grid does not generate its own columns. Columns added by name hold
            // strings, so ROLE_ID is later turned back into an int with Convert.ToInt32.
            DataTable tb = new DataTable();
            tb.Columns.Add("ROLE_ID");
            tb.Columns.Add("ROLE_NAME");
            foreach (UserRole r in UserRole.Roles())
            {
                tb.Rows.Add(r.ID, r.RoleName);
            }
            dg.DataSource = tb;
        }

        internal void UpdateList()
        {
            loadData();
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            FmUserRole f = new FmUserRole(null, _fm);
            f.ShowDialog();
            f.Dispose();
            loadData();
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            loadData();
        }

        private void dg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report an index of -1, so clicks on them are ignored here.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;
            // The Edit column is found by its header text, so renaming that header turns off
            // editing.
            if (dg.Columns[e.ColumnIndex].HeaderText != "Edit")
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The bound item is a DataRowView because the grid's DataSource is a DataTable.
                DataRow r = ((DataRowView)dg.Rows[e.RowIndex].DataBoundItem).Row;
                // The scope does not flush on its own, so any saving is left to FmUserRole while
                // the role stays loaded for the dialog.
                using (SessionScope ss = new SessionScope(FlushAction.Never))
                {
                    UserRole role = UserRole.FindByRoleID(Convert.ToInt32(r["ROLE_ID"]));
                    FmUserRole f = new FmUserRole(role, _fm);
                    f.ShowDialog();
                    f.Dispose();
                }
                // The grid is reloaded however the dialog was closed.
                loadData();
            }
            finally { this.Cursor = Cursors.Default; }
        }

        private void tbDelete_Click(object sender, EventArgs e)
        {
            if (dg.SelectedRows.Count == 0)
            {
                return;
            }

            if (MessageBox.Show("Are you sure you want to delete this role?",
                "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // One confirmation covers every selected row.
            foreach (DataGridViewRow dr in dg.SelectedRows)
            {
                DataRow r = ((DataRowView)dr.DataBoundItem).Row;
                UserRole role = UserRole.FindByRoleID(Convert.ToInt32(r["ROLE_ID"]));
                // A role that can no longer be found is skipped.
                if (role == null) continue;
                // A role still held by a user stays.
                if (User.FindByRoleID(role.ID).Length > 0)
                {
                    MessageBox.Show(string.Format("The role {0} is held by users and cannot be deleted.", role.RoleName),
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }
                // The role's RoleACL rows are removed before the role itself.
                RoleACL.DeleteAllByRoleID(role.ID);
                role.Delete();
                EventUtils.Add(role, role.RoleName, Consts.CATEGORY_USER_ROLE, Consts.ACT_DELETE);
            }
            loadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tbAdd = new ToolStripButton();
            this.tbRefresh = new ToolStripButton();
            this.tbDelete = new ToolStripButton();
            this.dg = new DataGridView();
            this.cl_ROLE_ID = new DataGridViewTextBoxColumn();
            this.clEdit = new DataGridViewImageColumn();
            this.cl_ROLE_NAME = new DataGridViewTextBoxColumn();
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
                this.tbDelete});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1002, 25);
            this.toolStrip1.TabIndex = 2;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Role";
            // 
            // tbAdd
            // 
            this.tbAdd.Image = Properties.Resources.New24;
            this.tbAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.tbAdd.ImageTransparentColor = Color.Magenta;
            this.tbAdd.Name = "tbAdd";
            this.tbAdd.Text = "New";
            this.tbAdd.TextAlign = ContentAlignment.MiddleRight;
            this.tbAdd.Click += new EventHandler(this.tbAdd_Click);
            // 
            // tbRefresh
            // 
            this.tbRefresh.Image = Properties.Resources.Refresh24;
            this.tbRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            this.tbRefresh.ImageTransparentColor = Color.Magenta;
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Text = "Refresh";
            this.tbRefresh.TextAlign = ContentAlignment.MiddleRight;
            this.tbRefresh.Click += new EventHandler(this.tbRefresh_Click);
            // 
            // tbDelete
            // 
            this.tbDelete.Image = Properties.Resources.Delete24;
            this.tbDelete.ImageAlign = ContentAlignment.MiddleLeft;
            this.tbDelete.ImageTransparentColor = Color.Magenta;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Text = "Delete";
            this.tbDelete.TextAlign = ContentAlignment.MiddleRight;
            this.tbDelete.Click += new EventHandler(this.tbDelete_Click);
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
                this.cl_ROLE_ID,
                this.clEdit,
                this.cl_ROLE_NAME});
            this.dg.Dock = DockStyle.Fill;
            this.dg.Location = new Point(0, 25);
            this.dg.Name = "dg";
            this.dg.ReadOnly = true;
            this.dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new Size(1002, 380);
            this.dg.TabIndex = 3;
            this.dg.CellContentClick += new DataGridViewCellEventHandler(this.dg_CellClick);
            // 
            // cl_ROLE_ID
            // 
            this.cl_ROLE_ID.DataPropertyName = "ROLE_ID";
            this.cl_ROLE_ID.HeaderText = "Role ID";
            this.cl_ROLE_ID.Name = "cl_ROLE_ID";
            this.cl_ROLE_ID.Visible = false;
            // 
            // clEdit
            // 
            this.clEdit.HeaderText = "Edit";
            this.clEdit.Image = Properties.Resources.Open24;
            this.clEdit.Name = "clEdit";
            this.clEdit.Width = 50;
            // 
            // cl_ROLE_NAME
            // 
            this.cl_ROLE_NAME.DataPropertyName = "ROLE_NAME";
            this.cl_ROLE_NAME.HeaderText = "Role";
            this.cl_ROLE_NAME.Name = "cl_ROLE_NAME";
            this.cl_ROLE_NAME.Width = 300;
            // 
            // uListRole
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dg);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uListRole";
            this.Size = new Size(1002, 405);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
