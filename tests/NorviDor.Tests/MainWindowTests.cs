/*
 * Builds the main window, then opens each enabled, visible task bar item in four boxes and seven
 * menu items, recording what each one opened. A Windows Forms timer closes any modal form every
 * 200 ms while its dialog loop runs and records the form's type under the item being clicked. When
 * no dialog was recorded, the type of the first control in the workspace panel is recorded
 * instead. Items in notHere are skipped. The assertions then map each item's name to the screen or
 * dialog type expected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NorviDor.Models;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The main window as Program.Main creates it, on a configured database: each task bar item
    /// and menu item opens its screen in the workspace or its dialog. Dialogs are closed as soon as they show.
    /// </summary>
    public class MainWindowTests : IClassFixture<TestDatabase>
    {
        // Items that start other programs, end the session or read FoxPro/Access files through OleDb.
        private static readonly string[] notHere = { "xpLogout", "pUpdater", "pTrainingQuickHelp", "pImportFred", "pImportFromLots", "websterLinkLabel", "importdatafrompersopaklinkLabel" };

        /// <summary>
        /// Reads a private instance field of the object's runtime type; the cast throws if the
        /// field holds another type.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void EveryTaskBarAndMenuItemOpensItsScreenOrDialog()
        {
            ActiveRecordStarter.ResetInitializationFlag(); // the main window starts the database itself
            var opened = new Dictionary<string, string>();
            using (var main = new fmPPP())
            using (var closer = new Timer { Interval = 200 })
            {
                // The current user is set after construction, since the main window sets up the
                // settings itself.
                fmPPP.userSettings.CurrentUser = User.FindByUserName("admin");
                string current = null;
                closer.Tick += (s, e) =>
                {
                    // Each modal form is recorded under the item being clicked at that moment, and
                    // a later dialog from the same item overwrites the earlier one.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        opened[current] = f.GetType().Name;
                        f.Close();
                    }
                };
                closer.Start();
                Panel workspace = Field<Panel>(main, "panelWorkspace");
                foreach (string boxName in new[] { "xp_pnFile", "xp_pnReport", "xp_pnExchange", "xp_pnSettings" })
                {
                    XPTaskBarBox box = Field<XPTaskBarBox>(main, boxName);
                    // Every box has its own handler, named after the box, which takes the box as
                    // sender and the clicked item in the args.
                    MethodInfo handler = typeof(fmPPP).GetMethod(boxName + "_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (XPTaskBarItem item in box.Items.Cast<XPTaskBarItem>().Where(i => i.Enabled && i.Visible && !notHere.Contains(i.Name)))
                    {
                        current = item.Name;
                        handler.Invoke(main, new object[] { box, new XPTaskBarItemClickArgs(item) });
                        // Lets the timer close any dialog the handler left open and lets the
                        // screen finish loading.
                        Application.DoEvents();
                        // An item that opens no screen is credited with whatever control is still
                        // first in the workspace.
                        if (!opened.ContainsKey(current) && workspace.Controls.Count > 0)
                        {
                            opened[current] = workspace.Controls[0].GetType().Name;
                        }
                    }
                }
                foreach (string menuItem in new[] { "patientsToolStripMenuItem", "facilitiesToolStripMenuItem", "optionsToolStripMenuItem", "backupRestoreToolStripMenuItem", "aboutToolStripMenuItem", "releaseNotesToolStripMenuItem", "importDataFromFREDPakToolStripMenuItem" })
                {
                    current = menuItem;
                    // PerformClick raises the item's Click event as a user's click would.
                    Field<ToolStripMenuItem>(main, menuItem).PerformClick();
                    Application.DoEvents();
                    if (!opened.ContainsKey(current))
                    {
                        // Unlike the task bar loop, this does not check that the workspace holds a
                        // control.
                        opened[current] = workspace.Controls[0].GetType().Name;
                    }
                }
            }
            // Menu items and task bar items that lead to the same place must open the same type.
            Assert.Equal("uListPatient", opened["patientsToolStripMenuItem"]);
            Assert.Equal("uListFacility", opened["facilitiesToolStripMenuItem"]);
            Assert.Equal("uOptions", opened["optionsToolStripMenuItem"]);
            Assert.Equal("fmBackupRestore", opened["backupRestoreToolStripMenuItem"]);
            Assert.Equal("fmAbout", opened["aboutToolStripMenuItem"]);
            Assert.Equal("fmHelp", opened["releaseNotesToolStripMenuItem"]);
            Assert.NotEqual("fmBulkImportFREDPak", opened["importDataFromFREDPakToolStripMenuItem"]); // no FRED folder set: a message instead
            Assert.Equal("uListFacility", opened["lnFacility"]);
            Assert.Equal("uListPatient", opened["lnPatient"]);
            Assert.Equal("uPrintSigningSheet", opened["InSigning"]);
            Assert.Equal("uDAAVolData", opened["lbStockControl"]);
            Assert.Equal("uReportInfo", opened["lnReportInfo"]);
            Assert.Equal("fmMIMS", opened["importdrugfromMIMSlinklabel"]);
            Assert.Equal("uOptions", opened["bOptions"]);
            Assert.Equal("fmBackupRestore", opened["klBackupRestore"]);
            Assert.Equal("fmSelectDates", opened["lnEventlog"]);
            Assert.Equal("uListRole", opened["xpRoles"]);
        }
    }
}
