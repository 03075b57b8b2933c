/*
 * Shows a dialog that adds a new user or edits an existing one. The constructor picks the mode,
 * fills the role list and then copies the user's fields into the controls, so the stored role can
 * be found in that list. Save runs validateData and then saveData, which writes the controls back
 * into the held User, saves it with SmartSave and logs an add or update event. DialogResult
 * becomes OK only when both steps succeed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorviDor.Models;
using Syncfusion.Windows.Forms;

namespace NorviDor
{
    /// <summary>
    /// Adds a user (null or unsaved user) or edits one: names, login, password, role and whether
    /// the account is active.
    /// </summary>
    public class fmUser : MetroForm
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The object the form edits. Its fields are assigned before SmartSave, so when editing,
        /// the caller's instance keeps the new values even if SmartSave throws.
        /// </summary>
        private User user;
        private fmPPP mainForm;
        /// <summary>
        /// Decides whether a same-named user blocks saving and whether the logged action is add or
        /// update.
        /// </summary>
        private bool isNew = true;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox txFirstName;
        private TextBox txLastName;
        private TextBox txUserName;
        private TextBox txPassword;
        private TextBox txConfirmPassword;
        private ComboBox cbRole;
        private CheckBox pActive;
        private Button bnSave;

        public fmUser(User _user, fmPPP _mainForm)
        {
            InitializeComponent();

            mainForm = _mainForm;

            // A user with ID 0 also counts as new: the passed object is dropped and a fresh User
            // with Status true is used, so Active starts checked.
            if (_user == null || _user.ID == 0)
            {
                isNew = true;
                user = new User();
                user.Status = true;
                this.Text = "New User";
            }
            else
            {
                isNew = false;
                user = _user;
                this.Text = "Edit User";
            }

            // popRoles must run first, because popUserData searches cbRole.Items for the role.
            popRoles();
            popUserData();
            // Only users who may see all users may change a role or the active flag.
            cbRole.Enabled = pActive.Enabled = Utils.CheckACL(fmPPP.userSettings.CurrentUser.Role, "accss-all-users");
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        private void popRoles()
        {
            cbRole.Items.Clear();
            foreach (UserRole r in UserRole.Roles())
            {
                cbRole.Items.Add(r);
            }
        }

        /// <summary>
        /// Both password boxes get the stored password, so an untouched edit passes confirmation.
        /// The role is matched by ID; if no listed role matches, none is selected and validateData
        /// asks for one.
        /// </summary>
        private void popUserData()
        {
            txFirstName.Text = user.FirstName;
            txLastName.Text = user.LastName;
            txUserName.Text = user.UserName;
            txPassword.Text = user.UserPassword;
            txConfirmPassword.Text = user.UserPassword;
            pActive.Checked = user.Status;
            if (user.Role != null)
            {
                foreach (UserRole r in cbRole.Items)
                {
                    if (r.ID == user.Role.ID) cbRole.SelectedItem = r;
                }
            }
        }

        /// <summary>
        /// The checks stop at the first failure. The user name is trimmed but the password is not,
        /// so a password of spaces passes. A name match always blocks a new user; when editing user
        /// 5, a match on user 5 passes and a match on user 8 blocks.
        /// </summary>
        private bool validateData()
        {
            string message = null;
            Control field = null;
            if (txUserName.Text.Trim().Length == 0)
            {
                message = "You must enter a user name.";
                field = txUserName;
            }
            else if (txPassword.Text.Length == 0)
            {
                message = "You must enter a password.";
                field = txPassword;
            }
            else if (txPassword.Text != txConfirmPassword.Text)
            {
                message = "The password and its confirmation differ.";
                field = txConfirmPassword;
            }
            else if (cbRole.SelectedItem == null)
            {
                message = "You must select a role.";
                field = cbRole;
            }
            else
            {
                User other = User.FindByUserName(txUserName.Text.Trim());
                if (other != null && (isNew || other.ID != user.ID))
                {
                    message = "User name already exists. Please use a different one.";
                    field = txUserName;
                }
            }
            if (message == null) return true;
            MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            field.Focus();
            return false;
        }

        /// <summary>
        /// flag is set before EventUtils.Add runs, so an exception there is shown but the method
        /// still returns true.
        /// </summary>
        private bool saveData()
        {
            bool flag = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                user.FirstName = txFirstName.Text.Trim();
                user.LastName = txLastName.Text.Trim();
                user.UserName = txUserName.Text.Trim();
                user.UserPassword = txPassword.Text;
                user.Role = (UserRole)cbRole.SelectedItem;
                user.Status = pActive.Checked;
                user.SmartSave();
                flag = true;

                EventUtils.Add(user, user.UserName, Consts.CATEGORY_USER, isNew ? Consts.ACT_ADD : Consts.ACT_UPDATE);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return flag;
        }

        private void bnSave_Click(object sender, EventArgs e)
        {
            // Short-circuit: saveData runs only after validation passes, and on failure the form
            // stays open.
            if (validateData() && saveData())
            {
                this.DialogResult = DialogResult.OK;
            }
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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.txFirstName = new TextBox();
            this.txLastName = new TextBox();
            this.txUserName = new TextBox();
            this.txPassword = new TextBox();
            this.txConfirmPassword = new TextBox();
            this.cbRole = new ComboBox();
            this.pActive = new CheckBox();
            this.bnSave = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txFirstName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txLastName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txUserName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txPassword, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txConfirmPassword, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbRole, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.pActive, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.bnSave, 1, 7);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(10);
            this.tableLayoutPanel1.RowCount = 8;
            for (int i = 0; i < 7; i++)
            {
                this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            }
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labels
            // 
            this.label1.Anchor = AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.Text = "First Name";
            this.label2.Anchor = AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Name = "label2";
            this.label2.Text = "Last Name";
            this.label3.Anchor = AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Name = "label3";
            this.label3.Text = "User Name";
            this.label4.Anchor = AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Name = "label4";
            this.label4.Text = "Password";
            this.label5.Anchor = AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Name = "label5";
            this.label5.Text = "Confirm Password";
            this.label6.Anchor = AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Name = "label6";
            this.label6.Text = "Role";
            // 
            // text boxes (lengths as the Users columns)
            // 
            this.txFirstName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txFirstName.MaxLength = 120;
            this.txFirstName.Name = "txFirstName";
            this.txFirstName.TabIndex = 0;
            this.txLastName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txLastName.MaxLength = 120;
            this.txLastName.Name = "txLastName";
            this.txLastName.TabIndex = 1;
            this.txUserName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txUserName.MaxLength = 32;
            this.txUserName.Name = "txUserName";
            this.txUserName.TabIndex = 2;
            this.txPassword.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txPassword.MaxLength = 150;
            this.txPassword.Name = "txPassword";
            this.txPassword.TabIndex = 3;
            this.txPassword.UseSystemPasswordChar = true;
            this.txConfirmPassword.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txConfirmPassword.MaxLength = 150;
            this.txConfirmPassword.Name = "txConfirmPassword";
            this.txConfirmPassword.TabIndex = 4;
            this.txConfirmPassword.UseSystemPasswordChar = true;
            // 
            // cbRole
            // 
            this.cbRole.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.cbRole.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRole.Name = "cbRole";
            this.cbRole.TabIndex = 5;
            // 
            // pActive
            // 
            this.pActive.AutoSize = true;
            this.pActive.Name = "pActive";
            this.pActive.TabIndex = 6;
            this.pActive.Text = "Active";
            this.pActive.UseVisualStyleBackColor = true;
            // 
            // bnSave
            // 
            this.bnSave.Anchor = AnchorStyles.None;
            this.bnSave.Image = NorviDor.Properties.Resources.Save24;
            this.bnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new Size(102, 34);
            this.bnSave.TabIndex = 7;
            this.bnSave.Text = "Save && Exit";
            this.bnSave.TextAlign = ContentAlignment.MiddleRight;
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new EventHandler(this.bnSave_Click);
            // 
            // fmUser
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BorderColor = Color.SlateBlue;
            this.BorderThickness = 4;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(440, 300);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DropShadow = true;
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MetroColor = Color.FromArgb(78, 55, 143);
            this.MinimizeBox = false;
            this.Name = "fmUser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "User";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
