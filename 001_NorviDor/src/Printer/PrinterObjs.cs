/*
 * Lays out and draws a foil of blisters for one patient. A FoilColumn holds seven FoilBlister
 * slots for one dose time. FoilColumn.AddRx files a prescription into the slots for the weekdays
 * it runs on, rotated so that the facility's start day lands in slot 0, and each FoilBlister
 * stamps the dose time onto the prescription. FoilColumn.Print then draws the column header and
 * its colour from the template points and calls FoilBlister.Print on every slot. That call writes
 * one dose-and-name line per foil-printed prescription and, when the setting is on, that slot's
 * date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using MelriMex;
using NorviDor.Models;

namespace NorviDor.Printer
{
    /// <summary>
    /// Boxes on the foil
    /// </summary>
    class FoilBlister
    {
      

       /// <summary>
       /// Holds the prescriptions filed into this blister, in the order AddRx received them. Print
       /// draws them in that order, one line each.
       /// </summary>
       public System.Collections.Generic.List<Prescription> rxs;

        /// <summary>
        /// Every AddRx call overwrites this, so it holds the admin start date given with the last
        /// prescription added.
        /// </summary>
        public DateTime AdminStartDate { get; set; }

        public FoilBlister()
        {
            

            rxs = new System.Collections.Generic.List<Prescription>();
        }

        /// <summary>
        /// Stores the dose time on the prescription itself before keeping it. Print later reads
        /// SpecificDoseTime to choose among Dose1z through Dose4z.
        /// </summary>
        internal void AddRx(Prescription p, int nDoseTime, DateTime adminStartDate)
        {
            AdminStartDate = adminStartDate;
            p.SpecificDoseTime = nDoseTime;
            rxs.Add(p);
        }

        /// <summary>
        /// Stays true until the first AddRx. FoilColumn.isEmptyColumn reads it for every slot.
        /// </summary>
        public bool isEmptyBlister
        {
            get { return rxs.Count == 0; }
        }

        /// <summary>
        /// Builds each line as the dose count, an x, then the drug name cut to drugNameLength.
        /// offsetx advances only for prescriptions that print, so skipped ones leave no gap. Weekly
        /// multidose facilities can choose among three alternative name forms; other facilities
        /// choose only between trade and generic names.
        /// </summary>
        internal void Print(Graphics g, List<PointObj> points, int blisterPost, int colPost, string facilityFrequency, int drugNameLength, Patient patient, DateTime packStartDate, Facility facility)
        {
            int offsetx = 0;
            string s;
            Font f = null;
            foreach (Prescription p in rxs)
            {
                if (p.PrintInFoil == true)
                {
                    // Starts from the trade name, which the settings below may replace.
                    // PrintGenericName is checked first and wins over the user settings.
                    s = Utils.ToZ(p.DrugName, drugNameLength);
                    if (patient.Facility.IsWeeklyMultiDose)
                    {
                        if (Properties.Settings.Default.PrintGenericName)
                            s = Utils.ToZ(p.zDrugName, drugNameLength);
                        else if (fmPPP.userSettings.IsToPrintGenericNameFirst)
                            s = Utils.ToZ(p.GenericBeforeTradeName, drugNameLength);
                        else if (fmPPP.userSettings.IsToPrintGenericNameStrengthFormOnly)
                            s = Utils.ToZ(p.GenericFullName, drugNameLength);
                    }
                    else
                    {
                        if (Properties.Settings.Default.PrintGenericName)
                            s = Utils.ToZ(p.zDrugName, drugNameLength);
                    }

                    // PRN items always take Dose1z. Scheduled items take the dose for their
                    // stamped time 0 to 3, and any other value leaves the name without a count
                    // prefix.
                    if (p.PackType == Consts.PRN)
                    {
                        s = string.Format("{0}x{1}", p.Dose1z, s);
                    }
                    else
                    {
                        if(p.SpecificDoseTime == 0){
                            s = string.Format("{0}x{1}", p.Dose1z, s);
                        }
                        else if (p.SpecificDoseTime == 1)
                        {
                            s = string.Format("{0}x{1}", p.Dose2z, s);
                        }
                        else if (p.SpecificDoseTime == 2)
                        {
                            s = string.Format("{0}x{1}", p.Dose3z, s);
                        }
                        else if (p.SpecificDoseTime == 3)
                        {
                            s = string.Format("{0}x{1}", p.Dose4z, s);
                        }
                    }


                    // Allow for small font if max item is over
                    f = null;
                    // The >= means a count equal to the threshold already switches to
                    // FontSize5Bold. Below the threshold, f stays null, and that null is passed on
                    // to DrawStringY.
                    if (patient.MaxItemPerBlister >= fmPPP.userSettings.UseSmallerFontIfMaxItemIsOver)
                        f = Consts.FontSize5Bold;

                        // This runs for every printed item; only the font assignment belongs to
                        // the if above. R frequencies place slot 0 at 150 and count down by 25 per
                        // slot, so slot 2 is at 100. Other frequencies put slot 2 at 50, so R
                        // foils draw the slots in reverse order.
                        if (facilityFrequency.StartsWith(Consts.RPAK))
                        {
                            NGraphics.DrawStringY(g, points, "blister_" + colPost, s, colPost, offsetx, (150 - 25 * blisterPost), f);    
                        }
                        else
                        {
                            NGraphics.DrawStringY(g, points, "blister_" + colPost, s, colPost, offsetx, (25 * blisterPost), f);
                        
                            // For printing dates
                            if (fmPPP.userSettings.ShowDatesInWeeklyPPAK)
                            {
                                // Finds the slot's template point by name. List.IndexOf relies on
                                // PointObj's Equals, and when no point has this name, no date is
                                // drawn.
                                string prefix = "blister_" + colPost;

                                PointObj prefixP = new PointObj(prefix);

                                int index = points.IndexOf(prefixP);

                                if (index >= 0)
                                {
                                    prefixP = points[index];

                                    // Template positions are in millimetres. They are converted
                                    // with XUnit.FromMillimeter, shifted 39 across and 25 per slot
                                    // down, and the date is then drawn rotated 90 degrees. The
                                    // position does not depend on offsetx.
                                    float posX = XUnit.FromMillimeter(prefixP.Posx) + 39;
                                    float posY = XUnit.FromMillimeter(prefixP.Posy) + (25 * blisterPost);

                                    // BubbleDate works out this slot's date from the facility, the
                                    // pack start date and the slot index, and it is disposed
                                    // straight after the draw.
                                    BubbleDate d = new BubbleDate(facility, packStartDate, blisterPost);
                                    NGraphics.DrawVerticalString(g, d.printDate.ToString("ddd dd MMM"), posX, posY, 90);
                                    d.Dispose();
                                    
                                }
                            }
                        }



                    offsetx++;
                }
            }
        }
    }

    /// <summary>
    /// Represents one dose-time column of a foil: seven blister slots, a header text, a template
    /// position, and the facility whose StartDay rotates the slots.
    /// </summary>
    class FoilColumn
    {
        private string header;

        private int position;

        private int nDoseTime;

        private Facility _facility;

        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        public string Header
        {
            get { return header; }
            set { header = value; }
        }

        public int NDoseTime
        {
            get { return nDoseTime; }
            set { nDoseTime = value; }
        }

        /// <summary>
        /// Is true only when all seven slots are empty, and stops checking at the first non-empty
        /// one.
        /// </summary>
        public bool isEmptyColumn
        {
            get {
                bool ret = true;
                foreach (FoilBlister fb in blisters)
                {
                    if (fb.isEmptyBlister == false)
                    {
                        ret = false;
                        break;
                    }
                }
                return ret;
                           }
        }

        //MWEEKLY/MONTHLY
        public FoilBlister[] blisters = new FoilBlister[7];

        //Assign a FoilBlister object to each item in the blisters[] array
        public FoilColumn(Facility fac)
        {
            // Fills all seven slots up front, so AddRx and Print never meet a null slot.
            _facility = fac;
            header = "";

            for (int i = 0; i < blisters.Length; i++)
            {
                blisters[i] = new FoilBlister();
            }
        }

        /// <summary>
        /// Wraps a slot index past 6 back to 0, so 7 becomes 0. It only handles one step past the
        /// end, which is all the n + 1 steps in AddRx need.
        /// </summary>
        private int nZ(int n)
        {
            if (n > 6)
                n = 0;
            return n;
        }

        /// <summary>
        /// Check that the prescription runs on the appropriate day and that the start day was before the admin 
        /// start date (ie, has expired)
        /// </summary>
        /// <param name="p"></param>
        /// <param name="nDoseTime"></param>
        /// <param name="adminStartDate"></param>
        internal void AddRx(Prescription p, int nDoseTime, DateTime adminStartDate)
        {
            // Picks Monday's slot so that the StartDay-th day of the Monday-to-Sunday run lands in
            // slot 0; n equals (8 - StartDay) % 7. For example, StartDay 3 puts Monday in 5,
            // Tuesday in 6, and Wednesday wraps to 0. A StartDay outside 1 to 7 leaves n at 0.
            int n = 0;

            if (_facility.StartDay == 1)
                n = 0;
            else if (_facility.StartDay == 2)
                n = 6;
            else if (_facility.StartDay == 3)
                n = 5;
            else if (_facility.StartDay == 4)
                n = 4;
            else if (_facility.StartDay == 5)
                n = 3;
            else if (_facility.StartDay == 6)
                n = 2;
            else if (_facility.StartDay == 7)
                n = 1;

            // A day is filed only if its day flag is set and IsToAdministerThisDay accepts the
            // date FindNextNDay returns. The weekday numbers passed run 1 for Monday to 6 for
            // Saturday and 0 for Sunday, the System.DayOfWeek numbering. One prescription can land
            // in up to seven slots.
            if (p.Mon == true && p.IsToAdministerThisDay(Utils.FindNextNDay(adminStartDate, 1)))
                blisters[n].AddRx(p, nDoseTime, adminStartDate);
            n = nZ(n + 1);
            if (p.Tue == true && p.IsToAdministerThisDay(Utils.FindNextNDay(adminStartDate, 2)))
                blisters[n].AddRx(p, nDoseTime, adminStartDate);
            n = nZ(n + 1);
            if (p.Wed == true && p.IsToAdministerThisDay(Utils.FindNextNDay(adminStartDate, 3)))
                blisters[n].AddRx(p, nDoseTime, adminStartDate);
            n = nZ(n + 1);
            if (p.Thur == true && p.IsToAdministerThisDay(Utils.FindNextNDay(adminStartDate, 4)))
                blisters[n].AddRx(p, nDoseTime, adminStartDate);
            n = nZ(n + 1);
            if (p.Fri == true && p.IsToAdministerThisDay(Utils.FindNextNDay(adminStartDate, 5)))
                blisters[n].AddRx(p, nDoseTime, adminStartDate);
            n = nZ(n + 1);
            if (p.Sat == true && p.IsToAdministerThisDay(Utils.FindNextNDay(adminStartDate, 6)))
                blisters[n].AddRx(p, nDoseTime, adminStartDate);
            n = nZ(n + 1);
            if (p.Sun == true && p.IsToAdministerThisDay(Utils.FindNextNDay(adminStartDate, 0)))
                blisters[n].AddRx(p, nDoseTime, adminStartDate);
        }

        //MWEEKLY/MONTHLY
        internal void Print(Graphics g, List<PointObj> points, String facilityFrequency, int drugNameLength, bool isPRN, Patient patient, DateTime packStartDate)
        {
            // The header colour comes from a template point named after the dose time, and
            // colourWord is the text printed in the header.
            String colourPost = ""; // Indicates which object on the template to look up, as the col header colour is dependent on the dose time
            String colourWord = "";
            
            // Uses the XML key to determine the column header colour

            switch (NDoseTime)
            {
                case (int)Consts.DOSETIME.BREAKFAST:
                    colourPost = "breakfast_header_color";
                    colourWord = "Pink";
                    break;
                case (int)Consts.DOSETIME.LUNCH:
                    colourPost = "lunch_header_color";
                    colourWord = "Yellow";
                    break;
                case (int)Consts.DOSETIME.DINNER:
                    colourPost = "dinner_header_color";
                    colourWord = "Orange";
                    break;
                case (int)Consts.DOSETIME.BEDTIME:
                    colourPost = "bedtime_header_color";
                    colourWord = "Blue";
                    break;
            }

            // PRN columns print the word White whatever their dose time.
            if (isPRN)
                colourWord = "White";

            // Lookup the Column Header Colour
            PointObj colourObject = new PointObj(colourPost);
            // FindByName fills colourObject by reference when it finds the name; otherwise the
            // PointObj built above is kept. A dose time outside 0 to 3 leaves colourPost empty.
            PointObj.FindByName(points, colourPost, ref colourObject);

            // Lookup the template entry colouring
            PointObj templateObj = new PointObj("colheader_" + position);
            PointObj.FindByName(points, "colheader_" + position, ref templateObj);

            // Update the template colour from the XML value
            templateObj.Colour = colourObject.Colour;

            // This Colour refers to the one on the label
            if (facilityFrequency != Consts.P_WEEKLY_MULTIDOSE && facilityFrequency != Consts.R_WEEKLY_MULTIDOSE)
                NGraphics.DrawString(g, points, "colheader_" + position, colourWord, position, 3);
            
            NGraphics.DrawString(g, points, "colheader_" + position, header, position);

            // Passes each slot's index as blisterPost, which sets that slot's vertical offset in
            // FoilBlister.Print.
            for (int i = 0; i < blisters.Length; i++)
            {
                blisters[i].Print(g, points, i, position, facilityFrequency, drugNameLength, patient, packStartDate, _facility);
            }
        }
    }




}
