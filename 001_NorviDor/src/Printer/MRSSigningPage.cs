/*
 * Lays out a signing page for one patient. AddItem splits prescriptions into packed and unpacked
 * lists by pack type. Print then draws, in order: the header, the column titles (taken from the
 * Foil dose-time headings, plus weekday letters), one row per packed item with four dose values
 * and seven weekday marks, the unpacked items under their own header, and finally the packed drug
 * photos. Rows are placed by passing counters as offsets to NGraphics calls keyed by layout point
 * names. isFull lets callers start a new page once eight packed items are held.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;

namespace NorviDor.Printer
{
    class MRSSigningPage
    {
        #region variables

        /// <summary>
        /// Only packed items count toward this limit; unpacked items never affect isFull.
        /// </summary>
        private const int MAX_ITEM_PER_PAGE = 8;
        private List<Prescription> packed;
        private List<Prescription> unpacked;
        private Patient patient;
        private Foil foil;

        #endregion variables

        public MRSSigningPage(Patient pat, Foil _foil)
        {
            packed = new List<Prescription>();
            unpacked = new List<Prescription>();
            this.patient = pat;
            this.foil = _foil;
        }

        public bool isFull
        {
            get
            {
                // Becomes true at the eighth packed item. AddItem does not check it, so the caller
                // must test isFull before adding.
                return packed.Count >= MAX_ITEM_PER_PAGE;
            }
        }

        /// <summary>
        /// A pack type that is neither PACKED nor UNPACKED is dropped without error.
        /// </summary>
        internal void AddItem(Prescription p)
        {
            if (p.PackType == Consts.PACKED)
            {
                packed.Add(p);
            }
            else if (p.PackType == Consts.UNPACKED)
            {
                unpacked.Add(p);
            }
        }

        internal void Print(Graphics g, List<MelriMex.PointObj> points, List<MelriMex.ShapeObj> shapes)
        {
            
            #region header
            // The pattern gives a two-digit day, an abbreviated month name from the current
            // culture and a four-digit year.
            NGraphics.DrawString(g, points, "mrs_print_date", DateTime.Now.ToString("dd MMM yyyy"));
            NGraphics.DrawString(g, points, "mrs_pat_name", patient.Fullname);
            NGraphics.DrawString(g, points, "mrs_pat_allergy", patient.zAllergies);
            NGraphics.DrawString(g, points, "mrs_roomno", string.Format("Room: {0}", patient.Room));
            NGraphics.DrawImage(g, patient.Photo, shapes, "mrs_patient_photo", 0, 0);
            NGraphics.DrawString(g, points, "mrs_fact_name", patient.Facility.Name);
            #endregion header

            #region title
            NGraphics.DrawString(g, points, "mrs_drug_name", "Drug");
            NGraphics.DrawString(g, points, "mrs_alt_name", "Generic Name");
            NGraphics.DrawString(g, points, "mrs_direction", "Direction");
            NGraphics.DrawString(g, points, "mrs_dosetime1", foil.Heading1);
            NGraphics.DrawString(g, points, "mrs_dosetime2", foil.Heading2);
            NGraphics.DrawString(g, points, "mrs_dosetime3", foil.Heading3);
            NGraphics.DrawString(g, points, "mrs_dosetime4", foil.Heading4);
            
            // Weekday letters run from Sunday to Saturday in steps of 3 along the first offset;
            // each packed row reuses the same offsets 0 to 18 for its weekday marks.
            NGraphics.DrawString(g, points, "mrs_weekday", "S");
            NGraphics.DrawString(g, points, "mrs_weekday", "M", 3);
            NGraphics.DrawString(g, points, "mrs_weekday", "T", 6);
            NGraphics.DrawString(g, points, "mrs_weekday", "W", 9);
            NGraphics.DrawString(g, points, "mrs_weekday", "T", 12);
            NGraphics.DrawString(g, points, "mrs_weekday", "F", 15);
            NGraphics.DrawString(g, points, "mrs_weekday", "S", 18);
            #endregion

            #region packed
            MelriMex.PointObj drug_name = NGraphics.GetPoint("mrs_drug_name", points);
            MelriMex.PointObj drug_photo = NGraphics.GetPoint("mrs_drug_photo", points);
            int x = 0;
            int y_begin = 0;
            // Starts at 1 so the first packed row falls one step below the titles, which are drawn
            // at the same points with no offset.
            int countY = 1;
            // The point gap values are truncated to int with Utils.ToI; they are used only to
            // place photos further down.
            int drug_name_gapy = Utils.ToI(drug_name.Gapy);
            int drug_photo_gapy = Utils.ToI(drug_photo.Gapy);

            foreach (Prescription p in packed)
            {
                NGraphics.DrawString(g, points, "mrs_drug_name", p.DrugName, x, countY);
                NGraphics.DrawString(g, points, "mrs_alt_name", p.AltName, x, countY);
                NGraphics.DrawString(g, points, "mrs_direction", p.Dir, x, countY);
                // Dose values are shifted 3 along x from their heading points.
                NGraphics.DrawString(g, points, "mrs_dosetime1", p.Dose1z, x+3, countY);
                NGraphics.DrawString(g, points, "mrs_dosetime2", p.Dose2z, x+3, countY);
                NGraphics.DrawString(g, points, "mrs_dosetime3", p.Dose3z, x+3, countY);
                NGraphics.DrawString(g, points, "mrs_dosetime4", p.Dose4z, x+3, countY);

                NGraphics.DrawString(g, points, "mrs_weekday", p.zSun, 0, countY);
                NGraphics.DrawString(g, points, "mrs_weekday", p.zMon, 3, countY);
                NGraphics.DrawString(g, points, "mrs_weekday", p.zTue, 6, countY);
                NGraphics.DrawString(g, points, "mrs_weekday", p.zWed, 9, countY);
                NGraphics.DrawString(g, points, "mrs_weekday", p.zThur, 12, countY);
                NGraphics.DrawString(g, points, "mrs_weekday", p.zFri, 15, countY);
                NGraphics.DrawString(g, points, "mrs_weekday", p.zSat, 18, countY);
                countY++;
            }
            #endregion

            #region unpacked
            NGraphics.DrawString(g, points, "mrs_upk_header", "UNPACKED ITEM");
            x = 0;
            // Unpacked rows restart at 0 because they hang off their own "mrs_upk_" points.
            countY = 0;
            foreach (Prescription p in unpacked)
            {
                NGraphics.DrawString(g, points, "mrs_upk_drug_name", p.DrugName, x, countY);
                NGraphics.DrawString(g, points, "mrs_upk_alt_name", p.AltName, x, countY);
                NGraphics.DrawString(g, points, "mrs_upk_direction", p.Dir, x, countY);
                countY++;
            }
            // Photos begin below the unpacked rows. Example: 2 unpacked items with a drug-name
            // Gapy of 5 give a start of 10, and each packed photo then adds countY times the photo
            // point's Gapy.
            int y_shape_begin = countY * drug_name_gapy;
            countY = 0;
            foreach (Prescription p in packed)
            {
                Drug[] drugs = Drug.FindByCode(p.DrugCode);
                if (drugs.Length > 0)
                {
                    NGraphics.DrawImage(g, drugs[0].Image, shapes, "mrs_drug_photo", 0, y_shape_begin + countY * drug_photo_gapy);
                }
                // The counter advances even when no drug image was found, so each photo stays in
                // line with its packed row's position.
                countY++;
            }
            #endregion
        }

    }
}
