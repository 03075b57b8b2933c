/*
 * Lays out one front label of a medication pack on a Graphics surface and supplies the sort order
 * and pack numbering for a set of such labels. Each label is built for a Foil and a dose time, and
 * prescriptions are added with AddItem. Print draws the patient header, allergy and unpacked-item
 * lines and pharmacy details, then the dose headings, then the packed items, either as rows or as
 * columns depending on the frequency string. Named positions come from the points list through
 * NGraphics, and coordinates are offsets from the sx, sy origin. CompareTo orders labels by room
 * or name, then label type, dose time and Order, and ComputePackSequence fills the "Pack n of m"
 * numbers.
 */
namespace NorviDor.Printer
{
    using System.Text;
    using System.Linq;
    using System.Collections.Generic;
    using static Common.Extensions;
    using MelriMex;
    using System.Drawing;
    using System;
    using NorviDor.Models;
    using NorviDor.Properties;

    /// <summary>
    /// Implements IComparable so a collection of labels can be sorted by room or patient name, then
    /// by second-label type, dose time and Order.
    /// </summary>
    internal class FrontLabel : IComparable
	{
		/// <summary>
		/// Prescriptions added through AddItem; they are the packed items drawn by Print and
		/// counted by MaxItemInAllTimeslot.
		/// </summary>
		private List<Prescription> items;
		private Foil foil;
		private int post;
		private int startingFrom;
		/// <summary>
		/// Set only by the constructor. Inside Print the parameter of the same name hides this
		/// field, but IsRPakUnitDose, Frequency and printPatientAllergyAndUnPackItems read this
		/// field.
		/// </summary>
		private string frequency;
		/// <summary>
		/// Rebuilt from scratch at the start of every Print call with the unpacked prescriptions of
		/// all the patient's foils that fall in this label's dose time.
		/// </summary>
		public List<Prescription> Unpacked;
		/// <summary>
		/// Print treats -1 as all four dose slots, -2 as PRN, and 0 to 3 as the single slot Dose1
		/// to Dose4.
		/// </summary>
		public int dosetime;
        public enum Freq { ALL = Consts.DT_ALL, PRN = Consts.DT_PRN }

        /// <summary>
        /// When true, CompareTo sorts by room number first and uses the patient's LastNameFirstName
        /// only to break ties.
        /// </summary>
        public bool SortByRoom { get; set; }

        public DateTime PackStartDate { get; set; }
        public DateTime PackExpiryDate { get; set; }
        public string FrontLabelType { get; set; }

        /// <summary>
        /// Last tie-break in CompareTo, used when patient, label type and dose time are all equal.
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// PackSequence and PackTotal are set by ComputePackSequence and printed as "Pack n of m"
        /// on weekly labels.
        /// </summary>
        public int PackSequence { get; set; }
        public int PackTotal { get; set; }
        public TotalPackByDosetime TotalPackByDosetime { get; set; }
        /// <summary>
        /// Matched against the week number passed to ComputePackSequence when counting a patient's
        /// packs.
        /// </summary>
        public int WeekNumber { get; set; }

        public string Frequency
        {
            get { return frequency; }
        }

        /// <summary>
        /// Counts, for each of the eight dose slots, how many items have a positive dose there and
        /// returns the largest count. For example, three items with Dose1 and five with Dose2 give
        /// counts 3 and 5, so the result is 5.
        /// </summary>
        public int MaxItemInAllTimeslot
        {
            get
            {
                int[] count = new int[8];
                foreach (Prescription pres in items)
                {
                    if (pres.Dose1 > 0)
                    {
                        count[0]++;
                    }
                    if (pres.Dose2 > 0)
                    {
                        count[1]++;
                    }
                    if (pres.Dose3 > 0)
                    {
                        count[2]++;
                    }
                    if (pres.Dose4 > 0)
                    {
                        count[3]++;
                    }
                    if (pres.Dose5 > 0)
                    {
                        count[4]++;
                    }
                    if (pres.Dose6 > 0)
                    {
                        count[5]++;
                    }
                    if (pres.Dose7 > 0)
                    {
                        count[6]++;
                    }
                    if (pres.Dose8 > 0)
                    {
                        count[7]++;
                    }
                }
                return count.MaxValue<int>();
            }
        }

        public Foil Foil
        {
            get { return foil; }
            set { foil = value; }
        }

        /// <summary>
        /// Starts with empty item and Unpacked lists and an empty FrontLabelType, so a label is an
        /// ordinary front label until the caller sets the type.
        /// </summary>
        public FrontLabel(Foil _foil, int _dosetime, int _post, string _freq, int _startingFrom, bool _sortByRoom, int _order)
		{
			foil = _foil;
			dosetime = _dosetime;
			post = _post;
			items = new List<Prescription>();
			frequency = _freq;
			startingFrom = _startingFrom;
            FrontLabelType = "";
            SortByRoom = _sortByRoom;
            Order = _order;
			Unpacked = new List<Prescription>();
		}

		/// <summary>
		/// Only Prescription objects are stored; any other object, or null, is ignored without
		/// error.
		/// </summary>
		public void AddItem(object p)
		{
            if (p is Prescription)
            {
                items.Add(p as Prescription);
            }
		}

		// Print this FrontLabel.
		// frequency is either weekly or monthly.
        internal void Print(
            Graphics g, 
            List<PointObj> points, 
            List<ShapeObj> shapes, 
            int sx, 
            int sy, 
            DateTime datetime, 
            string frequency, 
            int i, 
            bool skipPhoto, 
            bool isPRN, 
            bool toPrintUnpackItems, 
            bool printPackStartDate,
            int drugNameLength
        ) {
			// prt is the length argument handed to Utils.ToZ with drug names; the same-as line
			// uses prt - 2 to leave room for its "S'as: " prefix.
			int x = sx;
            int prt = drugNameLength;
			int y;
			Patient pat = foil.Patient;
			// Cleared first so repeated Print calls on the same label do not pile up entries from
			// earlier calls.
			Unpacked.Clear();
			// Scans every foil of the patient, not only this label's foil, so the unpacked list
			// covers the whole patient.
			foreach (Foil f in pat.Foils)
			{
				foreach (Prescription pres in f.Prescriptions)
				{
					if (pres.PackType == Consts.UNPACKED)
					{
						// Dose time 0 to 3 picks Dose1 to Dose4, and -1 accepts any of the four;
						// for PRN (-2) no prescription matches, so Unpacked stays empty.
						if (dosetime == 0 && pres.Dose1 > 0.0 ||
							dosetime == 1 && pres.Dose2 > 0.0 ||
							dosetime == 2 && pres.Dose3 > 0.0 ||
							dosetime == 3 && pres.Dose4 > 0.0 ||
                            dosetime == -1 && (pres.Dose1 > 0.0 || pres.Dose2 > 0.0 || pres.Dose3 > 0.0 || pres.Dose4 > 0.0)
						)
						{
							Unpacked.Add(pres);
						}
					}
				}
			}
			//start printing contents
			x = sx;
			y = sy;

            // NEW for 2.0; move half line
            if (frequency == Consts.R_WEEKLY_MULTIDOSE)
            {
                y += 6;
            }

            // weekly or monthly_unitdose adjustment
            if (frequency == Consts.R_WEEKLY_UNITDOSE || frequency == Consts.R_MONTHLY_UNITDOSE)
            {
                // For the R unit-dose frequencies the later steps pull y back up by 72 for the
                // headings and by 70 for the items, measured from this shifted value.
                y += 45;
            }

            // adjY2 and chAdjY only shift the RPak unit-dose header blocks: allergy down by 5,
            // pharmacy up by 12 and patient header down by 15 relative to y.
            int adjY2 = 7;
            int chAdjY = 2;

            // The RPak unit-dose layout draws the same blocks in a different order and with its
            // own vertical offsets; the other layouts draw all blocks at y.
            if (IsRPakUnitDose)
            {
                NGraphics.DrawImage(g, pat.Photo, shapes, "pat_photo", x, y - chAdjY);
                this.printPatientAllergyAndUnPackItems(g, points, pat, x, y + adjY2 - chAdjY, isPRN, toPrintUnpackItems);
                this.printPharmacyDetails(g, points, this.PackStartDate, this.PackExpiryDate, x, y - 10 - chAdjY, printPackStartDate, datetime);
                this.printPatientHeader(g, points, x, y + 17 - chAdjY, pat);
            }
            else
            {
                NGraphics.DrawImage(g, pat.Photo, shapes, "pat_photo", x, y);
                this.printPatientHeader(g, points, x, y, pat);
                this.printPatientAllergyAndUnPackItems(g, points, pat, x, y, isPRN, toPrintUnpackItems);
                this.printPharmacyDetails(g, points, this.PackStartDate, this.PackExpiryDate, x, y, printPackStartDate, datetime);
            }

            int adjAllergy = 9;
            // Heading anchors for the four dose columns; when a label shows a single dose time,
            // only the first anchor is used.
            PointObj po = NGraphics.GetPoint("dose_heading_0", points);
            PointObj po2 = NGraphics.GetPoint("dose_heading_1", points);
            PointObj po3 = NGraphics.GetPoint("dose_heading_2", points);
            PointObj po4 = NGraphics.GetPoint("dose_heading_3", points);
            // Monthly unit-dose labels move the first heading anchor to a fixed spot at 70, 35,
            // and weekly multidose labels put all four anchors at -2 on the y axis.
            if (frequency == Consts.P_MONTHLY_UNITDOSE || frequency == Consts.R_MONTHLY_UNITDOSE)
            {
                po.Posy = 35;
                po.Posx = 70;
            }
            if (frequency == Consts.R_WEEKLY_MULTIDOSE)
            {
                po.Posy = -2;
                po2.Posy = -2;
                po3.Posy = -2;
                po4.Posy = -2;
            }

            Font fo = new Font("arial", 14, FontStyle.Bold);
            Font so = Consts.FontMediumBold;
            // Only the exact setting text "True" turns on reversed headings; any other value,
            // including "true", keeps the normal order.
            bool isReverse = fmPPP.userSettings.Get(Consts.REVERSE_FRONTLABEL_HEADINGS) == "True";
            int adjPo = 0;
            // Raises a low weekly unit-dose heading so it lands 65 below y. For example, Posy 40
            // gives adjPo 25, and 40 + 25 = 65.
            if ((frequency == Consts.R_WEEKLY_UNITDOSE) && (po.Posy < 60))
                adjPo = 65 - System.Convert.ToInt32(po.Posy);

            // Applied only in the non-reversed single-slot headings, moving them 5 lower on RPak
            // unit-dose labels.
            int adjY3 = 0;
            if (IsRPakUnitDose)
                adjY3 = 5;
            // y is saved here and restored after the headings, so the 72 pulled off for RPak
            // unit-dose headings does not carry into the item layout.
            int tmp_Y = y;
            if (IsRPakUnitDose)
                y = y - 72;

            // The all-dose-times label shows either the second-label text or the four heading
            // captions over the dose columns plus the four large headings.
            if (dosetime == -1)
            {
                // A second front label replaces the dose headings with "Packing Day", which is
                // left out on RPak unit-dose labels, and for multidose frequencies with a large
                // "Specific Day Medications" title.
                if (FrontLabelType == Consts.SECOND_FRONT_LABEL)
                {
                    if (!IsRPakUnitDose)
                    {
                        NGraphics.DrawString(g, points, "drug_colour_label", "Packing Day", x + 25, y);
                    }
                    if (frequency.EndsWith(Consts.MULTIDOSE))
                        g.DrawString("Specific Day Medications", fo, Brushes.Black, x + po.Posx, y + po.Posy);
                }
                else
                {
                    // The captions sit 6 apart from x - 3, in line with the dose values that the
                    // row layout draws at x, x + 6, x + 12 and x + 18.
                    NGraphics.DrawString(g, points, "drug_dose_label", foil.Heading1, x - 3, y);
                    NGraphics.DrawString(g, points, "drug_dose_label", foil.Heading2, (x + 6) - 3, y);
                    NGraphics.DrawString(g, points, "drug_dose_label", foil.Heading3, (x + 12) - 3, y);
                    NGraphics.DrawString(g, points, "drug_dose_label", foil.Heading4, (x + 18) - 3, y);

                    // The caption over the appearance column follows the facility setting that
                    // prints the same-as text in place of colour, shape and marking.
                    if (foil.Patient.Facility.IsPrintSameAsOnFrontLabel)
                    {
                        NGraphics.DrawString(g, points, "drug_colour_label", "Same As:", x + 25, y);
                    }
                    else
                    {
                        NGraphics.DrawString(g, points, "drug_colour_label", "Colour/Shape/Marking", x + 25, y);
                    }

                    // Reversed order puts Heading4 at the first anchor and Heading1 at the fourth;
                    // each heading goes through Utils.ToZ with adjAllergy.
                    if (isReverse)
                    {
                        g.DrawString(Utils.ToZ(foil.Heading4, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy);
                        g.DrawString(Utils.ToZ(foil.Heading3, adjAllergy), fo, Brushes.Black, x + po2.Posx, y + po2.Posy);
                        g.DrawString(Utils.ToZ(foil.Heading2, adjAllergy), fo, Brushes.Black, x + po3.Posx, y + po3.Posy);
                        g.DrawString(Utils.ToZ(foil.Heading1, adjAllergy), fo, Brushes.Black, x + po4.Posx, y + po4.Posy);
                    }
                    else
                    {
                        g.DrawString(Utils.ToZ(foil.Heading1, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy);
                        g.DrawString(Utils.ToZ(foil.Heading2, adjAllergy), fo, Brushes.Black, x + po2.Posx, y + po2.Posy);
                        g.DrawString(Utils.ToZ(foil.Heading3, adjAllergy), fo, Brushes.Black, x + po3.Posx, y + po3.Posy);
                        g.DrawString(Utils.ToZ(foil.Heading4, adjAllergy), fo, Brushes.Black, x + po4.Posx, y + po4.Posy);
                    }
                }
            }
            else if (dosetime == 0)
            {
                // A single-slot label shows only its own heading at the first anchor; with
                // reversal, slot 0 shows Heading4, and the other slots map the same way.
                if (isReverse)
                {
                    g.DrawString(Utils.ToZ(foil.Heading4, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy + adjPo);
                }
                else
                {
                    g.DrawString(Utils.ToZ(foil.Heading1, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy + adjPo + adjY3);
                }
            }
            else if (dosetime == 1)
            {
                if (isReverse)
                {
                    g.DrawString(Utils.ToZ(foil.Heading3, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy + adjPo);
                }
                else
                {
                    g.DrawString(Utils.ToZ(foil.Heading2, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy + adjPo + adjY3);
                }
            }
            else if (dosetime == 2)
            {
                if (isReverse)
                {
                    g.DrawString(Utils.ToZ(foil.Heading2, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy + adjPo);
                }
                else
                {
                    g.DrawString(Utils.ToZ(foil.Heading3, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy + adjPo + adjY3);
                }
            }
            else if (dosetime == 3)
            {
                if (isReverse)
                {
                    g.DrawString(Utils.ToZ(foil.Heading1, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy + adjPo);
                }
                else
                {
                    g.DrawString(Utils.ToZ(foil.Heading4, adjAllergy), fo, Brushes.Black, x + po.Posx, y + po.Posy + adjPo + adjY3);
                }
            }
            else if (dosetime == -2)
            {
                // PRN labels print a fixed caption at x rather than at the anchor's x, 5 below the
                // anchor's height.
                int adjPRN = 5;
                g.DrawString("PRN - taken when required", fo, Brushes.Black, x, (y + po.Posy + adjPRN));
            }

            if (FrontLabelType == Consts.SECOND_FRONT_LABEL)
            {
                // Weekly unit-dose second labels get the "Specific Day Medications" title here
                // because the heading branch above only draws it for multidose frequencies.
                if (frequency == Consts.P_WEEKLY_UNITDOSE || frequency == Consts.R_WEEKLY_UNITDOSE)
                {
                    int adjPackday = 5;
                    g.DrawString("Specific Day Medications", fo, Brushes.Black, x + po.Posx, y + po.Posy + adjPo + adjPackday);
                }
            }
            y = tmp_Y;


            // Default item font; it stays in use unless the all-dose-times label is for a patient
            // with 14 items per blister.
            Font fi = new Font("arial", 8);
			int rowcount = 0;
            int move_Y = 3;
			if (dosetime == -1)
			{
				// Patients with 14 items per blister get a smaller font and rows 2 apart instead
				// of 3 so more rows fit.
				if (foil.Patient.MaxItemPerBlister == 14)
				{
					fi = Consts.FontSize6;
					// The blister_0 point is found through IndexOf on a new PointObj with that
					// name, so the match depends on how PointObj equality is defined; with no
					// match FontSize6 is kept.
					PointObj p = new PointObj("blister_0");
					int indexToColor = points.IndexOf(p);
					if (indexToColor >= 0)
					{
						p = points[indexToColor];
						if (p.FontSize.Equals("S"))
						{
							fi = Consts.FontSmall;
						}
						else if (p.FontSize.Equals("SB"))
						{
							fi = Consts.FontSmallBold;
						}
						else if (p.FontSize.Equals("F"))
						{
							fi = Consts.FontFine;
						}
						else if (p.FontSize.Equals("FB"))
						{
							fi = Consts.FontFineBold;
						}
						else if (p.FontSize.Equals("F5"))
						{
							fi = Consts.FontSize5;
						}
						else if (p.FontSize.Equals("F5B"))
						{
							fi = Consts.FontSize5Bold;
						}
						else if (p.FontSize.Equals("F6"))
						{
							fi = Consts.FontSize6;
						}
						else if (p.FontSize.Equals("F6B"))
						{
							fi = Consts.FontSize6Bold;
						}
					}
					move_Y = 2; // y axis move for smaller drug name font size
				}

                // Unit-dose frequencies on an all-dose-times label lay items out as columns; all
                // other frequencies use one row per item.
                if (frequency == Consts.R_MONTHLY_UNITDOSE || frequency == Consts.R_WEEKLY_UNITDOSE || frequency == Consts.P_MONTHLY_UNITDOSE || frequency == Consts.P_WEEKLY_UNITDOSE)
                {
                    if (frequency == Consts.R_MONTHLY_UNITDOSE || frequency == Consts.R_WEEKLY_UNITDOSE)
                    {
                        y -= 70;
                    }
                    foreach (Prescription p in this.items)
                    {
                        // An item is skipped only when unpacked items are being printed and the
                        // item itself is flagged as unpacked.
                        if (!toPrintUnpackItems || !p.IsUnpacked)
                        {
                            // The drug photo is drawn only when the drug code finds at least one
                            // Drug and photos are not being skipped; the first match is used.
                            Drug[] dg = Drug.FindByCode(p.DrugCode);
                            if (dg.Length > 0 && !skipPhoto)
                            {
                                NGraphics.DrawImage(g, dg[0].Image, shapes, "drug_photo", x, y + 3);
                            }
                            NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.DrugName, prt), x, y);
                            // A null or empty SameAs prints the alternative name, and otherwise a
                            // red same-as line in the small font.
                            if (p.SameAs == null || p.SameAs == "")
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.AltName, prt), x, y + 3);
                            else
                                NGraphics.DrawString(g, points, "drug_name", "S'as: " + Utils.ToZ(p.SameAs, prt - 2), x, y + 3, Consts.FontSmall, Brushes.Red);
                            NGraphics.DrawString(g, points, "drug_name", p.Dir, x, y + 6);
                            // With the facility same-as setting and a SameAs value, that value
                            // replaces the appearance lines; otherwise Appearance1 prints, and
                            // Appearance2 follows 3 lower when not empty.
                            if (foil.Patient.Facility.IsPrintSameAsOnFrontLabel && !string.IsNullOrEmpty(p.SameAs))
                            {
                                NGraphics.DrawString(g, points, "drug_name", p.SameAs, x, y + 9);
                            }
                            else
                            {
                                NGraphics.DrawString(g, points, "drug_name", p.Appearance1, x, y + 9);
                                if (p.Appearance2 != "")
                                {
                                    NGraphics.DrawString(g, points, "drug_name", p.Appearance2, x, y + 12);
                                }
                            }
                            // The "Do not crush" warning is placed from the heading anchor's
                            // height, not from the item's own offsets.
                            if (p.doNotCrush)
                                g.DrawString("Do not crush", so, Brushes.Red, x, y + po.Posy + adjPo);
                            // Each unit-dose item takes a column 40 wide, so the third item starts
                            // at sx + 80.
                            x = x + 40;
                        }
                    }
                }
                else
                {
                    // Each row sits at y + rowcount * move_Y; with move_Y 3, the third printed
                    // item (rowcount 2) lands at y + 6.
                    foreach (Prescription p in this.items)
                    {
                        if (!toPrintUnpackItems || !p.IsUnpacked)
                        {
                            // The first setting that is on picks the name: PrintGenericName, then
                            // generic before trade name, then generic full name, else DrugName.
                            if (Settings.Default.PrintGenericName)
                            {
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.zDrugName, prt), x, y + rowcount * move_Y, fi, Brushes.Black);
                            }
                            else if (fmPPP.userSettings.IsToPrintGenericNameFirst)
                            {
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.GenericBeforeTradeName, prt), x, y + rowcount * move_Y, fi, Brushes.Black);
                            }
                            else if (fmPPP.userSettings.IsToPrintGenericNameStrengthFormOnly)
                            {
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.GenericFullName, prt), x, y + rowcount * move_Y, fi, Brushes.Black);
                            }
                            else
                            {
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.DrugName, prt), x, y + rowcount * move_Y, fi, Brushes.Black);
                            }
                            // The red "(DNC)" marker goes 9 to the left of the direction point on
                            // the same row.
                            if (fmPPP.userSettings.IsToPrintDonotCrush && p.doNotCrush)
                            {
                                NGraphics.DrawString(g, points, "drug_direction", ("(DNC)"), x - 9, y + rowcount * move_Y, fi, Brushes.Red);
                            }
                            NGraphics.DrawString(g, points, "drug_direction", p.Dir, x, y + rowcount * move_Y, fi, Brushes.Black);

                            // Print short course by first make sure there is shortcourse
                            if (this.FrontLabelType == Consts.SECOND_FRONT_LABEL)
                            {
                                // On a second label the dose columns give way to the short-course
                                // start date, printed only when one is set.
                                if (p.ShortcourseStart != null)
                                {
                                    NGraphics.DrawString(g, points, "drug_dose", string.Format("From {0}", p.ShortcourseStart.Value.ToString("dd/MM/yy")), x, y + rowcount * move_Y, fi, Brushes.Black);
                                }
                            }
                            else
                            {
                                // The four dose values go in columns 6 apart, under the heading
                                // captions drawn earlier.
                                NGraphics.DrawString(g, points, "drug_dose", p.Dose1z, x, y + rowcount * move_Y, fi, Brushes.Black);
                                NGraphics.DrawString(g, points, "drug_dose", p.Dose2z, x + 6, y + rowcount * move_Y, fi, Brushes.Black);
                                NGraphics.DrawString(g, points, "drug_dose", p.Dose3z, x + 12, y + rowcount * move_Y, fi, Brushes.Black);
                                NGraphics.DrawString(g, points, "drug_dose", p.Dose4z, x + 18, y + rowcount * move_Y, fi, Brushes.Black);
                            }
                            if (foil.Patient.Facility.IsPrintSameAsOnFrontLabel && !string.IsNullOrEmpty(p.SameAs))
                            {
                                NGraphics.DrawString(g, points, "drug_colour", p.SameAs, x, y + rowcount * move_Y, fi, Brushes.Black);
                            }
                            else
                            {
                                NGraphics.DrawString(g, points, "drug_colour", p.Appearance, x, y + rowcount * move_Y, fi, Brushes.Black);
                            }
                            // rowcount rises only for printed items, so skipped unpacked items
                            // leave no blank row.
                            rowcount++;
                        }
                    }
                }
            }
            else
            {
                // Single-dose-time and PRN labels; the R unit-dose layouts pull y up by 70 here as
                // in the all-dose-times branch.
                int rc = 0;
                if (frequency == Consts.R_MONTHLY_UNITDOSE || frequency == Consts.R_WEEKLY_UNITDOSE)
                {
                    y -= 70;
                }
                foreach (Prescription p in this.items)
                {
                    if (!toPrintUnpackItems || !p.IsUnpacked)
                    {
                        // Weekly unit-dose labels use 40-wide columns, and all other frequencies
                        // in this branch use 45-wide columns.
                        if (frequency == Consts.R_WEEKLY_UNITDOSE || frequency == Consts.P_WEEKLY_UNITDOSE)
                        {
                            Drug[] dg = Drug.FindByCode(p.DrugCode);
                            if (dg.Length > 0 && !skipPhoto)
                            {
                                NGraphics.DrawImage(g, dg[0].Image, shapes, "drug_photo", x, y + 3);
                            }
                            NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.DrugName, prt), x, y);
                            if (p.SameAs == null || p.SameAs == "")
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.AltName, prt), x, y + 3);
                            else
                                NGraphics.DrawString(g, points, "drug_name", "S'as: " + Utils.ToZ(p.SameAs, prt-2), x, y + 3, Consts.FontSmall, Brushes.Red);
                            // With dosage printing on, the item shows "x" and the dose for this
                            // label's slot; PRN (-2) matches no slot, so nothing prints on that
                            // line.
                            if (fmPPP.userSettings.PrintDosageInUnitDoseFrontLabel)
                            {
                                if (dosetime == 0)
                                {
                                    NGraphics.DrawString(g, points, "drug_name", string.Format("x {0}", p.Dose1z), x, y + 6);
                                }
                                else if (dosetime == 1)
                                {
                                    NGraphics.DrawString(g, points, "drug_name", string.Format("x {0}", p.Dose2z), x, y + 6);
                                }
                                else if (dosetime == 2)
                                {
                                    NGraphics.DrawString(g, points, "drug_name", string.Format("x {0}", p.Dose3z), x, y + 6);
                                }
                                else if (dosetime == 3)
                                {
                                    NGraphics.DrawString(g, points, "drug_name", string.Format("x {0}", p.Dose4z), x, y + 6);
                                }
                            }
                            else
                            {
                                NGraphics.DrawString(g, points, "drug_name", p.Dir, x, y + 6);
                            }
                            if (foil.Patient.Facility.IsPrintSameAsOnFrontLabel && !string.IsNullOrEmpty(p.SameAs))
                            {
                                NGraphics.DrawString(g, points, "drug_name", p.SameAs, x, y + 9);
                            }
                            else
                            {
                                NGraphics.DrawString(g, points, "drug_name", p.Appearance1, x, y + 9);
                                if (p.Appearance2 != "")
                                {
                                    NGraphics.DrawString(g, points, "drug_name", p.Appearance2, x, y + 12);
                                }
                            }
                            if (p.doNotCrush)
                                g.DrawString("Do not crush", so, Brushes.Red, x, y + po.Posy + adjPo);
                            x = x + 40;
                        }
                        else
                        {
                            Drug[] dg = Drug.FindByCode(p.DrugCode);
                            if (dg.Length > 0 && !skipPhoto)
                            {
                                NGraphics.DrawImage(g, dg[0].Image, shapes, "drug_photo", x, y);
                            }
                            if (Settings.Default.PrintGenericName)
                            {
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.zDrugName, prt), x, y);
                            }
                            else if (fmPPP.userSettings.IsToPrintGenericNameFirst)
                            {
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.GenericBeforeTradeName, prt), x, y);
                            }
                            else if (fmPPP.userSettings.IsToPrintGenericNameStrengthFormOnly)
                            {
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.GenericFullName, prt), x, y);
                            }
                            else
                            {
                                NGraphics.DrawString(g, points, "drug_name", Utils.ToZ(p.DrugName, prt), x, y);
                            }
                            NGraphics.DrawString(g, points, "drug_name", p.Dir, x, y + 3);
                            if (foil.Patient.Facility.IsPrintSameAsOnFrontLabel && !string.IsNullOrEmpty(p.SameAs))
                            {
                                NGraphics.DrawString(g, points, "drug_name", p.SameAs, x, y + 6);
                            }
                            else
                            {
                                NGraphics.DrawString(g, points, "drug_name", p.Appearance1, x, y + 6);
                                if (p.Appearance2 != "")
                                {
                                    NGraphics.DrawString(g, points, "drug_name", p.Appearance2, x, y + 9);
                                }
                            }
                            // The warning sits 4 below the heading anchor's height.
                            if (p.doNotCrush)
                                g.DrawString("Do not crush", so, Brushes.Red, x, y + po.Posy + 4);
                            x = x + 45;
                        }
                        rc++;
                    }
                }
            }

            // The alert point name is built from i + 1, so i = 0 uses "alert1", and the foil's
            // alert is drawn vertically there.
            int aid = i + 1;
            string alert = string.Format("alert{0}", aid);
            NGraphics.DrawVerticalString(g, points, alert, foil.Alert, 0, 0);
		}

		/// <summary>
		/// Draws the patient name and either the address for community patients or the facility
		/// name and a red room number.
		/// </summary>
		private void printPatientHeader(Graphics g, List<PointObj> points, int x, int y, Patient pat)
		{
			int adjustY = 3;
			// Only RPak facilities that are monthly or weekly unit-dose lift the header by 3;
			// every other facility uses 0.
			if (foil.Patient.Facility.IsRPak)
			{
				if (foil.Patient.Facility.IsMonthlyUnitDose)
					adjustY = 3;
				else if (foil.Patient.Facility.IsWeeklyUnitDose)
					adjustY = 3;
				else
					adjustY = 0;
            }
            else
                adjustY = 0;

            NGraphics.DrawString(g, points, "pat_label", "Patient:", x, y - adjustY);

            NGraphics.DrawString(g, points, "pat_name", pat.Fullname, x, y - adjustY);
            
            if (foil.Patient.Facility.ForCommunity == Consts.FOR_COMMUNITY_PATIENT)
			{
				NGraphics.DrawString(g, points, "facility_label", "Address:", x, y - adjustY);
				NGraphics.DrawString(g, points, "facility_name", pat.FullAddress, x, y - adjustY);
			}
			else
			{
				NGraphics.DrawString(g, points,
					"facility_label", "Facility:", x, y - adjustY);
				NGraphics.DrawString(g, points,
					"facility_name", string.Format("{0}",
					Utils.ToZ(pat.Facility.Name, 18)), x, y - adjustY);
				// The room goes 30 to the right of the facility name position in red medium bold.
				NGraphics.DrawString(g, points,
					"facility_name",
					 string.Format("Room: {0}", pat.Room),
					x + 30, y - adjustY, Consts.FontMediumBold, Brushes.Red);
			}
		}

		/// <summary>
		/// Draws the pharmacy name, phone and address, the print date, the pack expiry, the
		/// optional pack start date and the two signature prompts.
		/// </summary>
		private void printPharmacyDetails(Graphics g, List<PointObj> points,
                DateTime packStartDate, DateTime packExpiryDate, int x, int y,
                bool printPackStartDate, DateTime datetime)
		{
			NGraphics.DrawString(g, points, "pharm_label", "PACKED BY:", x, y);
			NGraphics.DrawString(g, points, "pharm_phone_label", "PHONE:", x, y);
			NGraphics.DrawString(g, points, "pharm_address_label", "ADDRESS:", x, y);

			NGraphics.DrawString(g, points, "pharm_name", fmPPP.userSettings.PharmacyName, x, y);
			NGraphics.DrawString(g, points, "pharm_phone", fmPPP.userSettings.PharmacyPhone, x, y);
			// Carriage returns become spaces and line feeds are dropped, so a "\r\n" break turns
			// into one space.
			NGraphics.DrawString(g, points, "pharm_address", fmPPP.userSettings.PharmacyAddress.Replace("\r", " ").Replace("\n", "") , x, y);


            // Both dates use the dd/MM/yy format; the print date goes 37 to the right of x and the
            // expiry 65 to the right.
            NGraphics.DrawString(g, points, "commence_date_label", "Date: " + datetime.ToString("dd/MM/yy"), x + 37, y);
            NGraphics.DrawString(g, points, "commence_date_label", "Pack Expiry: " + packExpiryDate.ToString("dd/MM/yy"), x + 65, y);
			//if on second time, we add more emphasis
            foreach(PointObj p in points)
            {
                p.Colour = "red";
            }
			// Every point is set to red just around this draw, and afterwards every Colour is set
			// to an empty string, whatever value it had before.
			if (printPackStartDate) NGraphics.DrawString(g, points, "commence_date_label", "Pack Start: " + packStartDate.ToString("dd/MM/yy"), x, y);
            foreach(PointObj p in points)
            {
                p.Colour = "";
            }

			// The two signature prompts share a point, 3 apart vertically, and are underlined in
			// the small font.
			NGraphics.DrawString(g, points, "signature_label", "Pack Sign:", x + 14, y - 3, Consts.FontSmallUnderline, Brushes.Black);
			NGraphics.DrawString(g, points, "signature_label", "Check Sign:", x + 14, y, Consts.FontSmallUnderline, Brushes.Black);
		}

		/// <summary>
		/// True for the four unit-dose frequency constants, weekly or monthly, R or P.
		/// </summary>
		public bool IsUnitDose(string frequency)
		{
			return frequency == Consts.R_WEEKLY_UNITDOSE ||
				frequency == Consts.P_WEEKLY_UNITDOSE ||
				frequency == Consts.R_MONTHLY_UNITDOSE ||
				frequency == Consts.P_MONTHLY_UNITDOSE;
		}

		/// <summary>
		/// Draws the allergy line, then either the "Unpacked Items Also" caption or the optional
		/// pack number and foil label, and then the unpacked item list.
		/// </summary>
		private void printPatientAllergyAndUnPackItems(Graphics g, List<PointObj> points, Patient pat, int x, int y, bool isPRN, bool toPrintUnpackItems)
		{

            NGraphics.DrawString(g, points, "allergy", string.Format("Allergies: {0}", pat.Allergies), x, y);
            if (toPrintUnpackItems)
            {
                NGraphics.DrawString(g, points, "unpack_label", "Unpacked Items Also:", x, y);
            }
            else
            {
                if (fmPPP.userSettings.IsToPrintPackNumber)
                {
                    // The pack number appears only on weekly labels that are not second labels and
                    // have a PackTotal above zero, set through ComputePackSequence.
                    if (frequency == Consts.R_WEEKLY_MULTIDOSE
                        || frequency == Consts.P_WEEKLY_MULTIDOSE
                        || frequency == Consts.R_WEEKLY_UNITDOSE
                        || frequency == Consts.P_WEEKLY_UNITDOSE)
                    {
                        if (this.FrontLabelType != Consts.SECOND_FRONT_LABEL
                               && this.PackTotal > 0)
                        {
                            NGraphics.DrawString(g, points, "unpack_label",
                                string.Format("Pack {0} of {1}", this.PackSequence, this.PackTotal), x, y);
                        }
                    }
                }
                if (fmPPP.userSettings.IsToPrintFoilLabel)
                {
                    NGraphics.DrawString(g, points, "unpack_label", string.Format("Foil - {0}", foil.Label), x, y);
                }
            }

            // Unpacked items are listed only when unpacked printing is on and the label is not
            // PRN.
            int howManyUnpackItems = 0;
            if (!isPRN)
            {
                if (toPrintUnpackItems)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (Prescription p in Unpacked)
                    {
                        if (p.PackType == Consts.UNPACKED)
                        {
                            // The first unpacked item is drawn alone at the unpack_item point, at
                            // offset 0 since the count is still zero, and the rest are joined for
                            // unpack_item2.
                            if (howManyUnpackItems == 0)
                            {
                                if (Settings.Default.PrintGenericName)
                                {
                                    // With PrintGenericName on, AltName is shown in place of
                                    // DrugName, both for the first item and for the joined list.
                                    NGraphics.DrawString(g, points, "unpack_item", string.Format("{0} {1}", p.AltName, p.Dir), x, y + howManyUnpackItems * 3);
                                }
                                else
                                {
                                    NGraphics.DrawString(g, points, "unpack_item", string.Format("{0} {1}", p.DrugName, p.Dir), x, y + howManyUnpackItems * 3);
                                }
                            }
                            else
                            {
                                string itemAndDir = string.Format("{0} {1}", p.DrugName, p.Dir);
                                if (Settings.Default.PrintGenericName)
                                {
                                    itemAndDir = string.Format("{0} {1}", p.AltName, p.Dir);
                                }
                                sb.Append(itemAndDir);
                                sb.Append(", ");
                            }
                            howManyUnpackItems++;
                        }
                    }
                    // For items "A a" and "B b" after the first, the builder holds "A a, B b, ";
                    // Trim drops the last space and Substring drops the trailing comma, giving "A
                    // a, B b".
                    string tmp = sb.ToString().Trim();
                    if (tmp.Length > 2)
                    {
                        NGraphics.DrawString(g, points, "unpack_item2", tmp.Substring(0, tmp.Length - 1), x, y);
                    }
                }
            }
		}

		/// <summary>
		/// Reads the frequency field from the constructor, not the Print parameter, and is true
		/// only for the two R unit-dose frequencies.
		/// </summary>
		private bool IsRPakUnitDose
		{
			get
			{
				return frequency == Consts.R_MONTHLY_UNITDOSE ||
				   frequency == Consts.R_WEEKLY_UNITDOSE;
			}
		}

        #region IComparable Members

        /// <summary>
        /// Keys in order: room value from Utils.ToN (when SortByRoom), LastNameFirstName,
        /// second-label type, dose time ascending, then Order ascending.
        /// </summary>
        public int CompareTo(object obj)
        {
            int rc = 0;
            // A non-FrontLabel argument makes the cast throw InvalidCastException, and a null
            // argument leads to a NullReferenceException when f.foil is read.
            FrontLabel f = (FrontLabel)obj;

            if (SortByRoom)
            {
                // Rooms are compared by their Utils.ToN values, so equal values fall through to
                // the name comparison.
                if (Utils.ToN(foil.Patient.Room) > Utils.ToN(f.foil.Patient.Room))
                {
                    rc = 1;
                    
                }
                else if (Utils.ToN(foil.Patient.Room) == Utils.ToN(f.foil.Patient.Room))
                {
                    rc = 0;
                }
                else
                {
                    rc = -1;
                }
                if (rc == 0)
                {
                    rc = foil.Patient.LastNameFirstName.CompareTo(f.foil.Patient.LastNameFirstName);
                }
            }
            else
            {
                rc = foil.Patient.LastNameFirstName.CompareTo(f.foil.Patient.LastNameFirstName);
            }
            if (rc == 0)
            {
                // A second front label sorts after every other label of the same patient, whichever
                // side of the comparison it is on.
                if (f.FrontLabelType == Consts.SECOND_FRONT_LABEL)
                {
                    if (FrontLabelType == Consts.SECOND_FRONT_LABEL)
                    {
                        rc = 0;
                    }
                    else
                    {
                        rc = -1;
                    }
                }
                else if (FrontLabelType == Consts.SECOND_FRONT_LABEL)
                {
                    rc = 1;
                }
                else if (f.dosetime > dosetime)
                {
                    // Lower dose time sorts first, so an all-dose-times label (-1) comes before
                    // slot 0, and PRN (-2) before both.
                    rc = -1;
                }
                else if (f.dosetime == dosetime)
                {
                    // With equal dose times the method returns at once by Order, skipping the
                    // final return.
                    if (f.Order > Order) return -1;
                    else if (f.Order == Order) return 0;
                    return 1;
                }
                else
                {
                    rc = 1;
                }
            }
            return rc;
        }
        #endregion

        /// <summary>
        /// PackTotal becomes the number of labels in ftLabels with the same week number and patient
        /// Id, this label included when it is in the list; PackSequence is taken as given. For
        /// example, three matching labels and seq 2 print "Pack 2 of 3".
        /// </summary>
        internal void ComputePackSequence(int weekNum, int seq, List<FrontLabel> ftLabels)
        {
            int total = 0;
            foreach (FrontLabel fl in ftLabels)
            {
                if (weekNum == fl.WeekNumber && foil.Patient.Id == fl.foil.Patient.Id) total++;
            }
            this.PackTotal = total;
            this.PackSequence = seq;
        }
    }
}
