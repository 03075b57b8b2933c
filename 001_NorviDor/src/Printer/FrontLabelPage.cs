/*
 * Prints up to four front labels on one page, each moved from a shared top-left point by its slot
 * index. The caller fills the slots through AddLabel, then calls Print. Print finds the
 * "label_topleft" point and draws every filled slot at that point plus the index times the gap.
 * Monthly unit-dose labels also get week headings and are moved 5 units lower.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;

using NorviDor;
using System.Windows.Forms;
using MelriMex;

namespace NorviDor.Printer
{
    class FrontLabelPage
    {
        private string frequency;
        private bool skipPhoto;
        /// <summary>
        /// Four fixed slots; empty slots stay null and Print skips them.
        /// </summary>
        private FrontLabel[] labels = new FrontLabel[4];


        public FrontLabelPage(string _freq, bool _skipPhoto)
        {
            this.frequency = _freq;
            this.skipPhoto = _skipPhoto;
        }
        // n can be 0~3
        public void AddLabel(int n, FrontLabel ft)
        {
            // An index outside 0 to 3 is ignored, with no error.
            if (n >= 0 && n < labels.Length)
            {
                labels[n] = ft;
            }
        }

        internal void Print(System.Drawing.Graphics g, List<PointObj> points
            , List<ShapeObj> shapes, DateTime dateTime, bool isPRN, bool toPrintUnpackItems, bool printPackStartDate, int drugNameLength)
        {
            PointObj p = new PointObj("label_topleft");
            // If no matching point is in the list, the new default point is used as the origin.
            int idx = points.IndexOf(p);
            if (idx >= 0) p = (PointObj)points[idx];

            for (int i = 0; i < labels.Length; i++)
            {
                if (labels[i] != null)
                {
                    //POP label offset 5mm
                    float posy = p.Posy;
                    if (labels[i].Frequency == Consts.P_MONTHLY_UNITDOSE || labels[i].Frequency == Consts.R_MONTHLY_UNITDOSE)
                    {
                        // Only the label body moves down; the headings below still use their own
                        // points plus i times Gapy.
                        posy = posy + 5;
                    }

                    if (labels[i].Frequency == Consts.P_MONTHLY_UNITDOSE || labels[i].Frequency == Consts.R_MONTHLY_UNITDOSE)
                    {
                        Font fontlabel = new System.Drawing.Font("arial", 16, System.Drawing.FontStyle.Bold);
                        // A second front label gets one heading at the week-one spot instead of
                        // four week headings.
                        if (labels[i].FrontLabelType == Consts.SECOND_FRONT_LABEL)
                        {
                            PointObj wpoint = NGraphics.GetPoint("header_week1", points);
                            g.DrawString("Specific Day Medications", fontlabel, Brushes.Black, wpoint.Posx, wpoint.Posy + (i * p.Gapy));
                        }
                        else
                        {
                            for (int j = 1; j <= 4; j++)
                            {
                                PointObj wpoint = NGraphics.GetPoint("header_week" + j, points);
                                g.DrawString("Week " + j, fontlabel, Brushes.Black, wpoint.Posx, wpoint.Posy + (i * p.Gapy));
                            }
                        }
                    }

                    // For slot i=2 with Posx 10 and Gapx 100, the label is drawn at x = 10 + 2*100
                    // = 210.
                    labels[i].Print(g, points, shapes, (int)(p.Posx + i * p.Gapx), (int)(posy + i * p.Gapy)
                            , dateTime, labels[i].Frequency, i, skipPhoto, isPRN, toPrintUnpackItems, printPackStartDate, drugNameLength);
                }
            }
        }
    }
}
