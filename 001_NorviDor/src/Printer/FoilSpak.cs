/*
 * Renders one blister-pack foil onto a Graphics surface in millimetres. The constructor gathers
 * the foil row, its patient row, its medication rows and the week-label table from the dataset.
 * Print sets the page unit and a placement transform on the shared Graphics. It then calls the
 * private routines in a fixed order: vertical day labels, patient banner, optional drug photos,
 * foil headings, the medication profile table and finally the bubble grid. The routines share the
 * font field, which each one assigns before drawing. Any exception that escapes a routine is shown
 * in a message box, and the routines after it are skipped.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorviDor.Printer
{
    public class FoilSpak
    {
        /// <summary>
        /// Vertical step in millimetres between stacked text lines; the layout routines multiply it
        /// by a line index, e.g. 3 * 4 = 12 mm below a block's top.
        /// </summary>
        const float LINE_HEIGHT = 4F;

        readonly Brush brush = Brushes.Black;
        /// <summary>
        /// Shared, mutable current font: each drawing routine assigns it before use, so its value
        /// left by one routine (FontFineBold after printBubbles) must not be relied on by the next.
        /// </summary>
        Font font = Consts.FontSmall;

        readonly int patId;
        readonly int foilId;
        readonly DataTable tbWeekLabel;
        readonly DataRow foil;
        readonly DataRow patient;
        /// <summary>
        /// Medication rows whose PatId and FoilId both match the foil, kept in MedProfile table
        /// order; this order sets both the profile row order and the left-to-right order of drug
        /// photos.
        /// </summary>
        readonly System.Collections.Generic.List<DataRow> meds;
        readonly Graphics g;

        readonly bool isPRN;
        readonly DateTime printDate;
        readonly DateTime packExpiryDate;
        readonly DateTime packStartDate;
        readonly bool printDrugPhoto;
        /// <summary>
        /// When true the foil is drawn upright at the given offsets; when false Print turns it 180
        /// degrees.
        /// </summary>
        readonly bool viewUprightPrintOff;

        public FoilSpak(dsMedProfile ds, DataRow foil, Graphics g, bool isPRN, DateTime printDate, bool printDrugPhoto, bool viewUprightPrintOff)
        {
            this.foil = foil;
            this.g = g;
            this.isPRN = isPRN;
            this.printDate = printDate;
            this.printDrugPhoto = printDrugPhoto;
            this.viewUprightPrintOff = viewUprightPrintOff;

            patId = Utils.ToI(foil, "PatId");

            packStartDate = Utils.ToDT(foil, "PackStartDate");
            packExpiryDate = Utils.ToDT(foil, "PackExpiryDate");

            // Takes the first Patient row with a matching PatId; if none matches, patient is left
            // null.
            foreach (DataRow row in ds.Tables["Patient"].Rows)
            {
                var rpatId = Utils.ToI(row, "PatId");
                if (rpatId == patId)
                {
                    patient = row;
                    break;
                }
            }

            meds = new System.Collections.Generic.List<DataRow>();
            foilId = Utils.ToI(foil, "FoilId");
            // Scans every MedProfile row and keeps a row only when both PatId and FoilId match, so
            // the same patient's medicines on other foils are excluded.
            foreach (DataRow row in ds.Tables["MedProfile"].Rows)
            {
                var rpatId = Utils.ToI(row, "PatId");
                var rfoilId = Utils.ToI(row, "FoilId");
                if ((rpatId == patId) && (rfoilId == foilId))
                {
                    meds.Add(row);
                }
            }

            tbWeekLabel = ds.Tables["SpakWeekLabel"];
        }

        public void Print(float foilTop, float foilLeft, string bubbleFont, SpakConfig spconfig)
        {
            // Because of this setting, every coordinate and size in the routines below is in
            // millimetres.
            g.PageUnit = GraphicsUnit.Millimeter;

            if (viewUprightPrintOff)
            {
                // With Prepend, the offset is applied to the drawing coordinates first, and any
                // transform already on g is applied after it.
                g.TranslateTransform(foilLeft, foilTop, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }
            else
            {
                // The translate and the 180-degree rotation together map a point (x, y) to (205 +
                // foilLeft - x, 310 + foilTop - y), so the foil appears upside down inside a 205
                // by 310 mm area; e.g. with zero offsets the profile name at (21, 42) lands at
                // (184, 268). Neither transform is undone when Print returns.
                g.TranslateTransform(205F + foilLeft, 310F + foilTop, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                g.RotateTransform(180);
            }

            // A failure in any step shows its message in a dialog and skips the remaining steps;
            // printPatientBanner catches its own errors, so a banner failure does not stop the
            // rest.
            try
            {
                printLeftSideVerticalLabels();
                printPatientBanner();

                if (printDrugPhoto)
                {
                    printDrugPhotos();
                }

                printFoilHeadings();
                printProfile();
                printBubbles(bubbleFont, spconfig);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void printBubbles(string bubbleFont, SpakConfig spconfig)
        {
            // SPAN is the number of dose times per day, giving a 7 x 4 grid of cells read from
            // foil columns Bubble11 to Bubble74.
            const int SPAN = 4;
            int BUBBLE_GAP = spconfig.BubbleGap;
            float BUBBLE_LEFT = spconfig.BubbleLeft;
            float BUBBLE_TOP = spconfig.BubbleTop;
            float BUBBLE_WIDTH = spconfig.BubbleWidth;
            float BUBBLE_HEIGHT = spconfig.BubbleHeight;

            var patientFullName = Utils.ToZ(patient, "Fullname");

            var weekOfYear = Utils.ToI(foil, "currWeek");
            // If no label row matches currWeek in the loop below, rwLabel stays this detached row,
            // which is never added to the table and holds only column defaults for the day labels.
            var rwLabel = tbWeekLabel.NewRow();

            //Find label row that has same value as foil row
            foreach (DataRow row in tbWeekLabel.Rows)
            {
                if (Utils.ToI(row, "currWeek") == weekOfYear)
                {
                    rwLabel = row;
                    break;
                }
            }

            for (int day = 1; day <= 7; day++)
            {
                var dayLabel = $"day{day}";

                for (int time = 1; time <= SPAN; time++)
                {
                    // The bubble font is re-selected on every cell because the name step switches
                    // the shared font to bold; "small" and "super fine" pick their fonts, and any
                    // other value, including null, falls back to FontFine.
                    if (bubbleFont == "small")
                    {
                        font = Consts.FontSmall;
                    }
                    else if (bubbleFont == "super fine")
                    {
                        font = Consts.FontSuperFine;
                    }
                    else
                    {
                        font = Consts.FontFine;
                    }

                    var dataCol = $"Bubble{day}{time}";
                    // Cells step leftwards as time grows and upwards as day grows: with BubbleLeft
                    // 150, BubbleWidth 11, BubbleTop 250 and BubbleGap 29, day 2 time 3 is drawn
                    // at x = 150 - 2 * 11 = 128, y = 250 - 29 = 221.
                    g.DrawString(Utils.ToZ(foil, dataCol), font, brush, new RectangleF(BUBBLE_LEFT - (time - 1) * BUBBLE_WIDTH, BUBBLE_TOP - (day - 1) * BUBBLE_GAP, BUBBLE_WIDTH, BUBBLE_HEIGHT));

                    dataCol = $"Heading{time}";
                    // The heading sits in the 3 mm strip above the cell, shifted right by half a
                    // cell (133.5 in the example above). It shares that strip with the day label,
                    // which is drawn next at the cell's own left edge.
                    g.DrawString(Utils.ToZ(foil, dataCol), font, brush, new RectangleF(BUBBLE_LEFT - (time - 1) * BUBBLE_WIDTH + BUBBLE_WIDTH / 2, BUBBLE_TOP - (day - 1) * BUBBLE_GAP - 3, BUBBLE_WIDTH, 3));

                    g.DrawString(Utils.ToZ(rwLabel, dayLabel), font, brush, new RectangleF(BUBBLE_LEFT - (time - 1) * BUBBLE_WIDTH, BUBBLE_TOP - (day - 1) * BUBBLE_GAP - 3, BUBBLE_WIDTH, 3));

                    font = Consts.FontFineBold;
                    // The patient's name is repeated above each of the 28 cells, 6 mm above the
                    // cell top (215 in the example).
                    g.DrawString(patientFullName, font, brush, new RectangleF(BUBBLE_LEFT - (time - 1) * BUBBLE_WIDTH, BUBBLE_TOP - (day - 1) * BUBBLE_GAP - 6, BUBBLE_WIDTH, 3));
                }
            }
        }

        private void printProfile()
        {
            // The profile block starts 21 mm from the left and 42 mm from the top; the name,
            // packer and phone lines occupy y = 42, 46 and 50.
            font = Consts.FontMediumBold;
            float ml = 21;
            float mt = 42;

            g.DrawString(Utils.ToZ(patient, "Fullname"), font, brush, new RectangleF(ml, mt, 90, LINE_HEIGHT));

            font = Consts.FontSmall;
            g.DrawString(string.Format("Packed by: {0}", Utils.ToZ(patient, "PharmName")), font, brush, new RectangleF(ml, mt + LINE_HEIGHT, 110, LINE_HEIGHT));
            g.DrawString(string.Format("Phone: {0}", Utils.ToZ(patient, "PharmPhone")), font, brush, new RectangleF(ml, mt + 2 * LINE_HEIGHT, 110, LINE_HEIGHT));


            // Far alignment right-justifies the date lines inside a 60 mm box starting at x = 125,
            // so they end at 185 mm whatever their length.
            StringFormat strFmt = new StringFormat();
            strFmt.Alignment = StringAlignment.Far;

            ml = 125;
            mt = 42;

            g.DrawString($"Print Date: {printDate.ToString("dd/MM/yy")}", font, brush, new RectangleF(ml, mt, 60, LINE_HEIGHT), strFmt);
            g.DrawString($"Pack Start Date: {packStartDate.ToString("dd/MM/yy")}", font, brush, new RectangleF(ml, mt + LINE_HEIGHT, 60, LINE_HEIGHT), strFmt);
            g.DrawString($"Expiry Date: {packExpiryDate.ToString("dd/MM/yy")}", font, brush, new RectangleF(ml, mt + 2 * LINE_HEIGHT, 60, LINE_HEIGHT), strFmt);

            ml = 80;
            g.DrawString("Direction", font, brush, ml, mt + 3 * LINE_HEIGHT);

            ml = 112;
            float off = 11; //11mm bubble width
            // Headings start at 112 while the per-medicine timeslot values below start at 115, so
            // each value sits 3 mm right of its heading within the same 11 mm column.
            g.DrawString(Utils.ToZ(foil, "Heading1"), font, brush, ml, mt + 3 * LINE_HEIGHT);
            g.DrawString(Utils.ToZ(foil, "Heading2"), font, brush, ml + off, mt + 3 * LINE_HEIGHT);
            g.DrawString(Utils.ToZ(foil, "Heading3"), font, brush, ml + off * 2, mt + 3 * LINE_HEIGHT);
            g.DrawString(Utils.ToZ(foil, "Heading4"), font, brush, ml + off * 3, mt + 3 * LINE_HEIGHT);
            g.DrawString("Color/Shape/Marking", font, brush, ml + off * 4, mt + 3 * LINE_HEIGHT);

            // Medicine rows begin one line below the heading line, at 42 + 16 = 58 mm, then step 4
            // mm per medicine with no limit on the row count.
            mt += 4 * LINE_HEIGHT;
            int cnt = 0;

            foreach (DataRow row in meds)
            {
                ml = 21;

                g.DrawString(Utils.ToZ(row, "DrugName"), font, brush, new RectangleF(ml, mt + LINE_HEIGHT * cnt, 60, LINE_HEIGHT));

                ml = 80;

                g.DrawString(Utils.ToZ(row, "Direction"), font, brush, new RectangleF(ml, mt + LINE_HEIGHT * cnt, 36, LINE_HEIGHT));

                ml = 115;

                g.DrawString(Utils.ToZ(row, "Timeslot1"), font, brush, ml, mt + LINE_HEIGHT * cnt);
                g.DrawString(Utils.ToZ(row, "Timeslot2"), font, brush, ml + off, mt + LINE_HEIGHT * cnt);
                g.DrawString(Utils.ToZ(row, "Timeslot3"), font, brush, ml + off * 2, mt + LINE_HEIGHT * cnt);
                g.DrawString(Utils.ToZ(row, "Timeslot4"), font, brush, ml + off * 3, mt + LINE_HEIGHT * cnt);

                var colour = Utils.ToZ(row, "Colour").Trim();
                var shape = Utils.ToZ(row, "Shape").Trim();
                var marking = Utils.ToZ(row, "Marking");
                // Colour and shape are trimmed but the marking is not, and after joining only the
                // outer ends are trimmed; e.g. colour "White", an empty shape and marking "A1"
                // give "White  A1" with two spaces.
                var desc = $"{colour} {shape} {marking}".Trim();

                g.DrawString(desc, font, brush, new RectangleF(ml + off * 4, mt + LINE_HEIGHT * cnt, 30, LINE_HEIGHT));

                cnt++;
            }
        }

        private void printFoilHeadings()
        {
            font = Consts.FontMediumBold;

            float ml0 = 25;
            float mt0 = 36;

            for (int cnt = 1; cnt <= 4; cnt++)
            {
                var dataCol = $"Heading{cnt}";
                // The four headings are spaced 42 mm apart in 37 mm boxes: x = 25, 67, 109 and
                // 151, all at y = 36.
                g.DrawString(Utils.ToZ(foil, dataCol), font, brush, new RectangleF(ml0 + (cnt - 1) * 42, mt0, 37, LINE_HEIGHT));
            }

            ml0 = 21;
            mt0 = 32;

            g.DrawString(Utils.ToZ(foil, "FoilName"), font, brush, new RectangleF(ml0, mt0, 37, LINE_HEIGHT));

            font = Consts.FontMedium;
            // The pack label goes 5 mm above the foil name, at y = 27.
            g.DrawString(Utils.ToZ(foil, "PackLabel"), font, brush, new RectangleF(ml0, mt0 - 5, 37, LINE_HEIGHT));
        }

        private void printDrugPhotos()
        {
            float ml1 = 45;  //Drug photo left border
            float mt1 = 23; //Drug photo top border
            float recWidth1 = 1;
            float imgSize1 = 14; //Drug photo width
            float inc1 = 14;

            int imgCnt = 1;
            byte[] imgByte;
            System.IO.MemoryStream ms;

            foreach (DataRow row in meds)
            {
                // Only rows flagged hasPhoto are drawn, and imgCnt advances only for drawn photos,
                // so photos pack left without gaps from x = 45 mm, 14 mm apart.
                if (Utils.ToBool(row["hasPhoto"]))
                {
                    imgByte = (byte[])row["DrugPhoto"];
                    ms = new System.IO.MemoryStream();
                    ms.Write(imgByte, 0, imgByte.Length);
                    var img = Image.FromStream(ms);

                    // recWidth1 is the number of source pixels per millimetre of output height,
                    // which scales every photo to 14 mm tall with its aspect ratio kept; e.g. a
                    // 280 x 210 image gives 15 and is drawn about 18.7 x 14 mm.
                    recWidth1 = img.Height / imgSize1;

                    g.DrawImage(img, ml1 + (imgCnt - 1) * inc1, mt1, img.Width / recWidth1, img.Height / recWidth1);

                    imgCnt++;
                }
            }
        }

        private void printPatientBanner()
        {
            // Its own catch means an error here only skips the rest of the banner, and Print then
            // continues with the next section.
            try
            {
                float ml1 = 21;
                float mt1 = 7;
                float imgSize1 = 25.4F;
                float recWidth1 = 1;

                byte[] imgByte;
                System.IO.MemoryStream ms;

                // A null PatientPhoto skips only the photo; the banner text below is still drawn.
                if (!patient.IsNull("PatientPhoto"))
                {
                    imgByte = (byte[])patient["PatientPhoto"];
                    ms = new System.IO.MemoryStream();
                    ms.Write(imgByte, 0, imgByte.Length);
                    var img = Image.FromStream(ms);

                    // Scales the patient photo to 25.4 mm high with its aspect ratio kept; e.g. a
                    // 300 x 400 image gives about 15.75 pixels per mm and is drawn about 19.05 x
                    // 25.4 mm.
                    recWidth1 = img.Height / imgSize1;

                    g.DrawImage(img, ml1, mt1, img.Width / recWidth1, img.Height / recWidth1);
                }

                Font font = Consts.FontSmall;
                font = Consts.FontMediumBold;

                // Name and address go at y = 15 and 19, which is two and three lines below the
                // banner top of 7.
                ml1 = 49;
                mt1 = 7;

                g.DrawString(Utils.ToZ(patient, "Fullname"), font, brush, new RectangleF(ml1, mt1 + 2 * LINE_HEIGHT, 90, LINE_HEIGHT));

                font = Consts.FontSmall;
                g.DrawString($"Address: {Utils.ToZ(patient, "Address")}", font, brush, new RectangleF(ml1, mt1 + 3 * LINE_HEIGHT, 110, LINE_HEIGHT));

                StringFormat strFmt = new StringFormat();
                strFmt.Alignment = StringAlignment.Far;

                ml1 = 125;
                mt1 = 12;

                // The right column is anchored at x = 125, y = 12. The warning and the start and
                // expiry dates are right-aligned in 60 mm boxes. The print date and SIGN are
                // left-aligned, and the print date starts 20 mm further left on the warning's
                // line.
                g.DrawString("KEEP OUT OF REACH OF CHILDREN", font, brush, new RectangleF(ml1, mt1, 60, LINE_HEIGHT), strFmt);
                g.DrawString($"Print Date: {printDate.ToString("dd/MM/yy")}", font, brush, new RectangleF(ml1 - 20, mt1, 60, LINE_HEIGHT));
                g.DrawString("SIGN", font, brush, new RectangleF(ml1, mt1 + LINE_HEIGHT, 90, LINE_HEIGHT));

                Pen pen = new Pen(Color.Black);
                pen.Width = 0.1f;

                // The signature line runs 25 mm from x = 125 at y = 20, beneath the SIGN text.
                g.DrawLine(pen, ml1, mt1 + 2 * LINE_HEIGHT, ml1 + 25, mt1 + 2 * LINE_HEIGHT);
                g.DrawString($"Pack Start Date: {packStartDate.ToString("dd/MM/yy")}", font, brush, new RectangleF(ml1, mt1 + LINE_HEIGHT, 60, LINE_HEIGHT), strFmt);
                g.DrawString($"Expiry Date: {packExpiryDate.ToString("dd/MM/yy")}", font, brush, new RectangleF(ml1, mt1 + 2 * LINE_HEIGHT, 60, LINE_HEIGHT), strFmt);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void printLeftSideVerticalLabels()
        {
            Brush brush = Brushes.Black;
            Font font = Consts.FontSmall;

            float mt = 0;

            float ml = 5;
            float mmGap = 29;
            float mmFromTop = 205;

            float rotationOff = 270;

            // Every row of the week-label table is drawn at the same positions.
            foreach (DataRow row in tbWeekLabel.Rows)
            {
                for (int day = 1; day <= 7; day++)
                {
                    // Day 1 is placed lowest at y = 205, and each later day is placed 29 mm
                    // higher, reaching y = 31 for day 7.
                    mt = mmFromTop - (day - 1) * mmGap;

                    string weekday = $"weekday{day}";

                    var rotationLabel = Utils.ToZ(row, weekday);

                    // Saving and restoring the state keeps each label's translate and rotation
                    // from carrying into the next label and into later routines. The foil
                    // transform set by Print stays in effect.
                    var gst = g.Save();

                    g.TranslateTransform(ml, mt, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                    // The 270-degree rotation makes the text run bottom to top, and the second
                    // copy at local (0, 10) lands 10 mm to the right of the first in the foil's
                    // own coordinates.
                    g.RotateTransform(rotationOff);

                    g.DrawString(rotationLabel, font, brush, 0, 0);
                    g.DrawString(rotationLabel, font, brush, 0, 10);

                    g.Restore(gst);
                }
            }
        }
    }
}
