/*
 * Collects prescriptions for one patient and prints them on one page. The page shows the patient's
 * name, their room three rows lower, and their photo. Each item then goes in the next row of
 * column 4, with its drug photo moved down by the drug_name row gap.
 */
using System;
using System.Collections.Generic;

using MelriMex;

using System.Drawing;

namespace NorviDor.Printer
{
    class HighCareSigningPage
    {
        private List<Prescription> items;
        private Patient patient;

        public HighCareSigningPage( Patient pat ) {
            patient = pat;
            items = new List<Prescription>();
        }

        public void AddItem(Prescription p) {
            items.Add ( p );
        }

        /// <summary>
        /// AddItem does not check this, so callers must test isFull before adding.
        /// </summary>
        public bool isFull {
            get { return items.Count >= 4; }
        }

        internal void Print(Graphics g, List<PointObj> points, List<ShapeObj> shapes)
        {
            NGraphics.DrawString(g, points, "pat_name", patient.Fullname);
            NGraphics.DrawString(g, points, "pat_name", String.Format("Room: {0}", patient.Room), 0, 3);
            NGraphics.DrawImage ( g, patient.Photo, shapes, "patient_photo", 0, 0 );
            PointObj drugPoints = NGraphics.GetPoint( "drug_name", points );
            int x = 4;
            int i = 0;
            // Converting the drug_name Gapy to an int gives the image step, so that each photo
            // lines up with its text row.
            int oy = Utils.ToI ( drugPoints.Gapy );
            foreach ( Prescription p in items ) {
                NGraphics.DrawString(g, points, "drug_name", p.DrugName, x, i );
                NGraphics.DrawString(g, points, "alt_name", p.AltName, x, i);
                NGraphics.DrawString(g, points, "direction", p.Dir, x, i);
                Drug [] foundDrugs = Drug.FindByCode ( p.DrugCode );
                // Only the first drug found for the code supplies the photo.
                if ( foundDrugs.Length > 0 )
                    NGraphics.DrawImage(g, foundDrugs[0].Image, shapes, "drug_photo", 0, i*oy );
                i++;
            }
        }
    }
}
