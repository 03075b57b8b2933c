using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NorviDor.Models;

namespace NorviDor.Tests
{
    /// <summary>
    /// Drives a list screen's grid as a user does: New adds a row, the cells are typed in, and the
    /// end of the edit saves the row through the screen's own handler.
    /// </summary>
    internal static class ListScreen
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The main window as Program.Main creates it, with the seeded admin logged in.</summary>
        public static fmPPP MainWindow()
        {
            ActiveRecordStarter.ResetInitializationFlag(); // the main window starts the database itself
            var main = new fmPPP();
            fmPPP.userSettings.CurrentUser = User.FindByUserName("admin");
            return main;
        }

        /// <summary>Adds and saves a row with the given cell values (column name, value, ...); returns its new id.</summary>
        public static int AddRow(UserControl screen, params string[] cells)
        {
            using (var host = new Form())
            {
                host.Controls.Add(screen);
                host.Show();
                DataGridView grid = screen.Controls.OfType<DataGridView>().Single();
                Call(screen, "tbAdd_Click", null, EventArgs.Empty);
                DataGridViewRow row = grid.CurrentRow;
                for (int i = 0; i < cells.Length; i += 2)
                {
                    row.Cells["cl_" + cells[i]].Value = cells[i + 1];
                }
                Call(screen, "dg_CellEndEdit", grid, new DataGridViewCellEventArgs(1, row.Index));
                host.Controls.Remove(screen);
                return Utils.ToI(row.Cells["cl_ID"].Value);
            }
        }

        /// <summary>Deletes the record with the id as Delete does, after its question is answered Yes.</summary>
        public static void Delete(UserControl screen, int id)
        {
            Call(screen, "DeleteRecord", id);
        }

        private static void Call(UserControl screen, string name, params object[] args)
        {
            MethodInfo m = null;
            for (Type t = screen.GetType(); m == null; t = t.BaseType)
            {
                m = t.GetMethod(name, Flags);
            }
            m.Invoke(screen, args);
        }
    }
}
