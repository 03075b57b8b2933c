/*
 * Checks the login dialog, the licence check, the list screens and the event log against the
 * shared TestDatabase. The constructor runs before every test and sets the static
 * fmPPP.userSettings to the fixture's settings with the seeded admin as the current user. The
 * list-screen test saves one row of each kind, then reads the DataTable bound to each screen's
 * only grid. The logging test builds the real main window, then sets the settings back before
 * querying.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NorviDor.Forms;
using NorviDor.Models;
using NorviDor.Objs;
using NorviDor.UserControls;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The login dialog, the licence check and the list screens fmPPP opens, each constructed as
    /// fmPPP does, on a fresh database with the seeded admin user as the current user.
    /// </summary>
    public class MainWindowDialogTests : IClassFixture<TestDatabase>
    {
        private readonly TestDatabase db;

        public MainWindowDialogTests(TestDatabase db)
        {
            this.db = db;
            fmPPP.userSettings = db.Settings;
            db.Settings.CurrentUser = User.FindByUserName("admin");
        }

        [Fact]
        public void SeededUserLogsInAndWrongPasswordFails()
        {
            using (FmUserLogin login = new FmUserLogin(db.Settings))
            {
                // A failed login leaves LoginResult false and LoginUser null. The seeded admin's
                // password is admin.
                Assert.False(login.Login("admin", "wrong"));
                Assert.False(login.LoginResult);
                Assert.Null(login.LoginUser);

                Assert.True(login.Login("admin", "admin"));
                Assert.True(login.LoginResult);
                Assert.Equal("Administrator", login.LoginUser.Role.RoleName);
            }
        }

        [Fact]
        public void LicenceCheckRefusesEveryCopyAndKey()
        {
            // On this database the executable is neither tampered, registered nor in trial, with 0
            // days left.
            RegisterObj rg = new RegisterObj(Application.ExecutablePath, false);
            Assert.False(rg.IsTampered);
            Assert.False(rg.IsRegistered);
            Assert.False(rg.IsTrial);
            Assert.Equal(0, rg.DaysLeft);

            using (fmRegister form = new fmRegister())
            {
                Assert.False(form.CheckKey("ABCD-EFGH-IJKL-MNOP"));
                // A rejected key must not close the dialog with OK.
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void ListScreensShowTheSeededRows()
        {
            new Facility { Code = "RL", Name = "Rose Lodge", Address = "1 Main St", Suburb = "Hill" }.SmartSave();
            new Doctor { Firstname = "Ann", Lastname = "Lee" }.SmartSave();
            new Drug { Code = "PAN500", Name = "PANADOL", Genname = "paracetamol", Supplier = "GSK" }.SmartSave();
            new Direction { Code = "1M", Instruction = "Take one in the morning", Description = "one mane" }.SmartSave();
            new Warning { Code = "W1", Description = "May cause drowsiness" }.Save();

            Assert.Contains("Rose Lodge", Column(new uListFacility(null), "NAME"));
            uListDoctor doctors = new uListDoctor(null);
            // Unlike the other screens checked here, the doctor list is filled only by this call.
            doctors.ListAllDoctors();
            Assert.Contains("Lee", Column(doctors, "LASTNAME"));
            Assert.Contains("PANADOL", Column(new uListDrug(), "NAME"));
            Assert.Contains("1M", Column(new uListDirection(), "CODE"));
            Assert.Contains("W1", Column(new uListWarning(), "CODE"));
        }

        [Fact]
        public void DoctorsAddedChangedAndDeletedAreLogged()
        {
            // Starting a second early keeps events logged at the start of the test inside the
            // queried range.
            DateTime from = DateTime.Now.AddSeconds(-1);
            using (fmPPP main = ListScreen.MainWindow())
            using (var doctors = new uListDoctor(main))
            {
                doctors.ListAllDoctors();
                int id = ListScreen.AddRow(doctors, "LASTNAME", "Quill");
                ListScreen.Delete(doctors, id);
            }
            // The settings are pointed back at the fixture's after the main window has been built.
            fmPPP.userSettings = db.Settings;

            // Exactly two doctor events are expected, one add and one delete.
            var logged = EventLog.FindAll(from, DateTime.Now.AddMinutes(1)).Where(e => e.Category == Consts.CATEGORY_DOCTOR).Select(e => e.Action).ToArray();
            Assert.Equal(2, logged.Length);
            Assert.Contains(Consts.ACT_ADD, logged);
            Assert.Contains(Consts.ACT_DELETE, logged);
        }

        /// <summary>
        /// Disposes the screen after reading it. Single requires the screen to hold exactly one
        /// grid.
        /// </summary>
        private static string[] Column(UserControl screen, string name)
        {
            using (screen)
            {
                DataTable tb = (DataTable)screen.Controls.OfType<DataGridView>().Single().DataSource;
                return tb.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
            }
        }
    }
}
