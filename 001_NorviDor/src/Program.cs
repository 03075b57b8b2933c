/*
 * Starts the Windows Forms application with visual styles and runs fmPPP as the main window.
 */
using System;
using System.Windows.Forms;

namespace NorviDor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new fmPPP());
        }
    }
}
