/*
 * Sorts one patient's prescriptions into four lists by dose time (breakfast, lunch, dinner,
 * bedtime), then draws a page from named layout points. Print draws the patient's name, room and
 * photo, then one block per dose time. Each block lists drug name, alternative name, direction and
 * the first matching drug image, one row per item. AddItem calls must be finished before Print,
 * which only reads the lists.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;

namespace NorviDor.Printer
{
    class LowCareSigningPage
    {
        #region variables

        private const int MAX_ITEM_PER_DOSETIME = 6;
        private List<Prescription> dose1;
        private List<Prescription> dose2;
        private List<Prescription> dose3;
        private List<Prescription> dose4;
        private Patient patient;

        #endregion variables

        public LowCareSigningPage(Patient pat)
        {
            this.patient = pat;
            dose1 = new List<Prescription>();
            dose2 = new List<Prescription>();
            dose3 = new List<Prescription>();
            dose4 = new List<Prescription>();
        }

        /// <summary>
        /// Any dose time other than these four is silently dropped.
        /// </summary>
        internal void AddItem(Consts.DOSETIME doseTime, Prescription p)
        {
            if (doseTime == Consts.DOSETIME.BREAKFAST)
            {
                dose1.Add(p);
            }
            else if (doseTime == Consts.DOSETIME.LUNCH)
            {
                dose2.Add(p);
            }
            else if (doseTime == Consts.DOSETIME.DINNER)
            {
                dose3.Add(p);
            }
            else if (doseTime == Consts.DOSETIME.BEDTIME)
            {
                dose4.Add(p);
            }
        }

        internal void Print(Graphics g, List<MelriMex.PointObj> points, List<MelriMex.ShapeObj> shapes)
        {
            MelriMex.PointObj p = NGraphics.GetPoint("pat_name", points);
            NGraphics.DrawString(g, points, "pat_name", patient.Fullname);
            // The room line reuses the "pat_name" point with offset arguments 0 and 3, so it lands
            // beside the name rather than on top of it.
            NGraphics.DrawString(g, points, "pat_name", string.Format("Room: {0}", patient.Room), 0, 3);
            NGraphics.DrawImage(g, patient.Photo, shapes, "patient_photo", 0, 0);

            #region dose_time
            // All four dose-time blocks hang off the y of the "lc_drug_name" point, spaced 45
            // apart; they start at offsets 0, 45, 90 and 135 from that point.
            p = NGraphics.GetPoint("lc_drug_name", points);
            int starty = 0;
            int gapy = 45;
            // Each block gets an x offset of 4 and its own y start, in breakfast, lunch, dinner,
            // bedtime order.
            printOneDoseTime(g, points, shapes, dose1, 4, starty);
            printOneDoseTime(g, points, shapes, dose2, 4, starty + gapy);
            printOneDoseTime(g, points, shapes, dose3, 4, starty + gapy * 2);
            printOneDoseTime(g, points, shapes, dose4, 4, starty + gapy * 3);
            #endregion
        }

        /// <summary>
        /// The list parameter shadows the dose1 field, so this draws whichever dose list is passed.
        /// Row i sits at y + i*5: for example, the lunch block (y=45) draws its third item (i=2) at
        /// offset 55.
        /// </summary>
        private void printOneDoseTime(Graphics g, List<MelriMex.PointObj> points, List<MelriMex.ShapeObj> shapes, List<Prescription> dose1, int x, int y)
        {
            MelriMex.PointObj p = NGraphics.GetPoint("lc_drug_name", points);
            int i = 0;
            int gapy = 5;
            
            foreach(Prescription p1 in dose1){
                NGraphics.DrawString(g, points, "lc_drug_name", p1.DrugName, x, y + i * gapy);
                NGraphics.DrawString(g, points, "lc_alt_name", p1.AltName, x, y + i * gapy);
                NGraphics.DrawString(g, points, "lc_direction", p1.Dir, x, y + i * gapy);
                // Only the first drug found for the code is pictured, and nothing is drawn when
                // the array is empty. The photo uses an x offset of 0, not x.
                Drug[] drugs = Drug.FindByCode(p1.DrugCode);
                if (drugs.Length > 0)
                {
                    NGraphics.DrawImage(g, drugs[0].Image, shapes, "lc_drug_photo", 0, y + i * gapy);
                }
                i++;
            }
        }

    }
}
