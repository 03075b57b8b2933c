/*
 * Checks the role editor, the user editor, the report list and the all-users right on the seeded
 * database (role Administrator, user admin). The constructor runs before every test and makes
 * admin the current user, so a test that switches users affects only itself. Find looks up
 * controls by name at any depth, and Click calls a private handler with a null sender. The role
 * test writes access rights that the user list then applies when built.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorviDor.Forms;
using NorviDor.Models;
using NorviDor.UserControls;
using PermissionControl;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The role editor, the user editor and the product's permission file, on the seeded
    /// database (role Administrator, user admin) as the logged-in admin of the plain product.
    /// </summary>
    public class PermissionTests : IClassFixture<TestDatabase>
    {
        public PermissionTests(TestDatabase db)
        {
            fmPPP.userSettings = db.Settings;
            fmPPP.userSettings.CurrentUser = User.FindByUserName("admin");
        }

        /// <summary>
        /// Returns the first match at any depth and throws if no control has the name.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Only the control's own type is searched for the handler.
        /// </summary>
        private static void Click(Control c, string handler)
        {
            c.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void RoleEditorSavesAnAclThatDisablesTheSwitchedControl()
        {
            UserRole role = UserRole.FindByRoleName("Administrator");
            using (FmUserRole f = new FmUserRole(role, null))
            {
                // Everything granted but the Users screen's Delete.
                foreach (TreeNode form in Find<TreeView>(f, "pAccessControl").Nodes)
                {
                    foreach (TreeNode item in form.Nodes)
                    {
                        // Each top-level node is a form and its children are that form's controls;
                        // only the Users form's Delete is left unchecked.
                        item.Checked = !(form.Text == "Users" && item.Text == "Delete");
                    }
                }
                Click(f, "bnSave_Click");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }

            // One access row is written per control in the permission file, unchecked ones
            // included.
            Assert.Equal(Permission.LoadACL().Forms.Sum(x => x.Controls.Count), RoleACL.AccessControls(role.ID).Length);
            // The user list is built after the save, so it reads the new rights: Delete off, Add
            // still on.
            using (uListUser u = new uListUser(null))
            {
                ToolStrip strip = Find<ToolStrip>(u, "toolStrip1");
                Assert.False(strip.Items["tbDelete"].Enabled);
                Assert.True(strip.Items["tbAdd"].Enabled);
            }
        }

        [Fact]
        public void UserAddedThroughFmUserIsFoundByUserName()
        {
            // With both arguments null the form adds a new user.
            using (fmUser f = new fmUser(null, null))
            {
                Find<TextBox>(f, "txFirstName").Text = "Nora";
                Find<TextBox>(f, "txLastName").Text = "Nurse";
                Find<TextBox>(f, "txUserName").Text = "nora";
                Find<TextBox>(f, "txPassword").Text = "secret";
                Find<TextBox>(f, "txConfirmPassword").Text = "secret";
                // Index 0 is expected to be the Administrator role, as asserted below.
                Find<ComboBox>(f, "cbRole").SelectedIndex = 0;
                Click(f, "bnSave_Click");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }

            User user = User.FindByUserName("nora");
            Assert.NotNull(user);
            Assert.Equal("Administrator", user.Role.RoleName);
            Assert.True(user.Status);
        }

        [Fact]
        public void ReportInfoListsTheProductReportsAndHidesTheOldList()
        {
            using (Form host = new Form())
            {
                uReportInfo u = new uReportInfo();
                host.Controls.Add(u);
                host.Show();

                // The report list comes from the permission file, and the task bar must list the
                // same names in the same order.
                var reports = new Permission(u, false, false).LoadPermissions().Reports;
                Assert.Contains(reports, r => r.Name == "pFacilities");
                XPTaskBarBox box = Find<XPTaskBarBox>(u, "xpReports");
                Assert.Equal(reports.Select(r => r.Name), box.Items.Cast<XPTaskBarItem>().Select(i => i.Name));
                Assert.False(Find<Control>(u, "gReports").Visible);
                Assert.True(box.Visible);
            }
        }

        [Fact]
        public void AUserWithoutTheAllUsersRightFindsOnlyTheirOwnAccount()
        {
            var role = new UserRole { RoleName = "Packer" };
            role.SmartSave();
            // The Packer role's only access row takes away the all-users right on the user list.
            new RoleACL { Role = role, FormName = "uListUser", ControlName = "accss-all-users", AccessLevel = RoleACL.DISABLE, DateUpdate = DateTime.Now }.SmartSave();
            var packer = new User { UserName = "packer", FirstName = "Pia", LastName = "Packer", Role = role, Status = true };
            packer.SmartSave();

            fmPPP.userSettings.CurrentUser = packer;
            using (uListUser u = new uListUser(null))
            {
                // A ToolStripTextBox is not a Control, so Controls.Find cannot reach it and the
                // private field is read instead.
                var search = (ToolStripTextBox)typeof(uListUser).GetField("txUserName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(u);
                DataGridView grid = Find<DataGridView>(u, "dg");
                search.Text = "admin";
                Click(u, "tbSearch_Click");
                // Although admin was searched for, a user without the all-users right gets only
                // their own row.
                Assert.Equal(new object[] { "packer" }, ((System.Data.DataTable)grid.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => r["USER_NAME"]));
            }
        }
    }
}
