/*
 * Returns true and turns the control's background pink when its text is blank after trimming;
 * otherwise it sets the background to white and returns false.
 */
using System;
using System.Windows.Forms;

namespace PPPUpdate
{
    public static class Extensions
    {
        public static bool IsEmpty(this Control control)
        {
            bool result = false;
            if (string.IsNullOrWhiteSpace(control.Text.Trim()))
            {
                control.BackColor = System.Drawing.Color.Pink;
                result = true;
            }
            else
            {
                control.BackColor = System.Drawing.Color.White;
            }
            return result;
        }
    }
}
