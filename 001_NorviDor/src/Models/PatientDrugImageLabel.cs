/*
 * Builds and draws one printed label for a patient. The top line carries the patient photo, name,
 * either facility and room or address, the print date and the foil label, and the drugs' images
 * and text go below it. Callers set CurrPatient and Foil, add prescriptions with AddPrescription,
 * and use IsLabelFull to stop once MAX_IMAGE are held. Print draws straight onto the Graphics it
 * is given at offset x, y, so positions are in that Graphics' page unit, which the local comments
 * treat as millimetres.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NorviDor.Models
{
    public class PatientDrugImageLabel
    {
        /// <summary>
        /// Fourteen drug images per label. IsLabelFull compares Prescriptions.Count against this,
        /// but AddPrescription does not check it, so the cap holds only when callers ask first.
        /// </summary>
        const int MAX_IMAGE = 14;
        public Patient CurrPatient { get; set; }
        public List<Prescription> Prescriptions { get; set; }
        public Foil Foil { get; set; }
        public PatientDrugImageLabel()
        {
            Prescriptions = new List<Prescription>();
        }
        public void AddPrescription(Prescription p)
        {
            Prescriptions.Add(p);
        }

        // the label is full once it holds the maximum number of drug images
        public bool IsLabelFull
        {
            get
            {
                if (Prescriptions.Count >= MAX_IMAGE)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Expects CurrPatient, CurrPatient.Facility and Foil to be set. Prescriptions with no
        /// DrugPhoto still get their text drawn in their column.
        /// </summary>
        public void Print(System.Drawing.Graphics g, float x, float y)
        {
            // about the units
            // 1inch = 25.4mm
            float pX = 25.4f; // patient photo width is scaled to 25.4mm
            float pY = 25.4f;


            // start by drawing patient  photo
            float photoAdjustCoeff = 1;
            if (CurrPatient.Photo != null)
            {
                byte[] img = CurrPatient.Photo;
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                ms.Write(img, 0, CurrPatient.Photo.Length);
                ms.Position = 0;
                var i = System.Drawing.Image.FromStream(ms);
                // This factor makes the drawn width exactly pX. A 300 by 400 photo gives 300/25.4
                // ≈ 11.81, so it is drawn 25.4 wide and about 33.9 high, keeping its aspect ratio.
                photoAdjustCoeff = i.Width / pX;
                // draw the photo
                g.DrawImage(i, x, y, i.Width / photoAdjustCoeff, i.Height / photoAdjustCoeff);
            }

            
            // From here pY is reused as the target height for drug photos, no longer the patient
            // photo width.
            pY = (float)15; //15MM
            //drug
            float dY = 10; // start x 10mm
            float lY = 15; // drug label Y 15 mm from top
            float lX = 20; // drug label X is 20mm from left, each drug will step 20mm
            // drugCountForNewLine counts the drugs drawn plus one and drives the row break.
            // drugCountForCurrentLine is the column within the current row and multiplies lX.
            int drugCountForNewLine = 1;
            int drugCountForCurrentLine = 1;
            Font drugNameFont = new Font("Arial", 5, FontStyle.Regular);

            Font dateFont = new Font("Arial", 7, FontStyle.Bold);
            Font addressFont = new Font("Arial", 10, FontStyle.Regular);
            Font addressTitleFont = new Font("Arial", 10, FontStyle.Bold);
            
            //printdate
            g.DrawString("Print date: " + DateTime.Now.ToString("dd/MM/yy"), dateFont, Brushes.Black,
                        x, y+25);

            // drugLabel
            g.DrawString("Patient:", addressFont, Brushes.Black,
                      x + dY + lX, y);
            // The name is drawn 12 units right of the "Patient:" caption, at the same height.
            g.DrawString(CurrPatient.Fullname, addressTitleFont, Brushes.Black,
                      x + dY + lX + 12, y);
            
            // Nursing home packing shows facility and room. Otherwise the full address takes that
            // place.
            if (CurrPatient.Facility.IsNursingHomePacking)
            {
                g.DrawString("Facility: " + CurrPatient.Facility.Name, dateFont, Brushes.Black,
                      x + dY + lX + 50, y);
                g.DrawString("Room: " + CurrPatient.Room, dateFont, Brushes.Black,
                      x + dY + lX + 100, y);
            }
            else
            {
                g.DrawString("Address: " + CurrPatient.FullAddress, dateFont, Brushes.Black,
                      x + dY + lX+50, y);
            }


            // Drawn 3 units below the top line, at the same x as the room text.
            g.DrawString("("+Foil.Label+")", dateFont, Brushes.Black,
                      x + dY+lX+100, y+3);

            foreach (var p in Prescriptions)
             {
                 if (p.DrugPhoto != null)
                 {
                     // need to adjust the photo
                     photoAdjustCoeff = p.DrugPhoto.Height / pY;
                     // draw the photo
                     g.DrawImage(p.DrugPhoto,
                         x + dY + drugCountForCurrentLine * lX,
                         y + lY,
                         p.DrugPhoto.Width / photoAdjustCoeff,
                         p.DrugPhoto.Height / photoAdjustCoeff);

                 }

                 // The four text lines sit 2 units apart above the photo, since lY is 15: name at
                 // y+5, alt name at y+7, directions at y+9 and appearance at y+11.
                 g.DrawString(Utils.ToZ(p.DrugName,18), drugNameFont, Brushes.Black,
                     x + dY + drugCountForCurrentLine * lX,
                     y + lY - 10);
                 g.DrawString(Utils.ToZ(p.AltName,18), drugNameFont, Brushes.Black,
                        x + dY + drugCountForCurrentLine * lX,
                        y + lY - 8);

                 g.DrawString(Utils.ToZ(p.Dir,18), drugNameFont, Brushes.Black,
                        x + dY + drugCountForCurrentLine * lX,
                        y + lY - 6);

                 g.DrawString(p.Appearance1, drugNameFont, Brushes.Black,
                        x + dY + drugCountForCurrentLine * lX,
                        y + lY - 4);

                 //do not crush flag
                 if (p.doNotCrush)
                 {
                     // Drawn in red at y+30, just under a drug photo that is 15 high.
                     g.DrawString("Do not crush", dateFont, Brushes.Red,
                         x + dY + drugCountForCurrentLine * lX,
                         y + lY + 15);
                 }

                 drugCountForNewLine++;
                 drugCountForCurrentLine++;
                 // The counter equals 7 only once, after the sixth drug. So the first row holds
                 // six drugs in columns x+30 to x+130, and every later drug goes to a second row
                 // 30 lower. With dY at -20, that row starts at x+0 and steps by 20, so drugs 7 to
                 // 14 land at x+0 to x+140.
                 if (drugCountForNewLine == 7)
                 {
                     drugCountForCurrentLine = 1;
                     // y move down another line (30 mm)
                     y = y + 30;
                     dY = -20;
                 }
             }

        }
    }
}
