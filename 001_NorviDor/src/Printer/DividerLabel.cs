/*
 * Draws one patient's divider label: photo, name written both across and upright, facility, room,
 * allergies and doctor, plus an optional block listing medications not to be crushed. Each text is
 * placed by a named key from the points list, offset by the x and y origin that DividerPage passes
 * in. The caller sets the two do-not-crush properties before Print.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Castle.ActiveRecord;


using MelriMex;


namespace NorviDor.Printer
{
    class DividerLabel
    {
        Patient patient;

        bool hasNotToBeCrushedMed = false;
        string doNotCrushMedications;

        public string DoNotCrushMedications
        {
            get { return doNotCrushMedications; }
            set { doNotCrushMedications = value; }
        }

        public bool HasNotToBeCrushedMed
        {
            get { return hasNotToBeCrushedMed; }
            set { hasNotToBeCrushedMed = value; }
        }

        public DividerLabel(Patient pat)
        {
            patient = pat;
        }

        internal void Print(Graphics g, List<PointObj> points, List<ShapeObj> shapes, int x, int y)
        {
            // The photo is placed at a fixed offset from the origin rather than through a points
            // key.
            NGraphics.DrawImage(g, patient.Photo, x + 105, y, 23, 25);

            NGraphics.DrawString(g, points, "pat_name_label", "NAME:", x, y);
            NGraphics.DrawString(g, points, "pat_name", patient.Fullname, x, y);

            //for transposed text by 90
            NGraphics.DrawVerticalString(g, points, "vpat_fname", String.Format("{0} {1}", patient.Title, patient.Firstname).ToUpper(), x, y);
            NGraphics.DrawVerticalString(g, points, "vpat_lname", String.Format("{0}", patient.Lastname).ToUpper(), x, y);

            NGraphics.DrawString(g, points, "facility_label", "FACILITY:", x, y);
            // Print needs a patient with a facility; a null Facility throws here.
            NGraphics.DrawString(g, points, "facility_name", patient.Facility.Name, x, y);


            // Room label and value are shifted 10 and 12 units left of the origin used by the
            // other fields.
            NGraphics.DrawString(g, points, "room_label", "ROOM No:", x - 10, y);
            NGraphics.DrawString(g, points, "room", patient.Room, x - 12, y);

            // Allergies are drawn at the address keys.
            NGraphics.DrawString(g, points, "address_label", "ALLERGIES:", x, y);
            NGraphics.DrawString(g, points, "address", patient.Allergies, x, y);

            NGraphics.DrawString(g, points, "doctor_label", "DOCTOR:", x, y);
            NGraphics.DrawString(g, points, "doctor", patient.DoctorFullname, x, y);

            //draw text on middle
            if (hasNotToBeCrushedMed)
            {
                Font f = Consts.FontMediumBoldUnderline;
                Brush brush = Brushes.Black;
                NGraphics.DrawString(g, points, "pharm_label", "Do not crush these medications", x + 5, y, f, brush);

                f = Consts.FontMediumBold;
                brush = Brushes.Red;
                NGraphics.DrawString(g, points, "pharm_label", doNotCrushMedications, x + 5, y + 4, f, brush);
            }
        }
    }
}
