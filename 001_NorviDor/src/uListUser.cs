/*
 * Shows user accounts in a read-only grid and lets the operator add, edit, deactivate and search
 * them. loadData builds a DataTable with popFields and AddUserRow from User.Users() and binds it
 * to the grid. If the current role passes the "accss-all-users" check, every user is listed;
 * otherwise only the signed-in user is. Edit and New open fmUser dialogs. Delete sets Status to
 * false instead of removing the user. Each row's colour is recomputed from its STATUS cell
 * whenever the row paints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorviDor.Models;
using Castle.ActiveRecord;

namespace NorviDor
{
    public class uListUser : UserControl
    {
        /// <summary>
        /// The host form, handed to every fmUser dialog opened from this control.
        /// </summary>
        fmPPP _fm;

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton tbAdd;
        private ToolStripButton tbDelete;
        private ToolStripButton tbRefresh;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox txUserName;
        private ToolStripButton tbSearch;
        private DataGridView dg;
        private DataGridViewTextBoxColumn cl_USER_ID;
        private DataGridViewImageColumn Column6;
        private DataGridViewTextBoxColumn cl_USER_NAME;
        private DataGridViewTextBoxColumn cl_FIRST_NAME;
        private DataGridViewTextBoxColumn cl_LAST_NAME;
        private DataGridViewTextBoxColumn cl_USER_ROLE_ID;
        private DataGridViewTextBoxColumn RoleName;
        private DataGridViewTextBoxColumn Status;

        
        public uListUser(fmPPP fm)
        {

            InitializeComponent();

            _fm = fm;
            loadData();

            // Runs after loadData, so the grid is already populated when the role's access list is
            // applied to this control.
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }
        /// <summary>
        /// Defines the seven columns that loadData and tbSearch_Click both bind to; the names must
        /// match the grid columns' DataPropertyName values and the keys used in AddUserRow. The
        /// columns are untyped, so every value is stored as text, e.g. a Status of true becomes
        /// "True".
        /// </summary>
        private void popFields(DataTable tb)
        {
            tb.Columns.Add("USER_ID");
            tb.Columns.Add("FIRST_NAME");
            tb.Columns.Add("LAST_NAME");
            tb.Columns.Add("USER_NAME");
            tb.Columns.Add("ROLE_NAME");
            tb.Columns.Add("USER_ROLE_ID");
            tb.Columns.Add("STATUS");
        }
        /// <summary>
        /// Builds the row but does not add it; each caller adds it to tb. A user with no Role gets
        /// empty strings in both role columns.
        /// </summary>
        private DataRow AddUserRow(DataTable tb, User p)
        {
            DataRow r = tb.NewRow();
            r["USER_ID"] = p.ID;
            r["FIRST_NAME"] = p.FirstName;
            r["LAST_NAME"] = p.LastName;
            r["USER_NAME"] = p.UserName;
            r["ROLE_NAME"] = p.Role == null ? string.Empty : p.Role.RoleName;
            r["USER_ROLE_ID"] = p.Role==null? string.Empty:p.Role.ID.ToString();
            r["STATUS"] = p.Status;

            return r;
        }
        public void loadData()
        {

            User[] users = User.Users();
            DataTable tb = new DataTable();
            popFields(tb);

            bool isUser = Utils.CheckACL(fmPPP.userSettings.CurrentUser.Role, "accss-all-users");
            foreach (User p in users)
            {
                if (isUser)
                {
                    tb.Rows.Add(AddUserRow(tb, p));
                    continue;
                }

                // Without all-users access, the loop only looks for the signed-in user's own ID
                // and stops there, so the grid holds at most one row.
                if (p.ID == fmPPP.userSettings.CurrentUser.ID)
                {
                    tb.Rows.Add(AddUserRow(tb, p));
                    break;
                }
               
            }
            // Rebinding replaces whatever table was shown, including a single-row search result.
            dg.DataSource = tb;
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            fmUser f = new fmUser(null,_fm);
            f.ShowDialog();
            f.Dispose();
            loadData();
        }

        private void dg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // An index of -1 means the click landed on a header.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;
            // Only the image column headed "Edit" opens the editor; clicks in other columns do
            // nothing.
            if (dg.Columns[e.ColumnIndex].HeaderText != "Edit")
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                DataGridViewRow dr = dg.Rows[e.RowIndex];
                DataRowView drv = (DataRowView)dr.DataBoundItem;
                DataRow r = drv.Row;

                int userID = Convert.ToInt32(r["USER_ID"]);
                // Keeps the loaded User in one ActiveRecord session while the dialog is open;
                // FlushAction.Never means the scope does not flush pending changes on its own.
                using (SessionScope ss = new SessionScope(FlushAction.Never))
                {
                    User p = User.FindByUserID(userID);



                    fmUser f = new fmUser(p, _fm);


                    f.ShowDialog();

                    f.Dispose();

                    // Only Status is copied back into the row; name or role edits appear after the
                    // next loadData.
                    r["STATUS"] = p.Status;
                    refreshRowColor(dg.Rows[e.RowIndex], p.Status);
                }
                dg.Refresh();
            }
            finally { this.Cursor = Cursors.Default; }
        }

        private void tbDelete_Click(object sender, EventArgs e)
        {
            if (dg.SelectedRows.Count == 0)
            {
                return;
            }

            if (MessageBox.Show("Are you sure you want to deactivate this user?",
                "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Each selected row is deactivated rather than removed: Status is set to false,
                // the user is saved, a delete event is logged and the row's STATUS cell is
                // updated. A row whose user is no longer found is left as it was.
                foreach (DataGridViewRow dr in dg.SelectedRows)
                {
                    DataRowView drv = (DataRowView)dr.DataBoundItem;
                    DataRow r = drv.Row;
                    int id = Convert.ToInt32(r["USER_ID"]);
                    User p = User.FindByUserID(id);

                    if (p != null)
                    {
                        p.Status = false;
                        p.SmartSave();

                        EventUtils.Add(p, p.UserName, Consts.CATEGORY_USER, Consts.ACT_DELETE);

                        r["STATUS"] = p.Status;
                    }
                }
            }
            // The repaint runs dg_RowPrePaint_1, which is what turns the deactivated rows
            // LightSalmon.
            dg.Refresh();
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            loadData();
        }

        internal void UpdateList()
        {
            loadData();
        }

        private void tbSearch_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input leaves the grid unchanged, as does a name with no
            // match or an account the user may not see.
            if (txUserName.Text.Trim().Length == 0)
            {
                return;
            }
            User u = User.FindByUserName(txUserName.Text.Trim());


            // Uses the same visibility rule as loadData: the account is shown only with all-users
            // access or when it is the signed-in user.
            if (u != null && (Utils.CheckACL(fmPPP.userSettings.CurrentUser.Role, "accss-all-users") || u.ID == fmPPP.userSettings.CurrentUser.ID))
            {

                DataTable tb = new DataTable();
                popFields(tb);
                tb.Rows.Add(AddUserRow(tb, u));

                // The grid then shows only this row until Refresh or another loadData.
                dg.DataSource = tb;
            }
        }

        private void txPatName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the search; the handler never reads sender or e, so it can be passed
                // nulls.
                tbSearch_Click(null, null);
            }
        }

        /// <summary>
        /// The parameter dg is the row, not the grid field of the same name. Active rows are
        /// painted White and inactive rows LightSalmon.
        /// </summary>
        private void refreshRowColor(DataGridViewRow dg, bool status)
        {
            if (status)
            {
                dg.DefaultCellStyle.BackColor = Color.White;
            }
            else
            {
                dg.DefaultCellStyle.BackColor = Color.LightSalmon;
            }
        }
        

        private void dg_RowPrePaint_1(object sender, DataGridViewRowPrePaintEventArgs e)
        {

            DataGridViewRow dr = dg.Rows[e.RowIndex];
            DataRowView drv = (DataRowView)dr.DataBoundItem;
            DataRow r = drv.Row;
            // "status" finds the STATUS column because DataRow name lookup falls back to a
            // case-insensitive match; the stored text goes through Utils.ToBool.
            bool status = Utils.ToBool(r["status"]);
            refreshRowColor(dr, status);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with full-row selection. Its CellContentClick event drives
        /// dg_CellClick, so an edit starts only when the click lands on the image in the Edit cell.
        /// </summary>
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
            this.txUserName = new ToolStripTextBox();
            this.tbSearch = new ToolStripButton();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.dg = new DataGridView();
            this.cl_USER_ID = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewImageColumn();
            this.cl_USER_NAME = new DataGridViewTextBoxColumn();
            this.cl_FIRST_NAME = new DataGridViewTextBoxColumn();
            this.cl_LAST_NAME = new DataGridViewTextBoxColumn();
            this.cl_USER_ROLE_ID = new DataGridViewTextBoxColumn();
            this.RoleName = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewTextBoxColumn();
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
                this.txUserName,
                this.tbSearch});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1002, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(37, 22);
            this.toolStripLabel1.Text = "User";
            // 
            // tbAdd
            // 
            this.tbAdd.Image = Properties.Resources.New24;
            this.tbAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.tbAdd.ImageTransparentColor = Color.Magenta;
            this.tbAdd.Name = "tbAdd";
            this.tbAdd.Size = new Size(51, 22);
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
            this.tbRefresh.Size = new Size(66, 22);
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
            this.tbDelete.Size = new Size(60, 22);
            this.tbDelete.Text = "Delete";
            this.tbDelete.TextAlign = ContentAlignment.MiddleRight;
            this.tbDelete.Click += new EventHandler(this.tbDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(65, 22);
            this.toolStripLabel2.Text = "User Name";
            // 
            // txUserName
            // 
            this.txUserName.Name = "txUserName";
            this.txUserName.Size = new Size(100, 25);
            this.txUserName.KeyUp += new KeyEventHandler(this.txPatName_KeyUp);
            // 
            // tbSearch
            // 
            this.tbSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbSearch.Image = Properties.Resources.Search16;
            this.tbSearch.ImageTransparentColor = Color.Magenta;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new Size(23, 22);
            this.tbSearch.Text = "toolStripButton1";
            this.tbSearch.Click += new EventHandler(this.tbSearch_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Edit";
            this.dataGridViewImageColumn1.Image = Properties.Resources.Open24;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = Color.FromArgb(192, 255, 255);
            this.dg.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg.Columns.AddRange(new DataGridViewColumn[] {
                this.cl_USER_ID,
                this.Column6,
                this.cl_USER_NAME,
                this.cl_FIRST_NAME,
                this.cl_LAST_NAME,
                this.cl_USER_ROLE_ID,
                this.RoleName,
                this.Status});
            this.dg.Dock = DockStyle.Fill;
            this.dg.Location = new Point(0, 25);
            this.dg.Margin = new Padding(3, 4, 3, 4);
            this.dg.Name = "dg";
            this.dg.ReadOnly = true;
            this.dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new Size(1002, 380);
            this.dg.TabIndex = 3;
            this.dg.CellContentClick += new DataGridViewCellEventHandler(this.dg_CellClick);
            this.dg.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dg_RowPrePaint_1);
            // 
            // cl_USER_ID
            // 
            this.cl_USER_ID.DataPropertyName = "USER_ID";
            this.cl_USER_ID.HeaderText = "User ID";
            this.cl_USER_ID.Name = "cl_USER_ID";
            this.cl_USER_ID.ReadOnly = true;
            this.cl_USER_ID.Visible = false;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Edit";
            this.Column6.Image = Properties.Resources.Open24;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 50;
            // 
            // cl_USER_NAME
            // 
            this.cl_USER_NAME.DataPropertyName = "USER_NAME";
            this.cl_USER_NAME.HeaderText = "User Name";
            this.cl_USER_NAME.Name = "cl_USER_NAME";
            this.cl_USER_NAME.ReadOnly = true;
            // 
            // cl_FIRST_NAME
            // 
            this.cl_FIRST_NAME.DataPropertyName = "FIRST_NAME";
            this.cl_FIRST_NAME.HeaderText = "First Name";
            this.cl_FIRST_NAME.Name = "cl_FIRST_NAME";
            this.cl_FIRST_NAME.ReadOnly = true;
            // 
            // cl_LAST_NAME
            // 
            this.cl_LAST_NAME.DataPropertyName = "LAST_NAME";
            this.cl_LAST_NAME.HeaderText = "Last Name";
            this.cl_LAST_NAME.Name = "cl_LAST_NAME";
            this.cl_LAST_NAME.ReadOnly = true;
            // 
            // cl_USER_ROLE_ID
            // 
            this.cl_USER_ROLE_ID.DataPropertyName = "USER_ROLE_ID";
            this.cl_USER_ROLE_ID.HeaderText = "User RoleID";
            this.cl_USER_ROLE_ID.Name = "cl_USER_ROLE_ID";
            this.cl_USER_ROLE_ID.ReadOnly = true;
            this.cl_USER_ROLE_ID.Visible = false;
            // 
            // RoleName
            // 
            this.RoleName.DataPropertyName = "ROLE_NAME";
            this.RoleName.HeaderText = "Role";
            this.RoleName.Name = "RoleName";
            this.RoleName.ReadOnly = true;
            this.RoleName.Width = 200;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "STATUS";
            this.Status.HeaderText = "Active";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // uListUser
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dg);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "uListUser";
            this.Size = new Size(1002, 405);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
