/*
 * Collects the prescriptions that belong on one foil page and draws their medication rows. It
 * draws a header of dose-time labels, then, for each printable prescription, its name, direction,
 * colour, marking, shape and dose amounts. FoilPage owns one instance, fills it through
 * AddPrescription after an IsExists check, and reads Count and DrugNames when sorting pages.
 * FoilPage calls Print while drawing itself and passes itself in, so that only prescriptions also
 * placed in one of its blisters get a row. Positions come from the named points handed to
 * NGraphics, and the row index grows only for drawn prescriptions.
 */
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using NorviDor.Printer;
using MelriMex;
using Common;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.Criterion;
using System.Windows.Forms;
namespace NorviDor.Printer
{
    class FoilMed
    {
        /// <summary>
        /// Kept in insertion order, which is the order Print draws rows in; the Prescriptions
        /// getter returns this same list, not a copy.
        /// </summary>
        List<Prescription> prescriptions;
        /// <summary>
        /// Supplies the four dose-time headings drawn by printHeader.
        /// </summary>
        Foil foil;
        public string DrugNames
        {
            get {
                // Names are joined with no separator, so prescriptions named A and BC give ABC;
                // FoilPage.CompareTo uses the result as its last tie-breaker.
                StringBuilder sb = new StringBuilder();
                foreach (Prescription p in prescriptions)
                {
                    sb.Append(p.zDrugName);
                }
                return sb.ToString();
            }
        }
        public FoilMed(Foil _foil)
        {
            prescriptions = new List<Prescription>();
            foil = _foil;
        }
        ///<summary>
        /// This method is called with the BIg Question
        ///  do we add this prescription into this page?
        ///</summary>
        public void AddPrescription(Prescription p)
        {
            // No duplicate check here; FoilPage.AddPrescription calls IsExists before this.
            prescriptions.Add(p);
        }
        public List<Prescription> Prescriptions
        {
            get { return prescriptions; }
        }
        /// <summary>
        /// Based on prescription, determine no. of med rows printing.
        /// Each of the 8 dose times counts the prescriptions that have a dose at that time,
        /// and the largest count is returned.
        /// </summary>
        public int Count
        {
            get 
            {
                // One counter per dose slot, Dose1 to Dose8, and a prescription counts once in
                // every slot where its dose is above zero. Example: doses (1,0,1,0,…) and
                // (2,0,0,0,…) give counts [2,0,1,0,0,0,0,0].
                int[] array = new int[8];
                foreach (Prescription p in prescriptions)
                {
                    if (p.Dose1 > 0) { array[0]+= 1; }
                    if (p.Dose2 > 0) { array[1] += 1; }
                    if (p.Dose3 > 0) { array[2] += 1; }
                    if (p.Dose4 > 0) { array[3] += 1; }
                    if (p.Dose5 > 0) { array[4] += 1; }
                    if (p.Dose6 > 0) { array[5] += 1; }
                    if (p.Dose7 > 0) { array[6] += 1; }
                    if (p.Dose8 > 0) { array[7] += 1; }
                };
                return Extensions.MaxValue(array);
            }
        }
        public void Print(Graphics g, List<PointObj> points, bool isPRN, Patient patient, FoilPage page)
        {
            // The header is drawn even when no prescription qualifies for a row.
            printHeader(g, points, isPRN);
            // Advanced only for drawn prescriptions, so skipped ones leave no empty row between
            // the others.
            int row = 0;
            Font font;
            Brush color;
            foreach (Prescription p in prescriptions)
            {
                // A row needs both the prescription's own PrintInFoil flag and a drug with the
                // same code and name somewhere in the page's blisters; otherwise nothing is drawn
                // and row stays put.
                if (p.PrintInFoil && isInBlisters(page, p) )
                {
                    // Patients with at least the configured number of items per blister get the
                    // smaller FontSuperFine text in black; below that threshold the overloads
                    // without font and brush are used.
                    if (patient.MaxItemPerBlister >= fmPPP.userSettings.UseSmallerFontIfMaxItemIsOver)
                    {
                        font = Consts.FontSuperFine;
                        color = Brushes.Black; //For weekly multidose
                        if (patient.Facility.IsWeeklyMultiDose)
                        {
                            // Weekly multidose name choice: the PrintGenericName application
                            // setting wins, then the generic-first user setting, then the generic
                            // strength-form setting, else the plain DrugName.
                            if (Properties.Settings.Default.PrintGenericName)
                                NGraphics.DrawString(g, points, "med_drug_name", p.zDrugName, 0, row, font, color);
                            else if (fmPPP.userSettings.IsToPrintGenericNameFirst)
                                NGraphics.DrawString(g, points, "med_drug_name", p.GenericBeforeTradeName, 0, row, font, color);
                            else if (fmPPP.userSettings.IsToPrintGenericNameStrengthFormOnly)
                                NGraphics.DrawString(g, points, "med_drug_name", p.GenericFullName, 0, row, font, color);
                            else
                                NGraphics.DrawString(g, points, "med_drug_name", p.DrugName, 0, row, font, color);
                        }
                        //For Daily Multidose
                        else
                        {
                            // Daily multidose ignores both user name settings and only checks
                            // PrintGenericName.
                            if (Properties.Settings.Default.PrintGenericName)
                                NGraphics.DrawString(g, points, "med_drug_name", p.zDrugName, 0, row, font, color);
                            else
                                NGraphics.DrawString(g, points, "med_drug_name", p.DrugName, 0, row, font, color);
                        }
                        NGraphics.DrawString(g, points, "med_drug_direction", p.Dir, 0, row, font, color);
                        NGraphics.DrawString(g, points, "med_drug_colour", p.Colour, 0, row, font, color);
                        NGraphics.DrawString(g, points, "med_drug_marking", p.Marking, 0, row, font, color);
                        NGraphics.DrawString(g, points, "med_drug_shape", p.Shape, 0, row, font, color);
                    }
                    else
                    {
                       
                        //For Weekly Multidose
                        if (patient.Facility.IsWeeklyMultiDose)
                        {
                            if (Properties.Settings.Default.PrintGenericName)
                                NGraphics.DrawString(g, points, "med_drug_name", p.zDrugName, 0, row);
                            else if (fmPPP.userSettings.IsToPrintGenericNameFirst)
                                NGraphics.DrawString(g, points, "med_drug_name", p.GenericBeforeTradeName, 0, row);
                            else if (fmPPP.userSettings.IsToPrintGenericNameStrengthFormOnly)
                                NGraphics.DrawString(g, points, "med_drug_name", p.GenericFullName, 0, row);
                            else
                                NGraphics.DrawString(g, points, "med_drug_name", p.DrugName, 0, row);
                        }
                        //For Daily Multidose
                        else
                        {
                            if (Properties.Settings.Default.PrintGenericName)
                                NGraphics.DrawString(g, points, "med_drug_name", p.zDrugName, 0, row);
                            else
                                NGraphics.DrawString(g, points, "med_drug_name", p.DrugName, 0, row);
                        }
                        NGraphics.DrawString(g, points, "med_drug_direction", p.Dir, 0, row);
                        NGraphics.DrawString(g, points, "med_drug_colour", p.Colour, 0, row);
                        NGraphics.DrawString(g, points, "med_drug_marking", p.Marking, 0, row);
                        NGraphics.DrawString(g, points, "med_drug_shape", p.Shape, 0, row);
                    }
                    // Dose values sit at y index (row + 1) * 4, so row 0 uses 4 and row 1 uses 8;
                    // the first index is the dose column, matching the heading positions in
                    // printHeader.
                    if (isPRN)
                    {
                        // PRN pages show only Dose1, under the single PRN heading at index 0.
                        NGraphics.DrawString(g, points, "med_dosetime_header", XUnit.Dosage(p.Dose1), 0, ((row + 1) * 4));
                    }
                    else
                    {
                        // Dose1 to Dose4 are drawn, one under each heading column 0 to 3.
                        NGraphics.DrawString(g, points, "med_dosetime_header", XUnit.Dosage(p.Dose1), 0, ((row + 1) * 4));
                        NGraphics.DrawString(g, points, "med_dosetime_header", XUnit.Dosage(p.Dose2), 1, ((row + 1) * 4));
                        NGraphics.DrawString(g, points, "med_dosetime_header", XUnit.Dosage(p.Dose3), 2, ((row + 1) * 4));
                        NGraphics.DrawString(g, points, "med_dosetime_header", XUnit.Dosage(p.Dose4), 3, ((row + 1) * 4));
                    }
                    
                    row++;
                }
            }
        }
        /// <summary>
        /// Matches on DrugCode and DrugName only, ignoring direction, across every blister of every
        /// column; once a match sets result to true it stays true while the remaining loops run on.
        /// </summary>
        private bool isInBlisters(FoilPage page, Prescription pres)
        {
            bool result = false;
            foreach (FoilColumn c in page.columns)
            {
                foreach (FoilBlister fb in c.blisters)
                {
                    foreach (Prescription p in fb.rxs)
                    {
                        if (p.DrugCode == pres.DrugCode && p.DrugName == pres.DrugName)
                        {
                            result = true;
                            // Leaves only the loop over the current blister's prescriptions; the
                            // blister and column loops continue.
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Headings take indexes 0 to 3, or just PRN at 0, while the fixed COLR, MRKG and SHAPE
        /// labels always take 4 to 6.
        /// </summary>
        private void printHeader(Graphics g, List<PointObj> points, bool isPRN)
        {
            if (isPRN)
                NGraphics.DrawString(g, points, "med_dosetime_header", "PRN", 0);
            else
            {
                NGraphics.DrawString(g, points, "med_dosetime_header", foil.sHeading1, 0);
                NGraphics.DrawString(g, points, "med_dosetime_header", foil.sHeading2, 1);
                NGraphics.DrawString(g, points, "med_dosetime_header", foil.sHeading3, 2);
                NGraphics.DrawString(g, points, "med_dosetime_header", foil.sHeading4, 3);
            }
            NGraphics.DrawString(g, points, "med_dosetime_header", "COLR", 4);
            NGraphics.DrawString(g, points, "med_dosetime_header", "MRKG", 5);
            NGraphics.DrawString(g, points, "med_dosetime_header", "SHAPE", 6);
        }

        /// <summary>
        /// Duplicate test used by FoilPage.AddPrescription. Unlike isInBlisters it also requires
        /// the same direction, so one drug with two different directions gets two rows.
        /// </summary>
        internal bool IsExists(Prescription p)
        {
            bool result = false;
            foreach (Prescription pr in prescriptions)
            {
                if (pr.DrugCode == p.DrugCode && pr.DrugName == p.DrugName && pr.Dir == p.Dir)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }
}
