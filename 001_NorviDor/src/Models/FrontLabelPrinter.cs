/*
 * Splits one patient foil's prescriptions into the foils to print labels for. prepareFoils gives
 * each special prescription (Sinemet, short course, warfarin, S8 or cytotoxic) its own foil. It
 * then packs the remaining prescriptions due within the packing window into shared foils, capped
 * by a per-foil item limit. prepareFoilsForS8OrWarfarinCytotoxic handles only the special
 * prescriptions. It reuses a foil already in the list that holds a drug with the same
 * three-character code prefix and, for short course and Sinemet, also a matching heading. Both
 * methods append to the caller's list and never remove from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;



namespace NorviDor.Models
{
    public class FrontLabelPrinter
    {
        /// <summary>
        /// Each added foil copies the source foil's patient, alert and label and holds clones of
        /// its prescriptions, not the source prescription objects.
        /// </summary>
        public static void prepareFoils(
           ref List<NorviDor.Foil> foils, NorviDor.Foil foil, NorviDor.Facility fac,
           int maxItem, bool printSelectedDrugOnly, bool printPRN, int MAX_ITEM_WEEKLY_UNITDOSE, DateTime packStartDate, int weeksToPack)
        {

            // A zero limit falls back to 10 items per foil before the patient's own limit is
            // checked.
            if (maxItem == 0) { maxItem = 10; }

            //here use the maxItem from foil patient if it is more than 0
            if (foil.Patient.MaxItemPerBlister > 0)
            {
                maxItem = foil.Patient.MaxItemPerBlister;
            }

            // sinemet + shortcourse + S8 + warfarin + cytotoxic prescription are all regarded as special
            foreach (NorviDor.Prescription p in foil.Prescriptions)
            {
                // Expired or ceased prescriptions, and unselected ones when only selected drugs
                // print, are skipped in both passes.
                if (p.hasExpiredOrCeased)
                    continue;

                if (printSelectedDrugOnly && (p.PrintIt == 0))
                    continue;

                if (!(p.Sinemet || p.Shortcourse || p.Warfarin || p.IsS8Drug || p.IsCytotoxic))
                    continue;
                
                // Each special prescription gets a foil of its own holding a packed clone.
                NorviDor.Prescription ps1 = p.Clone();
                ps1.PackType = NorviDor.Consts.PACKED;
                NorviDor.Foil foil1 = new NorviDor.Foil();

                if (p.Warfarin || p.IsS8Drug || p.IsCytotoxic) // no need to assign 1st/2nd/3rd/4th dose timeslots
                {
                    foil1.Label = foil.Label;
                    foil1.Heading1 = foil.Heading1;
                    foil1.Heading2 = foil.Heading2;
                    foil1.Heading3 = foil.Heading3;
                    foil1.Heading4 = foil.Heading4;
                }
                else
                {
                    // Sinemet and short-course items take doses from timeslots 1-4, and the new
                    // foil's headings are derived from those doses and timeslots.
                    ps1.SetDose1ByTimeslot(ps1.Timeslot1);
                    ps1.SetDose2ByTimeslot(ps1.Timeslot2);
                    ps1.SetDose3ByTimeslot(ps1.Timeslot3);
                    ps1.SetDose4ByTimeslot(ps1.Timeslot4);

                    foil1.SetHeading1ByDose(ps1.Dose1, ps1.Timeslot1);
                    foil1.SetHeading2ByDose(ps1.Dose2, ps1.Timeslot2);
                    foil1.SetHeading3ByDose(ps1.Dose3, ps1.Timeslot3);
                    foil1.SetHeading4ByDose(ps1.Dose4, ps1.Timeslot4);
                }

                foil1.Patient = foil.Patient;
                foil1.Alert = foil.Alert;
                foil1.Label = foil.Label;
                foil1.Prescriptions.Add(ps1);
                foils.Add(foil1);

                // A non-empty Timeslot5 means doses in slots 5-8. For Sinemet and short course
                // these go on a second foil, with slots 5-8 feeding Dose1-4 and Headings 1-4;
                // warfarin, S8 and cytotoxic items get no second foil.
                if (ps1.Timeslot5 != "")
                {
                    if (!p.Warfarin && !p.IsS8Drug && !p.IsCytotoxic)
                    {
                        NorviDor.Prescription ps2 = p.Clone();

                        ps2.PackType = NorviDor.Consts.PACKED;

                        ps2.SetDose1ByTimeslot(ps2.Timeslot5);
                        ps2.SetDose2ByTimeslot(ps2.Timeslot6);
                        ps2.SetDose3ByTimeslot(ps2.Timeslot7);
                        ps2.SetDose4ByTimeslot(ps2.Timeslot8);

                        NorviDor.Foil foil2 = new NorviDor.Foil();
                        foil2.SetHeading1ByDose(ps2.Dose1, ps2.Timeslot5);
                        foil2.SetHeading2ByDose(ps2.Dose2, ps2.Timeslot6);
                        foil2.SetHeading3ByDose(ps2.Dose3, ps2.Timeslot7);
                        foil2.SetHeading4ByDose(ps2.Dose4, ps2.Timeslot8);

                        foil2.Patient = foil.Patient;
                        foil2.Alert = foil.Alert;
                        foil2.Label = foil.Label;
                        foil2.Prescriptions.Add(ps2);
                        foils.Add(foil2);
                    }
                }
            }

            // do normal meds (not warfarin/S8) now
            NorviDor.Foil foilNormal = null;
            // This pass covers everything the first pass did not. It drops unpacked items, PRN
            // items unless printPRN is set, and items with no dosing day in the packing window.
            foreach (NorviDor.Prescription p in foil.Prescriptions)
            {
                if (p.hasExpiredOrCeased)
                    continue;

                if (printSelectedDrugOnly && (p.PrintIt == 0))
                    continue;

                if (p.Sinemet || p.Shortcourse || p.Warfarin || p.IsS8Drug || p.IsCytotoxic)
                    continue;
                
                if (p.PackType == NorviDor.Consts.UNPACKED)
                    continue;

                if (!printPRN && p.PackType == NorviDor.Consts.PRN)
                    continue;
                    
                if (!toBePacked(p, packStartDate, weeksToPack))
                    continue;                   

                // At unit-dose facilities whose frequency code has MONTHLY as its second
                // character, each prescription gets its own foil. Other unit-dose facilities and
                // all multi-dose facilities share foils. A frequency ending in neither suffix adds
                // nothing for normal items.
                if (fac.Frequency.EndsWith(NorviDor.Consts.UNITDOSE))
                {
                    if (fac.Frequency.Substring(1, 1) == NorviDor.Consts.MONTHLY)
                    {
                        NorviDor.Prescription ps1 = p.Clone();
                        NorviDor.Foil foil1 = new NorviDor.Foil();
                        foil.CloneHeadings(foil1);
                        foil1.Patient = foil.Patient;
                        foil1.Alert = foil.Alert;
                        foil1.Label = foil.Label;
                        foil1.Prescriptions.Add(ps1);
                        foils.Add(foil1);                        
                    }
                    else
                    {
                        // A shared foil is opened for the first item and replaced once
                        // MaxItemInAllTimeslot reaches maxItem. With maxItem 10, a foil whose
                        // busiest timeslot already holds 10 items sends the next prescription to a
                        // new foil. Foils join the list as soon as they open, and later additions
                        // still show there.
                        if (foilNormal == null)
                        {
                            foilNormal = new NorviDor.Foil();
                            foil.CloneHeadings(foilNormal);
                            foilNormal.Patient = foil.Patient;
                            foilNormal.Alert = foil.Alert;
                            foilNormal.Label = foil.Label;
                            foils.Add(foilNormal);
                        }
                        else if (foilNormal.MaxItemInAllTimeslot >= maxItem)
                        {
                            foilNormal = new NorviDor.Foil();
                            foil.CloneHeadings(foilNormal);
                            foilNormal.Patient = foil.Patient;
                            foilNormal.Alert = foil.Alert;
                            foilNormal.Label = foil.Label;
                            foils.Add(foilNormal);
                        }

                        NorviDor.Prescription ps1 = p.Clone();
                        foilNormal.Prescriptions.Add(ps1);
                    }
                }
                else if (fac.Frequency.EndsWith(NorviDor.Consts.MULTIDOSE))
                {
                    if (foilNormal == null)
                    {
                        foilNormal = new NorviDor.Foil();
                        foil.CloneHeadings(foilNormal);
                        foilNormal.Patient = foil.Patient;
                        foilNormal.Alert = foil.Alert;
                        foilNormal.Label = foil.Label;
                        foils.Add(foilNormal);
                    }
                    else if (foilNormal.MaxItemInAllTimeslot >= maxItem)
                    {
                        foilNormal = new NorviDor.Foil();
                        foil.CloneHeadings(foilNormal);
                        foilNormal.Patient = foil.Patient;
                        foilNormal.Alert = foil.Alert;
                        foilNormal.Label = foil.Label;
                        foils.Add(foilNormal);
                    }

                    NorviDor.Prescription ps1 = p.Clone();
                    foilNormal.Prescriptions.Add(ps1);
                }
            }
        }

        /// <summary>
        /// Checks each day from packStartDate across weeksToPack whole weeks and returns true at
        /// the first day the prescription is given. With weeksToPack 2 that covers day offsets 0 to
        /// 13; zero or negative weeks give false.
        /// </summary>
        private static bool toBePacked(NorviDor.Prescription p, System.DateTime packStartDate, int weeksToPack)
        {
            bool toBePacked = false;
            int index;
            for (int i = 0; i < weeksToPack; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    index = j + (i * 7);

                    if (p.IsOnThisDay(packStartDate.AddDays(index)))
                    {
                        toBePacked = true;
                        break;
                    }
                }

                if (toBePacked)
                {
                    break;
                }
            }
            return toBePacked;
        }


        //use for S8 and Warfarin and Cytotoxic

        public static void prepareFoilsForS8OrWarfarinCytotoxic(
            ref List<NorviDor.Foil> foils, NorviDor.Foil foil, NorviDor.Facility fac,
            int maxItem, bool printSelectedDrugOnly, bool printPRN, int MAX_ITEM_WEEKLY_UNITDOSE)
        {            

            // Same zero fallback as prepareFoils, but a patient limit above 14 is capped at 14.
            if (maxItem == 0) { maxItem = 10; }

            if (foil.Patient.MaxItemPerBlister > 0 && foil.Patient.MaxItemPerBlister <= 14)
            {
                maxItem = foil.Patient.MaxItemPerBlister;
            }
            else if (foil.Patient.MaxItemPerBlister > 14)
            {
                maxItem = 14; //selecting 15-28 per foil will break the packing as the second foils will not print
            }

            NorviDor.Foil foilSpecial = null;
            foreach (NorviDor.Prescription p in foil.Prescriptions)
            {
                if (p.hasExpiredOrCeased)
                    continue;

                if (printSelectedDrugOnly && (p.PrintIt == 0))
                    continue;

                if (!(p.Sinemet || p.Shortcourse || p.Warfarin || p.IsS8Drug || p.IsCytotoxic))
                    continue;
                                 
                //Find if there is any other foil already holding the same drug
                foilSpecial = null;

                // Only the inner loop breaks, so when several foils match, the last matching one
                // in the list is kept. A code starting with UNKNOWN_DRUG_CODE or shorter than
                // three characters never matches.
                foreach (NorviDor.Foil f in foils)
                {                    
                    foreach (NorviDor.Prescription p2 in f.Prescriptions)
                    {
                        if (p2.hasExpiredOrCeased)
                            continue;

                        if (p2.DrugCode.StartsWith(NorviDor.Consts.UNKNOWN_DRUG_CODE))
                            continue;

                        if (p2.DrugCode.Length < 3)
                            continue; //invalid(or empty) drug code

                        if (p.DrugCode.Length < 3)
                            continue; //invalid(or empty) drug code

                        if (p2.DrugCode.Substring(0, 3) == p.DrugCode.Substring(0, 3))
                        {
                            foilSpecial = f;
                            break;
                        }
                    }
                }

                NorviDor.Prescription ps1 = p.Clone();

                ps1.PackType = NorviDor.Consts.PACKED;

                // Warfarin, S8 and cytotoxic items join the matching foil, or a newly added one,
                // and that foil's label and four headings are overwritten from the source foil.
                if (p.Warfarin || p.IsS8Drug || p.IsCytotoxic)
                {
                    if (foilSpecial == null)
                    {
                        foilSpecial = new NorviDor.Foil();
                        foils.Add(foilSpecial);
                    }

                    foilSpecial.Label = foil.Label;
                    foilSpecial.Heading1 = foil.Heading1;
                    foilSpecial.Heading2 = foil.Heading2;
                    foilSpecial.Heading3 = foil.Heading3;
                    foilSpecial.Heading4 = foil.Heading4;
                }
                else if (p.Shortcourse || p.Sinemet) //add on new item of shortcourse or sinemet
                {
                    ps1.SetDose1ByTimeslot(ps1.Timeslot1);
                    ps1.SetDose2ByTimeslot(ps1.Timeslot2);
                    ps1.SetDose3ByTimeslot(ps1.Timeslot3);
                    ps1.SetDose4ByTimeslot(ps1.Timeslot4);

                    // For Sinemet and short course, the drug-code match above is replaced by a
                    // foil that shares both the drug prefix and at least one heading. The found or
                    // new foil then has its headings set from this item's doses.
                    if (p.Shortcourse || p.Sinemet)
                    {
                        foilSpecial = findIfFoilWithSameHeadings(
                            foils, p.DrugCode,
                            ps1.Timeslot1, ps1.Timeslot2, ps1.Timeslot3, ps1.Timeslot4);
                    }

                    if (foilSpecial == null)
                    {
                        foilSpecial = new NorviDor.Foil();
                        foils.Add(foilSpecial);
                    }

                    foilSpecial.SetHeading1ByDose(ps1.Dose1, ps1.Timeslot1);
                    foilSpecial.SetHeading2ByDose(ps1.Dose2, ps1.Timeslot2);
                    foilSpecial.SetHeading3ByDose(ps1.Dose3, ps1.Timeslot3);
                    foilSpecial.SetHeading4ByDose(ps1.Dose4, ps1.Timeslot4);
                }

                // Whichever foil was chosen takes the source foil's patient, alert and label, so
                // reusing a foil also overwrites these on it.
                foilSpecial.Patient = foil.Patient;
                foilSpecial.Alert = foil.Alert;
                foilSpecial.Label = foil.Label;
                foilSpecial.Prescriptions.Add(ps1);
                
                // Slots 5-8 of Sinemet and short-course items go to a second foil, found or
                // created the same way as the first.
                if (ps1.Timeslot5 != "")
                {
                    if (p.Shortcourse || p.Sinemet)
                    {
                        NorviDor.Prescription ps2 = p.Clone();

                        ps2.PackType = NorviDor.Consts.PACKED;

                        ps2.SetDose1ByTimeslot(ps2.Timeslot5);
                        ps2.SetDose2ByTimeslot(ps2.Timeslot6);
                        ps2.SetDose3ByTimeslot(ps2.Timeslot7);
                        ps2.SetDose4ByTimeslot(ps2.Timeslot8);

                        NorviDor.Foil foilSpecial2 = findIfFoilWithSameHeadings(
                            foils, p.DrugCode,
                            ps2.Timeslot5, ps2.Timeslot6, ps2.Timeslot7, ps2.Timeslot8);

                        if (foilSpecial2 == null)
                        {
                            foilSpecial2 = new NorviDor.Foil();
                            foils.Add(foilSpecial2);
                        }

                        foilSpecial2.SetHeading1ByDose(ps2.Dose1, ps2.Timeslot5);
                        foilSpecial2.SetHeading2ByDose(ps2.Dose2, ps2.Timeslot6);
                        foilSpecial2.SetHeading3ByDose(ps2.Dose3, ps2.Timeslot7);
                        foilSpecial2.SetHeading4ByDose(ps2.Dose4, ps2.Timeslot8);

                        foilSpecial2.Patient = foil.Patient;
                        foilSpecial2.Alert = foil.Alert;
                        foilSpecial2.Label = foil.Label;
                        foilSpecial2.Prescriptions.Add(ps2);
                    }
                }

            }
        }
        /// <summary>
        /// Returns a foil where some heading position equals the matching non-empty argument and
        /// that holds a prescription sharing drugCode's first three characters; otherwise returns
        /// null. Codes starting with UNKNOWN_DRUG_CODE or shorter than three characters never
        /// match. The break leaves only the inner loop, so the last qualifying foil wins: if two
        /// foils share heading1 and both hold a code beginning "ABC", the later one is returned.
        /// </summary>
        private static NorviDor.Foil findIfFoilWithSameHeadings(
            List<NorviDor.Foil> foils, 
            string drugCode, 
            string heading1,
            string heading2,
            string heading3,
            string heading4)
        {
            NorviDor.Foil specialFoil = null;

            foreach (NorviDor.Foil f in foils)
            {
                if (   (f.Heading1 == heading1 && heading1 != "")  
                    || (f.Heading2 == heading2 && heading2 != "")
                    || (f.Heading3 == heading3 && heading3 != "")
                    || (f.Heading4 == heading4 && heading4 != ""))
                {
                    foreach (NorviDor.Prescription p2 in f.Prescriptions)
                    {
                        if (p2.DrugCode.StartsWith(NorviDor.Consts.UNKNOWN_DRUG_CODE))
                            continue;

                        if (drugCode.StartsWith(NorviDor.Consts.UNKNOWN_DRUG_CODE))
                            continue;

                        if (p2.DrugCode.Length < 3)
                            continue; //invalid(or empty) drug code

                        if (drugCode.Length < 3)
                            continue; //invalid(or empty) drug code

                        if (p2.DrugCode.Substring(0, 3) == drugCode.Substring(0, 3))
                        {
                            specialFoil = f;
                            break;
                        }
                    }
                }
            }
            return specialFoil;
        }


    }
}
