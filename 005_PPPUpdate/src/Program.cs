using System;
using System.Windows.Forms;

namespace PPPUpdate
{
    static class Program
    {
        /// <summary>
        /// The updater NorviDor starts after login (Utils.startupUpdater); it takes no arguments.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new fmUpdater());
        }
    }
}
