/*
 * Models one printed foil page for a single patient: four FoilColumn blocks with the dose-time
 * contents, a FoilMed with the medication list, and pack numbering and dates set by the caller.
 * Print draws the patient, room or address, dates, doctor, chemist and comment labels. It then
 * hands off to FoilMed.Print and to each used column, and records one more printed unit on the
 * matching ItemMaster row in the database. CompareTo orders pages by room when asked, patient
 * name, pack start date, SortOrder and drug names. PackTotal has to be above zero, through
 * ComputePackSequence or its setter, before Print will show the pack number line.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using NorviDor.Printer;
using MelriMex;
using Common;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using System;
using System.Text;
namespace NorviDor.Printer
{
    class FoilPage : IComparable
    {
        /// <summary>
        /// Created in the constructor; FoilMed.Print receives this page back to check which
        /// prescriptions sit in its blisters.
        /// </summary>
        public FoilMed med;
        private Patient patient;
        private bool sortByRoom = false;
        /// <summary>
        /// When false, Print returns at once and draws nothing.
        /// </summary>
        private bool printInFoil = true;
        private Foil foil;
        /// <summary>
        /// Both stay 0 until ComputePackSequence or the setters run, and a total of 0 suppresses
        /// the pack line.
        /// </summary>
        private int packSequence = 0;
        private int packTotal = 0;

        /// <summary>
        /// Used as the product-code prefix and in the cold-seal test; must be non-null by the time
        /// Print runs, since reversePage calls StartsWith on it.
        /// </summary>
        private string facilityFrequency;
        private int weekNum = 0;
        public DateTime PackStartDate;
        public DateTime PackExpiryDate;

        public bool SortByRoom
        {
            get { return sortByRoom; }
            set { sortByRoom = value; }
        }
        public bool PrintInFoil
        {
            get { return printInFoil; }
            set { printInFoil = value; }
        }
        public int PackSequence
        {
            get { return packSequence; }
            set { packSequence = value; }
        }
        public int PackTotal
        {
            get { return packTotal; }
            set { packTotal = value; }
        }
        public int WeekNumber
        {
            get { return weekNum; }
            set { weekNum = value; }
        }

        /// <summary>
        /// Four dose-time columns, all created by the constructor, so Print, foilDoseTime,
        /// SortOrder and FoilMed.isInBlisters walk them without null checks.
        /// </summary>
        public FoilColumn[] columns = new FoilColumn[4];
        public FoilPage(Foil _foil, string factFreq, bool _sortByRoom)
        {
            printInFoil = true;
            patient = _foil.Patient;
            foil = _foil;
            sortByRoom = _sortByRoom;
            facilityFrequency = factFreq;
            med = new FoilMed(foil);
            for (int i = 0; i < columns.Length; i++)
                columns[i] = new FoilColumn(patient.Facility);
        }

        public Patient Patient
        {
            get { return patient; }
        }
        /// <summary>
        /// True as soon as any prescription on the page is flagged Sinemet, short course, warfarin,
        /// S8 or cytotoxic; SortOrder then returns -1 so such pages sort ahead.
        /// </summary>
        public bool hasSinemetOrShourtcourseOrWarfarinOrS8Cytotoxic
        {
            get 
            {
                bool hasspecialdrug = false;
                foreach (Prescription p in med.Prescriptions)
                {
                    if (p.Sinemet || p.Shortcourse || p.Warfarin || p.IsS8Drug || p.IsCytotoxic)
                    {
                        hasspecialdrug = true;
                        break;
                    }
                }
                return hasspecialdrug;
            }
        }
        /// <summary>
        /// True only for frequencies starting with Consts.PPAK while the UseColdSeal setting is on;
        /// Print then translates and rotates the whole page.
        /// </summary>
        private bool reversePage
        {
            get {
                return facilityFrequency.StartsWith(Consts.PPAK) && NorviDor.Properties.Settings.Default.UseColdSeal;
            }
        }
        public void Print(Graphics g, List<PointObj> points, DateTime printDate, bool isPRN, int drugNameLength)
        {
            // Shapes are only read when drawLine is true, so passing null here is harmless and the
            // heat-seal line is never drawn.
            Print(g, points, null, false, printDate, isPRN, drugNameLength);
        }
        public void Print(Graphics g, List<PointObj> points, List<ShapeObj> shapes, bool drawLine, DateTime printDate, bool isPRN, int drugNameLength)
        {
            if (!this.printInFoil)
                return;
            // Saving before the transform and restoring at the end keeps the rotation from
            // carrying over to whatever is drawn next on the same Graphics.
            GraphicsState gs = g.Save();
            if (reversePage)
            {
                // The reverse point's Posx and Posy give the translation, and its Length is used
                // as the rotation angle in degrees.
                PointObj po = NGraphics.GetPoint("reverse", points);
                g.TranslateTransform(po.Posx, po.Posy, MatrixOrder.Prepend);
                g.RotateTransform(po.Length);
            }
            NGraphics.DrawString(g, points, "label_patient", "Patient");
            NGraphics.DrawString(g, points, "patient_name", patient.Fullname);

            //adding more asked features to front label
            if (!fmPPP.userSettings.IsToPrintUnpackedItemInFrontLabel)
            {
                // Foil label and pack number go on extra lines under the patient name, and only
                // when unpacked items are not printed on the front label; the pack line also needs
                // PackTotal above 0.
                if (fmPPP.userSettings.IsToPrintFoilLabel)
                    NGraphics.DrawStringY(g, points, "patient_name", string.Format("Foil - {0}", foil.Label), 0, 0, 4);
                if (fmPPP.userSettings.IsToPrintPackNumber && packTotal > 0)
                    NGraphics.DrawStringY(g, points, "patient_name", string.Format("Pack {0} of {1}", PackSequence, PackTotal), 0, 0, 7);
            }
            
            // Community patients show their address and get no room or pack expiry date lines.
            if (foil.Patient.Facility.ForCommunity == Consts.FOR_COMMUNITY_PATIENT)
            {
                NGraphics.DrawString(g, points, "room", string.Format("Address: {0}", patient.FullAddress));
            }
            else
            {
                NGraphics.DrawString(g, points, "room", string.Format("Room: {0}", patient.Room));
                NGraphics.DrawString(g, points, "print_date", string.Format("Pack Exp Date: {0}", PackExpiryDate.ToString("dd/MM/yy")));             
            }
            // Dates in year 1900 or earlier, such as default(DateTime), count as unset and skip
            // both the printed-on and pack-start lines.
            if (printDate.Year > 1900)
            {
                NGraphics.DrawStringY(g, points, "print_date", string.Format("Printed on: {0}", printDate.ToString("dd/MM/yy")), 0, 0, 4);
                // Every point in the shared list is switched to red and SB size for the pack start
                // line. The second loop then sets both fields to empty strings, rather than
                // restoring earlier values, so the labels drawn after this block are not red.
                foreach (PointObj p in points)
                {
                    p.Colour = "red";
                    p.FontSize = "SB";
                }
                NGraphics.DrawStringY(g, points, "print_date", string.Format("Pack Start on: {0}", PackStartDate.ToString("dd/MM/yy")), 0, 0, 7);
                foreach (PointObj p in points)
                {
                    p.Colour = "";
                    p.FontSize = "";
                }
            }
            if (patient.Doctor != null)
                NGraphics.DrawString(g, points, "label_doctor", string.Format("Doctor: {0}", patient.Doctor.Fullname));
            // A null or blank patient chemist falls back to the pharmacy name from user settings.
            string chemistName = patient.Chemist ?? "";
            if (chemistName.Trim().Length == 0)
                chemistName = fmPPP.userSettings.PharmacyName;
                
            NGraphics.DrawString(g, points, "chemist", string.Format("Chemist: {0}", chemistName));
            if (foil.Patient.Facility.ForCommunity == Consts.FOR_NURSING_HOME)
                NGraphics.DrawString(g, points, "facility", string.Format("Facility: {0}", patient.Facility.Name));
            // The start day shows only when the facility's HideStartDay is 0 and the page is not
            // PRN.
            if (patient.Facility.HideStartDay == 0)
            {
                if (!isPRN)
                {
                    NGraphics.DrawString(g, points, "facility_startday", string.Format("Start On {0}", patient.Facility.zStartDay));
                }
            }
            NGraphics.DrawString(g, points, "foil_comment", string.Format("Comment: {0}", foil.Comment));
            // Drawn inside the saved state, so medication rows are rotated along with the labels
            // on reversed pages.
            med.Print(g, points, isPRN, patient, this);
            string prodCode;
            ItemMaster itm;
            // Each non-PRN print adds one to QtyPrinted on the first ItemMaster whose ProdCode is
            // the frequency plus the dose-time code, and saves it at once. Reprinting a page
            // counts again, and when no item matches nothing is recorded.
            if (!isPRN)
            {
                prodCode = facilityFrequency + foilDoseTime();
                itm = ActiveRecordBase<ItemMaster>.FindFirst(Restrictions.Eq("ProdCode", prodCode));
                if (itm != null)
                {
                    itm.QtyPrinted = itm.QtyPrinted + 1;
                    itm.Update();
                }
            }
            // Only columns whose header is not empty are drawn; AddRxToColumn is what sets a
            // header.
            foreach (FoilColumn fc in columns)
            {
                if (fc.Header != "")
                    fc.Print(g, points, facilityFrequency, drugNameLength, isPRN, patient, PackStartDate);
            }
            if (drawLine)
                NGraphics.DrawLine(g, shapes, "heatseal_bottom_line");

            g.Restore(gs);
        }

        /// <summary>
        /// Builds a dose-time code from the non-empty columns, appending each of the breakfast,
        /// lunch, dinner and bedtime constants at most once, even when two columns share an
        /// NDoseTime. If the built text is longer than one character an empty string is returned,
        /// and the product code becomes the frequency alone.
        /// </summary>
        private string foilDoseTime()
        {
            StringBuilder time = new StringBuilder();
            foreach (FoilColumn fc in columns)
            {
                if(!fc.isEmptyColumn )
                {
                    string t = time.ToString();
                    if(fc.NDoseTime == 0 && t.IndexOf(Consts.BREAKFAST) == -1)
                        time.Append(Consts.BREAKFAST);
                    else if(fc.NDoseTime == 1 && t.IndexOf(Consts.LUNCH) == -1 )
                        time.Append(Consts.LUNCH);
                    else if(fc.NDoseTime == 2 && t.IndexOf(Consts.DINNER) == -1 )
                        time.Append(Consts.DINNER);
                    else if(fc.NDoseTime == 3 && t.IndexOf(Consts.BEDTIME) == -1 )
                        time.Append(Consts.BEDTIME);
                }
            }
            if (time.Length > 1)
                return "";
            else
                return time.ToString();
        }

        /// <summary>
        /// Prescriptions with the same drug code, name and direction as one already held are
        /// dropped without notice.
        /// </summary>
        public void AddPrescription(Prescription p)
        {
            if (!med.IsExists(p))
            {
                med.AddPrescription(p);
            }
        }

        public int Count
        {
            get
            {
                return med.Count;
            }
        }

        internal void AddRxToColumn(int n, Prescription p, string colheader, int nDoseTime, DateTime adminStartDate)
        {
            // n must be 0 to 3. PRN prescriptions force the header to PRN whatever colheader says,
            // and the admin start date is cut to the start of its day before AddRx.
            columns[n].Position = n;
            if (p.PackType == Consts.PRN)
                columns[n].Header = "PRN";
            else
                columns[n].Header = colheader;
            columns[n].AddRx(p, nDoseTime, Utils.ToStartOfDay(adminStartDate));
            columns[n].NDoseTime = nDoseTime;
        }

        /// <summary>
        /// This is the sort logic 
        /// the sort order is different than what you see in the logic
        /// the foilpage is sorted by room and name 
        /// but there is a sort order that is for printing col 1,2,3,4 not 1,3,2,4
        /// </summary>
        public int SortOrder
        {
            get
            {
                int n = 0;
                // Pages with special drugs return -1 before the columns are looked at.
                if (this.hasSinemetOrShourtcourseOrWarfarinOrS8Cytotoxic)
                    return -1;
                // Otherwise the largest NDoseTime among columns with a header: used columns with
                // dose times 0 and 2 give 2, and with no used column the result stays 0.
                for (int i = 0; i < 4; i++)
                {
                    if (columns[i].Header != "" && columns[i].NDoseTime > n)
                        n = columns[i].NDoseTime;
                }

                return n;
            }
        }

        /// <summary>
        /// This is under ICompareable Interface.
        /// Pages are sorted by room (when asked), patient name and pack start date,
        /// then by SortOrder and drug names.
        /// NOTE THE SORT ORDER IN THE FOIl PACK IS HARDCODED
        /// you have to modified here if you want to change foil intenal order
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = 0;
            // The cast throws InvalidCastException when obj is not a FoilPage.
            FoilPage f = (FoilPage)obj;
            
            if (sortByRoom)
            {
                // Rooms are compared by the values Utils.ToN returns for each, then by
                // last-name-first full name, then by pack start date.
                if (Utils.ToN(this.foil.Patient.Room) > Utils.ToN(f.foil.Patient.Room))
                    result = 1;
                else if (Utils.ToN(this.foil.Patient.Room) == Utils.ToN(f.foil.Patient.Room))
                    result = 0;
                else
                    result = -1;
                if (result == 0)
                    result = foil.Patient.LastNameFirstName.CompareTo(f.foil.Patient.LastNameFirstName);
                if (result == 0)
                {
                    if (PackStartDate > f.PackStartDate)
                        result = 1;
                    else if (PackStartDate < f.PackStartDate)
                        result = -1;
                }
            }
            else
            {
                // Without room sorting, order starts at the patient's last-name-first name, then
                // pack start date.
                result = foil.Patient.LastNameFirstName.CompareTo(f.foil.Patient.LastNameFirstName);
                if (result == 0)
                {
                    if (PackStartDate > f.PackStartDate)
                        result = 1;
                    else if (PackStartDate < f.PackStartDate)
                        result = -1;
                }
            }
            // now for the inner logic how are it sorted,
            // in the case of col1 = morning,  col2 = lunch, col3 = evening ,and col4 = bedtime

            if (result == 0)
            {
                // Ties fall to SortOrder ascending, so a special-drug page (-1) comes before one
                // whose latest dose time is 2. Equal SortOrder falls to the concatenated drug
                // names, compared with the culture-sensitive string.CompareTo.
                if (f.SortOrder > this.SortOrder)
                    result = -1;
                else if (f.SortOrder == this.SortOrder)
                {
                    result = med.DrugNames.CompareTo(f.med.DrugNames);
                }
                else
                    result = 1;
            }
            return result;
        }

        /// <summary>
        /// Counts pages in the list with the given week number and this patient's Id, including
        /// this page if it is listed, and stores that count as PackTotal with seq as PackSequence.
        /// Example: three week-2 pages for one patient with seq 1 give Pack 1 of 3. The weekNum
        /// argument hides the field, and the page's own WeekNumber is neither read nor changed
        /// here.
        /// </summary>
        internal void ComputePackSequence(int weekNum, int seq, List<FoilPage> pages)
        {
            int n = 0;
            foreach (FoilPage f in pages)
            {
                if (weekNum == f.WeekNumber && patient.Id == f.Patient.Id)
                    n++;
            }

            this.PackTotal = n;
            this.PackSequence = seq;
        }
    }
}
