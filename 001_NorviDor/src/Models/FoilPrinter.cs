/*
 * Splits one source foil's prescriptions into printable foils that are appended to the caller's
 * list. Both methods first settle the per-foil item limit, then pass over prescriptions that have
 * not expired or ceased and that the print-selection flag lets through. Sinemet, short-course,
 * Warfarin, S8 and cytotoxic items are cloned as PACKED onto foils for them, with Sinemet and
 * short-course doses rebuilt by timeslot and a second foil for timeslots five to eight.
 * prepareFoils then groups the ordinary PACKED items onto shared foils up to the limit.
 * prepareFoilsForS8WarfarinCytotoxic instead merges special items onto foils already in the list.
 */
using System;
using System.Collections.Generic;

namespace NorviDor.Models
{
    public class FoilPrinter
    {
        /// <summary>
        /// A zero maxItem becomes 10; either way maxItem is replaced by the patient's
        /// MaxItemPerBlister when that is positive.
        /// </summary>
        public static void prepareFoils(ref List<Foil> foils, Foil foil, Facility fac, int maxItem, bool printSelectedDrugOnly)
        {
            // The patient's MaxItemPerBlister wins even over a non-zero caller value: caller 8
            // with patient 6 gives 6; caller 0 with patient 0 gives 10.
            if (maxItem == 0)
            {
                maxItem = 10;
            }
            if (foil.Patient.MaxItemPerBlister > 0)
            {
                maxItem = foil.Patient.MaxItemPerBlister;
            }
            //WARFARIN is separated from normal prescription
            //because WARFARIN is counted in 28/30-day cycle
            foreach (Prescription presc in foil.Prescriptions)
            {
                // First pass: each live prescription that carries one of the five special flags
                // gets a foil of its own here; ordinary prescriptions are left for the second
                // loop.
                if (!presc.hasExpiredOrCeased)
                {
                    // With printSelectedDrugOnly false every live prescription passes; with it
                    // true only those whose PrintIt is non-zero pass.
                    if (!printSelectedDrugOnly || presc.PrintIt != 0)  // Only check if it is a user checked to print when in drug selection dlg 
                    {
                        if (presc.Sinemet || presc.Shortcourse || presc.Warfarin || presc.IsS8Drug || presc.IsCytotoxic)
                        {
                            // The clone, not the source prescription, is forced to PACKED and is
                            // the one placed on the new foil.
                            Prescription prescSinemet = presc.Clone();
                            prescSinemet.PackType = Consts.PACKED;
                            // A new foil is made for every qualifying prescription, whichever
                            // special flag it has.
                            Foil warfarinNs8Cyto = new Foil();
                            if (presc.Warfarin || presc.IsS8Drug || presc.IsCytotoxic)
                            {
                                //Prescription of Warfarin, S8 and Cytotoxic should not be checked against timeslots
                                //So reuse original foil's headings
                                warfarinNs8Cyto.Heading1 = foil.Heading1;
                                warfarinNs8Cyto.Heading2 = foil.Heading2;
                                warfarinNs8Cyto.Heading3 = foil.Heading3;
                                warfarinNs8Cyto.Heading4 = foil.Heading4;
                            }
                            else
                            {
                                //For Sinemet, set foil by timeslot order as partner will also follow timeslot order to check
                                //sinemet drugs on foil
                                prescSinemet.SetDose1ByTimeslot(prescSinemet.Timeslot1);
                                prescSinemet.SetDose2ByTimeslot(prescSinemet.Timeslot2);
                                prescSinemet.SetDose3ByTimeslot(prescSinemet.Timeslot3);
                                prescSinemet.SetDose4ByTimeslot(prescSinemet.Timeslot4);
                                warfarinNs8Cyto.SetHeading1ByDose(prescSinemet.Dose1, prescSinemet.Timeslot1);
                                warfarinNs8Cyto.SetHeading2ByDose(prescSinemet.Dose2, prescSinemet.Timeslot2);
                                warfarinNs8Cyto.SetHeading3ByDose(prescSinemet.Dose3, prescSinemet.Timeslot3);
                                warfarinNs8Cyto.SetHeading4ByDose(prescSinemet.Dose4, prescSinemet.Timeslot4);
                            }
                            // Both branches copy patient and label from the source foil, and the
                            // foil joins the caller's list before the second-foil check runs.
                            warfarinNs8Cyto.Patient = foil.Patient;
                            warfarinNs8Cyto.Label = foil.Label;
                            warfarinNs8Cyto.Prescriptions.Add(prescSinemet);
                            foils.Add(warfarinNs8Cyto);

                            // A second foil is made only when the fifth timeslot is non-empty and
                            // the item is not also Warfarin, S8 or cytotoxic. Timeslots five to
                            // eight are then shifted into dose slots one to four. Example: a
                            // Sinemet item with Timeslot5 set adds two foils; a Warfarin item adds
                            // one whatever its timeslots hold.
                            if (prescSinemet.Timeslot5 != "" && !presc.Warfarin && !presc.IsS8Drug && !presc.IsCytotoxic)
                            {
                                Prescription prescSinemet2 = presc.Clone();
                                prescSinemet2.PackType = Consts.PACKED;
                                prescSinemet2.SetDose1ByTimeslot(prescSinemet2.Timeslot5);
                                prescSinemet2.SetDose2ByTimeslot(prescSinemet2.Timeslot6);
                                prescSinemet2.SetDose3ByTimeslot(prescSinemet2.Timeslot7);
                                prescSinemet2.SetDose4ByTimeslot(prescSinemet2.Timeslot8);
                                // Headings on this foil pair each rebuilt dose with Timeslot5 to
                                // Timeslot8, mirroring the first foil's use of timeslots one to
                                // four.
                                Foil warfarinNs82 = new Foil();
                                warfarinNs82.SetHeading1ByDose(prescSinemet2.Dose1, prescSinemet2.Timeslot5);
                                warfarinNs82.SetHeading2ByDose(prescSinemet2.Dose2, prescSinemet2.Timeslot6);
                                warfarinNs82.SetHeading3ByDose(prescSinemet2.Dose3, prescSinemet2.Timeslot7);
                                warfarinNs82.SetHeading4ByDose(prescSinemet2.Dose4, prescSinemet2.Timeslot8);
                                warfarinNs82.Patient = foil.Patient;
                                warfarinNs82.Label = foil.Label;
                                warfarinNs82.Prescriptions.Add(prescSinemet2);
                                foils.Add(warfarinNs82);
                            }
                        }
                    }
                }
            }

            //for now, all non-Warfarin, non-UNIT DOSE medication will be grouped up together in a foil
            Foil foil2 = null;
            // Second pass: each prescription is cloned before any test, so the flags and PackType
            // checked below are read from the copy that goes onto a foil.
            foreach (Prescription pr in foil.Prescriptions)
            {
                Prescription presc = pr.Clone();
                if (!presc.hasExpiredOrCeased)
                {
                    if (!printSelectedDrugOnly || presc.PrintIt != 0)  // Only check if it is a user checked to print when in drug selection dlg 
                    {
                        // Only ordinary items already marked PACKED reach here; special items were
                        // placed in the first pass, and ordinary items with any other pack type
                        // get no foil from this method.
                        if (!presc.Sinemet && !presc.Shortcourse && !presc.Warfarin && !presc.IsS8Drug && !presc.IsCytotoxic &&
                            presc.PackType == Consts.PACKED)
                        {
                            // The facility frequency picks the grouping. Values ending in UNITDOSE
                            // or MULTIDOSE are handled; a frequency ending in neither adds nothing
                            // for ordinary items.
                            if (fac.Frequency.EndsWith(Consts.UNITDOSE))
                            {
                                // special check for Monthly packing fregquency
                                if (fac.Frequency[1].ToString() == Consts.MONTHLY)
                                {
                                    // For unit-dose facilities whose frequency has MONTHLY as its
                                    // second character, every ordinary prescription gets a foil of
                                    // its own with the source headings, and maxItem plays no part.
                                    Foil monthlyFoil = new Foil();
                                    foil.CloneHeadings(monthlyFoil);
                                    monthlyFoil.Patient = foil.Patient;
                                    monthlyFoil.Label = foil.Label;
                                    monthlyFoil.Prescriptions.Add(presc);
                                    foils.Add(monthlyFoil);
                                }
                                else
                                {
                                    //normal pp
                                    if (foil2 == null)
                                    {
                                        // foil2 is the current shared foil. It is created on first
                                        // use and replaced by a fresh one once its
                                        // MaxItemInAllTimeslot reaches maxItem. Example with
                                        // maxItem 10: when the current foil reports 10, the next
                                        // item starts a new foil. Each new foil joins the list
                                        // before it holds any prescription.
                                        foil2 = new Foil();
                                        foil.CloneHeadings(foil2);
                                        foil2.Patient = foil.Patient;
                                        foil2.Label = foil.Label;
                                        foils.Add(foil2);
                                    }
                                    else if (foil2.MaxItemInAllTimeslot >= maxItem)
                                    {
                                        foil2 = new Foil();
                                        foil.CloneHeadings(foil2);
                                        foil2.Patient = foil.Patient;
                                        foil2.Label = foil.Label;
                                        foils.Add(foil2);
                                    }

                                    // foil2 lives across the whole loop, so consecutive ordinary
                                    // items share it until the cap check starts another.
                                    foil2.Prescriptions.Add(presc);
                                }
                            }
                            else if (fac.Frequency.EndsWith(Consts.MULTIDOSE))
                            {
                                // Multi-dose facilities use the same cap-and-spill grouping as
                                // non-monthly unit dose, with no monthly special case.
                                if (foil2 == null)
                                {
                                    foil2 = new Foil();
                                    foil.CloneHeadings(foil2);
                                    foil2.Patient = foil.Patient;
                                    foil2.Label = foil.Label;
                                    foils.Add(foil2);
                                }
                                else if (foil2.MaxItemInAllTimeslot >= maxItem)
                                {
                                    foil2 = new Foil();
                                    foil.CloneHeadings(foil2);
                                    foil2.Patient = foil.Patient;
                                    foil2.Label = foil.Label;
                                    foils.Add(foil2);
                                }

                                foil2.Prescriptions.Add(presc);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same item-limit rule and the same filtering as prepareFoils, but handles
        /// only the five special kinds; ordinary prescriptions are not placed anywhere by this
        /// method. Each special item may join a foil already in the caller's list, including one
        /// added earlier in this call, instead of always getting a new foil.
        /// </summary>
        public static void prepareFoilsForS8WarfarinCytotoxic(ref List<Foil> foils, Foil foil, Facility fac, int maxItem, bool printSelectedDrugOnly)
        {
            if (maxItem == 0)
            {
                maxItem = 10;
            }
            if (foil.Patient.MaxItemPerBlister > 0)
            {
                maxItem = foil.Patient.MaxItemPerBlister;
            }
            //WARFARIN is separated from normal prescription
            //because WARFARIN is counted in 28/30-day cycle
            foreach (Prescription presc in foil.Prescriptions)
            {
                if (!presc.hasExpiredOrCeased)
                {
                    if (!printSelectedDrugOnly || presc.PrintIt != 0)  // Only check if it is a user checked to print when in drug selection dlg 
                    {
                        if (presc.Sinemet || presc.Shortcourse || presc.Warfarin || presc.IsS8Drug || presc.IsCytotoxic)
                        {
                            Prescription prescSinemet = presc.Clone();
                            prescSinemet.PackType = Consts.PACKED;
                            // The search picks the last foil in the list holding a live
                            // prescription whose drug code shares its first three characters with
                            // this one, because break leaves only the inner loop. Codes starting
                            // with UNKNOWN_DRUG_CODE or shorter than three characters never match.
                            // Example: ABC01 on foil A and ABC02 on foil C send an ABC99 item to
                            // C.
                            Foil foilForThisPresc = null;
                            foreach (Foil f in foils)
                            {
                                foreach (Prescription p in f.Prescriptions)
                                {
                                    // Only Compare Drug Code (first 3 chars)
                                    if (!p.hasExpiredOrCeased &&
                                        !p.DrugCode.StartsWith(Consts.UNKNOWN_DRUG_CODE) &&
                                        p.DrugCode.Length >= 3 &&
                                        presc.DrugCode.Length >= 3 &&
                                        p.DrugCode.Substring(0, 3) == presc.DrugCode.Substring(0, 3))
                                    {
                                        foilForThisPresc = f;   // We find foil with same heading(including no heading)
                                        break;
                                    }
                                }
                            }
                            // Warfarin, S8 and cytotoxic items keep that match, or get a new foil
                            // appended when none was found. The chosen foil's four headings are
                            // overwritten with the source foil's, even when it is an existing
                            // foil.
                            if (presc.Warfarin || presc.IsS8Drug || presc.IsCytotoxic)
                            {
                                if (foilForThisPresc == null)
                                {
                                    foilForThisPresc = new Foil();
                                    foils.Add(foilForThisPresc);
                                }
                                foilForThisPresc.Label = foil.Label;
                                //Prescription of Warfarin, S8 and Cytotoxic should not be checked against timeslots
                                //So reuse original foil's headings
                                foilForThisPresc.Heading1 = foil.Heading1;
                                foilForThisPresc.Heading2 = foil.Heading2;
                                foilForThisPresc.Heading3 = foil.Heading3;
                                foilForThisPresc.Heading4 = foil.Heading4;
                            }
                            else if (presc.Shortcourse || presc.Sinemet)
                            {
                                //For Sinemet and Shortcourse, set foil by timeslot order as we can find a foil with same letter heading
                                //and finally it will follow timeslot order to display sinemet and shortcourse drugs on foil
                                prescSinemet.SetDose1ByTimeslot(prescSinemet.Timeslot1);
                                prescSinemet.SetDose2ByTimeslot(prescSinemet.Timeslot2);
                                prescSinemet.SetDose3ByTimeslot(prescSinemet.Timeslot3);
                                prescSinemet.SetDose4ByTimeslot(prescSinemet.Timeslot4);
                                if (presc.Shortcourse || presc.Sinemet)
                                {
                                    foilForThisPresc = findIfFoilWithSameHeadings(foils, presc.DrugCode,
                                        prescSinemet.Timeslot1, prescSinemet.Timeslot2,
                                        prescSinemet.Timeslot3, prescSinemet.Timeslot4);
                                }
                                if (foilForThisPresc == null)
                                {
                                    foilForThisPresc = new Foil();
                                    foils.Add(foilForThisPresc);
                                }
                                // The chosen foil, new or existing, has its headings reset from
                                // this prescription's rebuilt doses and timeslots.
                                foilForThisPresc.SetHeading1ByDose(prescSinemet.Dose1, prescSinemet.Timeslot1);
                                foilForThisPresc.SetHeading2ByDose(prescSinemet.Dose2, prescSinemet.Timeslot2);
                                foilForThisPresc.SetHeading3ByDose(prescSinemet.Dose3, prescSinemet.Timeslot3);
                                foilForThisPresc.SetHeading4ByDose(prescSinemet.Dose4, prescSinemet.Timeslot4);
                            }
                            // Label and patient come from the source foil whichever foil was
                            // chosen, and then the PACKED clone is added to it.
                            foilForThisPresc.Label = foil.Label;
                            foilForThisPresc.Patient = foil.Patient;
                            foilForThisPresc.Prescriptions.Add(prescSinemet);

                            // Only Sinemet and short-course items with a non-empty fifth timeslot
                            // get a second clone for timeslots five to eight. It is matched to an
                            // existing foil the same way or placed on a new one; Warfarin, S8 and
                            // cytotoxic items stay on a single foil.
                            if (prescSinemet.Timeslot5 != "")
                            {
                                if (presc.Shortcourse || presc.Sinemet)
                                {
                                    Prescription prescSinemet2 = presc.Clone();
                                    prescSinemet2.PackType = Consts.PACKED;
                                    prescSinemet2.SetDose1ByTimeslot(prescSinemet2.Timeslot5);
                                    prescSinemet2.SetDose2ByTimeslot(prescSinemet2.Timeslot6);
                                    prescSinemet2.SetDose3ByTimeslot(prescSinemet2.Timeslot7);
                                    prescSinemet2.SetDose4ByTimeslot(prescSinemet2.Timeslot8);
                                    Foil foilForThisPresc2 = findIfFoilWithSameHeadings(foils, presc.DrugCode,
                                        prescSinemet2.Timeslot5, prescSinemet2.Timeslot6,
                                        prescSinemet2.Timeslot7, prescSinemet2.Timeslot8);
                                    if (foilForThisPresc2 == null)
                                    {
                                        foilForThisPresc2 = new Foil();
                                        foils.Add(foilForThisPresc2);
                                    }
                                    foilForThisPresc2.SetHeading1ByDose(prescSinemet2.Dose1, prescSinemet2.Timeslot5);
                                    foilForThisPresc2.SetHeading2ByDose(prescSinemet2.Dose2, prescSinemet2.Timeslot6);
                                    foilForThisPresc2.SetHeading3ByDose(prescSinemet2.Dose3, prescSinemet2.Timeslot7);
                                    foilForThisPresc2.SetHeading4ByDose(prescSinemet2.Dose4, prescSinemet2.Timeslot8);

                                    foilForThisPresc2.Patient = foil.Patient;
                                    foilForThisPresc2.Label = foil.Label;
                                    foilForThisPresc2.Prescriptions.Add(prescSinemet2);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the last foil in the list that shares at least one non-empty heading in the same
        /// position and holds a drug with the same three-character code. Empty headings never
        /// match. Codes shorter than three characters never match.
        /// </summary>
        private static Foil findIfFoilWithSameHeadings(List<Foil> foils, string drugCode, string heading1, string heading2, string heading3, string heading4)
        {
            Foil foundFoil = null;
            foreach (Foil f in foils)
            {
                if ((f.Heading1 == heading1 && heading1 != "") ||
                    (f.Heading2 == heading2 && heading2 != "")||
                    (f.Heading3 == heading3 && heading3 != "") ||
                    (f.Heading4 == heading4 && heading4 != ""))
                {
                    foreach (Prescription p in f.Prescriptions)
                    {
                        // Unlike the code match in prepareFoilsForS8WarfarinCytotoxic, expired or
                        // ceased prescriptions and codes starting with UNKNOWN_DRUG_CODE still
                        // count here.
                        if (p.DrugCode.Length >= 3 && drugCode.Length >= 3 &&
                            p.DrugCode.Substring(0,3) == drugCode.Substring(0,3))
                        {
                            foundFoil = f;
                            break;
                        }
                    }
                }
            }
            // Null when the list is empty or no foil qualifies.
            return foundFoil;
        }
    }
}
