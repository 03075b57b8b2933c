/*
 * Edits a user role's name and its per-control permissions in a dialog. The constructor chooses
 * create or edit mode from the role it is given, fills in the name, and builds a two-level check
 * tree: forms at the top, their controls below, with each control checked from the role's stored
 * access rows. On Save, validateData checks that the name is present and not taken, then saveData
 * stores the role. For users who are not system users, it also replaces the role's access rows
 * with one row per control node, then records an add or update event. Checking a form node sets
 * all its children, and the Check All box sets every control node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PermissionControl;
using PermissionControl.Models;
using NorviDor.Models;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;
using TreeNodeAdv = Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv;
using TreeNodeAdvEventArgs = Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvEventArgs;
using TreeNodeAdvEventHandler = Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvEventHandler;

namespace NorviDor.Forms
{
    public class FmUserRole : MetroForm
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private UserRole role;
        private fmPPP mainForm;

        private IContainer components;
        private BorderLayout borderLayout1;
        private Label label1;
        private TextBox txt_RoleName;
        private Button bnSave;
        private TableLayoutPanel tableLayoutPanel1;
        private Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.MultiColumnTreeView pAccessControl;
        private Label label2;
        private CheckBox pCheckAll;

        /// <summary>
        /// Decides between the add and update paths in validateData and saveData and which event is
        /// logged; the constructor sets it.
        /// </summary>
        private bool isNew = true;

        public FmUserRole(UserRole _role, fmPPP _mainForm)
        {
            InitializeComponent();

            mainForm = _mainForm;

            // A missing role or one with ID 0 is treated as new, so a fresh UserRole is edited
            // instead.
            if (_role == null || _role.ID == 0)
            {
                isNew = true;
                role = new UserRole();
                this.Text = "New Role";
            }
            else
            {
                isNew = false;
                role = _role;
                this.Text = "Edit Role";
            }

            // The name and tree are filled before ApplyACL runs, so access rules apply to controls
            // that already hold their data; they use the current user's role, not the one being
            // edited.
            popRoleData();
            popPermissions();
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        // Pop two dimensional permission tree view
        private void popPermissions()
        {
            // For a new role this asks for rows under ID 0. Any control without a matching row
            // shows unchecked.
            RoleACL[] _acls = RoleACL.AccessControls(role.ID);
            AccessControlList acl = Permission.LoadACL();
            // Clears the nodes InitializeComponent adds, so the tree holds only loaded forms and
            // items.
            pAccessControl.Nodes.Clear();
            foreach (AccessControlForm form in acl.Forms)
            {
                TreeNodeAdv formNode = new TreeNodeAdv(form.Text);
                formNode.ShowCheckBox = true;
                foreach (AccessControlItem item in form.Controls)
                {
                    // The item gets its parent form's name before the lookup below, because
                    // getChildState and saveData both match on FormName.
                    item.FormName = form.Name;
                    TreeNodeAdv childNode = new TreeNodeAdv(item.Text);
                    childNode.Tag = item;
                    childNode.ShowCheckBox = true;
                    childNode.Checked = getChildState(_acls, item);
                    formNode.Nodes.Add(childNode);
                }
                pAccessControl.Nodes.Add(formNode);
            }

            pAccessControl.ExpandAll();
        }

        /// <summary>
        /// Returns whether the first row matching both form and control name grants access. Level 1
        /// gives true. Level 0, any other level, or no match gives false. For example, rows at
        /// levels 2 then 1 for the same control return false, because the first match stops the
        /// search.
        /// </summary>
        private bool getChildState(RoleACL[] acls, AccessControlItem item)
        {
            bool flag = false;
            foreach (RoleACL acl in acls)
            {
                if (acl.FormName == item.FormName && acl.ControlName == item.Name)
                {
                    if (acl.AccessLevel == 1)
                    {
                        flag = true;
                        break;
                    }
                    else if (acl.AccessLevel == 0)
                    {
                        flag = false;
                        break;
                    }
                    else break;
                }
            }
            return flag;
        }

        /// <summary>
        /// DialogResult is set only when both validation and save succeed; otherwise the dialog
        /// stays open for correction.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            if (!validateData())
                return;

            if (saveData())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The empty name and duplicate name checks block saving. The no-permission prompt can
        /// still let it through if the user answers Yes.
        /// </summary>
        private bool validateData()
        {
            bool flag = true;
            if (string.IsNullOrWhiteSpace(txt_RoleName.Text))
            {
                flag = false;
                MessageBox.Show("You must enter a role name.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_RoleName.Focus();
            }
            else
            {
                try
                {
                    // Finding a role with this name is only an error when it is another role. For
                    // a new role any match conflicts; when editing, only a match with a different
                    // ID does.
                    UserRole _role = UserRole.FindByRoleName(txt_RoleName.Text);
                    if (_role != null)
                    {
                        if (isNew)
                        {
                            flag = false;
                            MessageBox.Show("Role name already exists. Please use a different one.",
                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txt_RoleName.Focus();
                        }
                        else if (_role.ID != role.ID)
                        {
                            flag = false;
                            MessageBox.Show("Role name already exists. Please use a different one.",
                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txt_RoleName.Focus();
                        }
                        else if (!somePermissionGranted())
                        {
                            flag = false;
                            if (MessageBox.Show("This role has no permission granted.\n" +
                                "If you choose Yes, users of this role will be limited to read access.\n" +
                                "Are you sure you want to proceed?", "Confirmation",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
                                == DialogResult.Yes)
                            {
                                flag = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A lookup failure blocks saving and is logged by message only.
                    flag = false;
                    logger.Error(ex.Message);
                    MessageBox.Show("Validate of role name failed.",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return flag;
        }

        /// <summary>
        /// Checks control nodes only, not form nodes, and stops at the first checked one.
        /// </summary>
        private bool somePermissionGranted()
        {
            bool flag = false;
            foreach (TreeNodeAdv formNode in pAccessControl.Nodes)
            {
                foreach (TreeNodeAdv itemNode in formNode.Nodes)
                {
                    if (itemNode.CheckState == CheckState.Checked)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag) break;
            }
            return flag;
        }

        /// <summary>
        /// Returns true once the role and its rows are stored, before the event is logged; an
        /// exception anywhere shows its message and returns false.
        /// </summary>
        private bool saveData()
        {
            bool flag = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                role.RoleName = txt_RoleName.Text.Trim();
                // Runs before the access rows are rewritten, because those rows refer to this role
                // and are deleted by its ID.
                role.SmartSave();

                // if current user is not system user
                if (!fmPPP.userSettings.CurrentUser.IsSystemUser)
                {
                    // All existing rows are removed and rewritten, so unchecked controls get
                    // explicit level 0 rows instead of being left out. If an exception stops the
                    // loop partway, only the rows saved so far remain.
                    RoleACL.DeleteAllByRoleID(role.ID);
                    foreach (TreeNodeAdv formNode in pAccessControl.Nodes)
                    {
                        foreach (TreeNodeAdv itemNode in formNode.Nodes)
                        {
                            // The Tag set in popPermissions supplies the form and control names.
                            AccessControlItem cItem = (AccessControlItem)itemNode.Tag;
                            RoleACL _acl = new RoleACL();
                            _acl.Role = role;
                            _acl.FormName = cItem.FormName;
                            _acl.ControlName = cItem.Name;
                            _acl.DateUpdate = DateTime.Now;
                            _acl.UpdatedBy = fmPPP.userSettings.CurrentUser;
                            _acl.AccessLevel = 0;
                            if (itemNode.Checked)
                            {
                                _acl.AccessLevel = 1;
                            }
                            _acl.SmartSave();
                        }
                    }
                }

                flag = true;

                // Chooses the event action from the mode fixed in the constructor.
                if (isNew)
                {
                    EventUtils.Add(role, role.RoleName,
                        Consts.CATEGORY_USER_ROLE, Consts.ACT_ADD);
                }
                else
                {
                    EventUtils.Add(role, role.RoleName,
                        Consts.CATEGORY_USER_ROLE, Consts.ACT_UPDATE);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                MessageBox.Show(ex.Message, "Warning", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Restores the cursor on both success and failure.
                this.Cursor = Cursors.Default;
            }
            return flag;
        }

        private void popRoleData()
        {
            if (!isNew && role != null)
            {
                txt_RoleName.Text = role.RoleName;
            }
        }

        /// <summary>
        /// Copies a form node's new state to each of its control nodes; control nodes have no
        /// children, so checking one changes nothing else.
        /// </summary>
        private void pAccessControl_AfterCheck(object sender, TreeNodeAdvEventArgs e)
        {
            if (e.Node.HasNodes)
            {
                foreach (TreeNodeAdv item in e.Node.Nodes)
                {
                    item.CheckState = e.Node.CheckState;
                }
            }
        }

        /// <summary>
        /// Sets only control nodes. Form node states are left as they were, and the label flips to
        /// show the next action.
        /// </summary>
        private void pCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            if (pCheckAll.Checked)
            {
                foreach (TreeNodeAdv formNode in pAccessControl.Nodes)
                {
                    foreach (TreeNodeAdv itemNode in formNode.Nodes)
                    {
                        itemNode.CheckState = CheckState.Checked;
                    }
                }
                pCheckAll.Text = "Uncheck All";
            }
            else
            {
                foreach (TreeNodeAdv formNode in pAccessControl.Nodes)
                {
                    foreach (TreeNodeAdv itemNode in formNode.Nodes)
                    {
                        itemNode.CheckState = CheckState.Unchecked;
                    }
                }
                pCheckAll.Text = "Check All";
            }
        }

        /// <summary>
        /// Frees the designer container and the components it owns when disposing explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The tree nodes added here are replaced in popPermissions. The role
        /// name is limited to 32 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvStyleInfo();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItemStyleInfo treeNodeAdvSubItemStyleInfo1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItemStyleInfo();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdvStyleInfo treeColumnAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdvStyleInfo();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem2 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem3 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem4 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            TreeNodeAdv treeNodeAdv1 = new TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
                treeNodeAdvSubItem1,
                treeNodeAdvSubItem2,
                treeNodeAdvSubItem3,
                treeNodeAdvSubItem4});
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem5 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem6 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem7 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem8 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            TreeNodeAdv treeNodeAdv2 = new TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
                treeNodeAdvSubItem5,
                treeNodeAdvSubItem6,
                treeNodeAdvSubItem7,
                treeNodeAdvSubItem8});
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem9 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            TreeNodeAdv treeNodeAdv3 = new TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
                treeNodeAdvSubItem9});
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem10 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
            TreeNodeAdv treeNodeAdv4 = new TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
                treeNodeAdvSubItem10});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmUserRole));
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pAccessControl = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.MultiColumnTreeView();
            this.bnSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_RoleName = new System.Windows.Forms.TextBox();
            this.pCheckAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pAccessControl)).BeginInit();
            this.SuspendLayout();
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 367F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.Controls.Add(this.pAccessControl, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.bnSave, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txt_RoleName, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.pCheckAll, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.tableLayoutPanel1, new System.Drawing.Size(1138, 588));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.borderLayout1.SetPreferredSize(this.tableLayoutPanel1, new System.Drawing.Size(1138, 588));
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(580, 467);
            this.tableLayoutPanel1.TabIndex = 91;
            // 
            // pAccessControl
            // 
            this.pAccessControl.AutoAdjustMultiLineHeight = true;
            this.pAccessControl.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair[] {
                new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair("Standard", treeNodeAdvStyleInfo1),
                new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair("Standard - SubItem", treeNodeAdvSubItemStyleInfo1),
                new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair("Standard - Column", treeColumnAdvStyleInfo1)});
            this.pAccessControl.BeforeTouchSize = new System.Drawing.Size(361, 316);
            treeColumnAdv1.Highlighted = true;
            treeColumnAdv1.Text = "Access Control";
            treeColumnAdv1.Width = 350;
            this.pAccessControl.Columns.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv[] {
                treeColumnAdv1});
            this.pAccessControl.ColumnsHeaderBackground = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Control);
            this.pAccessControl.FullRowSelect = true;
            this.pAccessControl.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pAccessControl.HelpTextControl.Location = new System.Drawing.Point(0, 0);
            this.pAccessControl.HelpTextControl.Name = "m_helpText";
            this.pAccessControl.HelpTextControl.Size = new System.Drawing.Size(49, 15);
            this.pAccessControl.HelpTextControl.TabIndex = 0;
            this.pAccessControl.HelpTextControl.Text = "help text";
            this.pAccessControl.Location = new System.Drawing.Point(157, 83);
            this.pAccessControl.Name = "pAccessControl";
            treeNodeAdvSubItem1.Text = "Node0";
            treeNodeAdv1.Expanded = true;
            treeNodeAdvSubItem5.Text = "Node2";
            treeNodeAdvSubItem6.Alignment = System.Drawing.StringAlignment.Center;
            treeNodeAdvSubItem6.Text = "Y";
            treeNodeAdvSubItem7.Alignment = System.Drawing.StringAlignment.Center;
            treeNodeAdvSubItem7.Text = "N/A";
            treeNodeAdvSubItem8.Alignment = System.Drawing.StringAlignment.Center;
            treeNodeAdvSubItem8.Text = "N";
            treeNodeAdv2.Expanded = true;
            treeNodeAdv2.Text = "Node2";
            treeNodeAdvSubItem9.Text = "Node3";
            treeNodeAdv3.Text = "Node3";
            treeNodeAdv1.Nodes.AddRange(new TreeNodeAdv[] {
                treeNodeAdv2,
                treeNodeAdv3});
            treeNodeAdv1.Text = "Node0";
            treeNodeAdvSubItem10.Text = "Node1";
            treeNodeAdv4.Text = "Node1";
            this.pAccessControl.Nodes.AddRange(new TreeNodeAdv[] {
                treeNodeAdv1,
                treeNodeAdv4});
            this.tableLayoutPanel1.SetRowSpan(this.pAccessControl, 3);
            this.pAccessControl.Size = new System.Drawing.Size(361, 316);
            this.pAccessControl.TabIndex = 90;
            this.pAccessControl.Text = "Access Control";
            this.pAccessControl.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.pAccessControl.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pAccessControl.ToolTipControl.Location = new System.Drawing.Point(0, 0);
            this.pAccessControl.ToolTipControl.Name = "m_toolTip";
            this.pAccessControl.ToolTipControl.Size = new System.Drawing.Size(41, 15);
            this.pAccessControl.ToolTipControl.TabIndex = 1;
            this.pAccessControl.ToolTipControl.Text = "toolTip";
            this.pAccessControl.AfterCheck += new TreeNodeAdvEventHandler(this.pAccessControl_AfterCheck);
            // 
            // bnSave
            // 
            this.bnSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bnSave.Image = NorviDor.Properties.Resources.Save24;
            this.bnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnSave.Location = new System.Drawing.Point(286, 413);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(102, 34);
            this.bnSave.TabIndex = 5;
            this.bnSave.Text = "Save && Exit";
            this.bnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(61, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 15);
            this.label2.TabIndex = 91;
            this.label2.Text = "Access Control";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(81, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 15);
            this.label1.TabIndex = 89;
            this.label1.Text = "Role Name";
            // 
            // txt_RoleName
            // 
            this.txt_RoleName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txt_RoleName.Location = new System.Drawing.Point(157, 34);
            this.txt_RoleName.MaxLength = 32;
            this.txt_RoleName.Name = "txt_RoleName";
            this.txt_RoleName.Size = new System.Drawing.Size(361, 21);
            this.txt_RoleName.TabIndex = 0;
            // 
            // pCheckAll
            // 
            this.pCheckAll.AutoSize = true;
            this.pCheckAll.Location = new System.Drawing.Point(157, 54);
            this.pCheckAll.Name = "pCheckAll";
            this.pCheckAll.Size = new System.Drawing.Size(76, 19);
            this.pCheckAll.TabIndex = 92;
            this.pCheckAll.Text = "Check All";
            this.pCheckAll.UseVisualStyleBackColor = true;
            this.pCheckAll.CheckedChanged += new System.EventHandler(this.pCheckAll_CheckedChanged);
            // 
            // FmUserRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderColor = System.Drawing.Color.SlateBlue;
            this.BorderThickness = 4;
            this.CaptionBarColor = System.Drawing.Color.SlateBlue;
            this.CaptionButtonColor = System.Drawing.Color.White;
            this.CaptionForeColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(580, 467);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DropShadow = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(55)))), ((int)(((byte)(143)))));
            this.MinimizeBox = false;
            this.Name = "FmUserRole";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Role";
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pAccessControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
