/*
 * Lays out up to five divider labels on one A4 page in fixed slots 0 to 4 and prints each filled
 * slot at its own origin.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Castle.ActiveRecord;


using MelriMex;


namespace NorviDor.Printer
{
    class DividerPage
    {
        DividerLabel[] labels = new DividerLabel[5];

        /// <summary>
        /// An index outside 0 to 4 is silently ignored, and adding to a filled slot replaces the
        /// label already there.
        /// </summary>
        public void AddLabel(int n, DividerLabel ft)
        {
            if (n >= 0 && n < labels.Length)
            {
                labels[n] = ft;
            }
        }

        internal void Print(Graphics g, List<PointObj> points, List<ShapeObj> shapes)
        {
            //5 labels - 296mm * 210mm /A4
            int[] xLabels = { 30, 30, 30, 30, 30 };
            int[] yLabels = { 17, 70, 122, 175, 229 };

            for (int i = 0; i < labels.Length; i++)
            {
                if (labels[i] != null)
                {
                    labels[i].Print(g, points, shapes, xLabels[i], yLabels[i]);
                }
            }
        }
    }
}
