/*
 * Builds a dsMedProfile dataset of patient and medication rows for printed reports, plus a
 * per-foil grid of eight dose columns. oTableMAR fills its label columns from foil headings and
 * from Sinemet or short-course timeslots. It then sums doses into the matching columns and copies
 * both into a DataRow. PackingDeliveryData and PatientCheckingSheetData each do all their work in
 * the constructor: load patients and write Patient rows, collect packs of active foils, number
 * those packs per patient and type, then write MedProfile rows. Callers then read the finished
 * dataset through DataSource.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace NorviDor.Models
{
    /// <summary>
    /// Holds up to eight time columns: labels[i] names column i and timeslots[i] is the summed dose
    /// under it. Both arrays stay at length 8, which SetupDataRow relies on. State carries over
    /// between ProcessFoil calls, so labels and sums build up across foils until a new instance is
    /// made.
    /// </summary>
    public class oTableMAR
    {
        public double[] timeslots;
        public string[] labels;
        public Patient Patient { get; set; }

        public oTableMAR()
        {
            timeslots = new double[8];
            labels = new string[8];

            // Each label starts as an empty string, not null; the free-column tests compare
            // against "" and findPosition and isNewHeading call ToLower on every label.
            for (int i = 0; i < timeslots.Length; i++)
            {
                timeslots[i] = 0;
                labels[i] = "";
            }
        }

        /// <summary>
        /// Works in two passes over foil.Prescriptions. The first fills free label columns, first
        /// from the foil's four headings and then from the eight timeslots of each live Sinemet or
        /// short-course prescription, whatever its pack type. The second adds the doses of live
        /// prescriptions whose PackType equals packType into the columns whose label matches,
        /// ignoring case. Headings and timeslots must be non-null because they are lowered for
        /// comparison.
        /// </summary>
        public void ProcessFoil(Foil foil, string packType)
        {
            // k counts which heading is tried next. It moves on only when it reaches a free
            // column, so headings are offered in order. A heading that is already present uses up
            // its turn without taking the column, so the next heading can still take that column.
            int k = 1;
            // Worked case: labels start as "08:00" then empty, and the foil headings are "08:00",
            // "12:00", "", "". At j=1, Heading1 already exists, so k becomes 2 without filling.
            // Heading2 then takes column 1. At j=2 the two empty headings each use a turn, because
            // isNewHeading("") is false while column 2 is still empty.
            int j;

            //构建动态时间列
            for (j = 0; j < labels.Length; j++)
            {
                // With two labels already set, j=0 and j=1 are skipped and Heading1 is tried at j=2.
                // If it takes that column, Heading2 is tried at j=3, otherwise also at j=2. Only
                // four foil headings can be added on each call.
                if (labels[j] == "" && k == 1)
                {
                    if (isNewHeading(foil.Heading1))
                    {
                        labels[j] = foil.Heading1;
                    }
                    k++;
                }
                if (labels[j] == "" && k == 2)
                {
                    if (isNewHeading(foil.Heading2))
                    {
                        labels[j] = foil.Heading2;
                    }
                    k++;
                }
                if (labels[j] == "" && k == 3)
                {
                    if (isNewHeading(foil.Heading3))
                    {
                        labels[j] = foil.Heading3;
                    }
                    k++;
                }
                if (labels[j] == "" && k == 4)
                {
                    if (isNewHeading(foil.Heading4))
                    {
                        labels[j] = foil.Heading4;
                    }
                    k++;
                }
            }

            int i; 
            // Each qualifying prescription only gets the columns the foil headings left free. With
            // four headings set, at most four of its eight timeslots can get a column. A timeslot
            // that finds no free column is never labelled, and its dose is dropped later.
            foreach (Prescription p in foil.Prescriptions)
            {
                // Expired or ceased prescriptions add no labels here and, by the same test below,
                // no doses.
                if (p.hasExpiredOrCeased) { continue; }

                if (p.Sinemet || p.Shortcourse)
                {
                    // k restarts at 1 for each prescription, so every qualifying prescription
                    // offers all eight timeslots again; ones already present only use up a turn.
                    k = 1;
                    for (i = 0; i < labels.Length; i++)
                    {
                        if (labels[i] == "" && k == 1)
                        {
                            if (isNewHeading(p.Timeslot1))
                            {
                                labels[i] = p.Timeslot1;
                            }
                            k++;
                        }
                        if (labels[i] == "" && k == 2)
                        {
                            if (isNewHeading(p.Timeslot2))
                            {
                                labels[i] = p.Timeslot2;
                            }
                            k++;
                        }
                        if (labels[i] == "" && k == 3)
                        {
                            if (isNewHeading(p.Timeslot3))
                            {
                                labels[i] = p.Timeslot3;
                            }
                            k++;
                        }
                        if (labels[i] == "" && k == 4)
                        {
                            if (isNewHeading(p.Timeslot4))
                            {
                                labels[i] = p.Timeslot4;
                            }
                            k++;
                        }
                        if (labels[i] == "" && k == 5)
                        {
                            if (isNewHeading(p.Timeslot5))
                            {
                                labels[i] = p.Timeslot5;
                            }
                            k++;
                        }
                        if (labels[i] == "" && k == 6)
                        {
                            if (isNewHeading(p.Timeslot6))
                            {
                                labels[i] = p.Timeslot6;
                            }
                            k++;
                        }
                        if (labels[i] == "" && k == 7)
                        {
                            if (isNewHeading(p.Timeslot7))
                            {
                                labels[i] = p.Timeslot7;
                            }
                            k++;
                        }
                        if (labels[i] == "" && k == 8)
                        {
                            if (isNewHeading(p.Timeslot8))
                            {
                                labels[i] = p.Timeslot8;
                            }
                            k++;
                        }
                    }
                }
            }

            double dose;
            foreach (Prescription p in foil.Prescriptions)
            {
                if (p.hasExpiredOrCeased) { continue; }

                // A prescription of another pack type may already have labelled columns in the
                // first pass, but it adds no dose here.
                if (p.PackType != packType) { continue; }

                if (p.Shortcourse || p.Sinemet)
                {
                    // When a prescription is both Sinemet and short-course, the Sinemet dose wins
                    // because it is assigned last. The same dose is added once for each timeslot
                    // that finds a column, so two timeslots naming one column add it twice there.
                    // A dose of zero or less adds nothing.
                    dose = 0;
                    if(p.Shortcourse) { dose = p.ShortCourseDose; }
                    if(p.Sinemet) { dose = p.SinemetDose; }

                    // findPosition returns -1 for an empty timeslot or one with no column; the
                    // slot > -1 tests skip those and keep every index inside the array.
                    int slot1 = findPosition(p.Timeslot1); 
                    int slot2 = findPosition(p.Timeslot2);
                    int slot3 = findPosition(p.Timeslot3);
                    int slot4 = findPosition(p.Timeslot4);
                    int slot5 = findPosition(p.Timeslot5);
                    int slot6 = findPosition(p.Timeslot6);
                    int slot7 = findPosition(p.Timeslot7);
                    int slot8 = findPosition(p.Timeslot8);
                    
                    if(dose > 0 && slot1 > -1) {timeslots[slot1] += dose; }
                    if (dose > 0 && slot2 > -1) { timeslots[slot2] += dose; }
                    if (dose > 0 && slot3 > -1) { timeslots[slot3] += dose; }
                    if (dose > 0 && slot4 > -1) { timeslots[slot4] += dose; }
                    if (dose > 0 && slot5 > -1) { timeslots[slot5] += dose; }
                    if (dose > 0 && slot6 > -1) { timeslots[slot6] += dose; }
                    if (dose > 0 && slot7 > -1) { timeslots[slot7] += dose; }
                    if (dose > 0 && slot8 > -1) { timeslots[slot8] += dose; }
                }
                else if(p.Warfarin || p.Insulin || p.IsS8Drug)
                {
                    // These prescriptions, like the plain ones below, map Dose1 to Dose4 onto the
                    // columns labelled with their own foil's Heading1 to Heading4. Example: if
                    // Heading2 "12:00" sits in column 3 and Dose2 is 0.5, timeslots[3] grows by
                    // 0.5.
                    int slot1 = findPosition(p.Foil.Heading1);
                    int slot2 = findPosition(p.Foil.Heading2);
                    int slot3 = findPosition(p.Foil.Heading3);
                    int slot4 = findPosition(p.Foil.Heading4);

                    if (p.Dose1 > 0 && slot1 > -1) { timeslots[slot1] += p.Dose1; }
                    if (p.Dose2 > 0 && slot2 > -1) { timeslots[slot2] += p.Dose2; }
                    if (p.Dose3 > 0 && slot3 > -1) { timeslots[slot3] += p.Dose3; }
                    if (p.Dose4 > 0 && slot4 > -1) { timeslots[slot4] += p.Dose4; }
                }
                else
                {
                    if (p.PackType != packType) { continue; }

                    int slot1 = findPosition(p.Foil.Heading1);
                    int slot2 = findPosition(p.Foil.Heading2);
                    int slot3 = findPosition(p.Foil.Heading3);
                    int slot4 = findPosition(p.Foil.Heading4);

                    if (p.Dose1 > 0 && slot1 > -1) { timeslots[slot1] += p.Dose1; }
                    if (p.Dose2 > 0 && slot2 > -1) { timeslots[slot2] += p.Dose2; }
                    if (p.Dose3 > 0 && slot3 > -1) { timeslots[slot3] += p.Dose3; }
                    if (p.Dose4 > 0 && slot4 > -1) { timeslots[slot4] += p.Dose4; }
                }
            }
        }

        /// <summary>
        /// Returns the index of the first label equal to heading ignoring case, or -1 when heading
        /// is empty or nothing matches. The early return matters: free labels are empty strings, so
        /// without it an empty heading would match the first free column.
        /// </summary>
        private int findPosition(string heading)
        {
            int t = -1;
            if (heading == "")
            {
                return t;
            }

            for (int i = 0; i < labels.Length; i++)
            {
                if (labels[i].ToLower() == heading.ToLower())
                {
                    t = i;
                    break;
                }
            }

            return t;
        }

        /// <summary>
        /// True when no label equals heading ignoring case. An empty heading counts as not new
        /// while any column is still free, which keeps empty headings and timeslots out of the
        /// labels; once all eight hold text no column is left to take it anyway.
        /// </summary>
        private bool isNewHeading(string heading)
        {
            bool isNew = true;
            for (int i = 0; i < labels.Length; i++)
            {
                if (labels[i].ToLower() == heading.ToLower())
                {
                    isNew = false;
                    break;
                }
            }
            return isNew;
        }

        /// <summary>
        /// Copies the eight columns into a row that must have Heading1 to Heading8 and Timeslot1 to
        /// Timeslot8 columns. Labels go in as they are and sums are formatted by
        /// Prescription.doseStr. When that formatter returns an empty string, the cell shows "X"
        /// instead.
        /// </summary>
        internal void SetupDataRow(DataRow row)
        {
            for (int i = 0; i < 8; i++)
            {
                string key = string.Format("Heading{0}", i + 1);
                row[key] = labels[i];
                key = string.Format("Timeslot{0}", i + 1);
                string doseStr = NorviDor.Prescription.doseStr(timeslots[i]);
                if (doseStr == "")
                {
                    doseStr = "X";
                }
                row[key] = doseStr;
            }
        }
    }

    public class PackingDateRange
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }

    /// <summary>
    /// Builds a dataset with one Patient row per requested ID and one MedProfile row per foil pack,
    /// without drug detail. DrugCode is left empty and the pack's Label fills GroupName. The load
    /// methods set the patients and foilPacks fields themselves and also return them.
    /// </summary>
    public class PackingDeliveryData
    {
        private dsMedProfile ds;
        private List<Patient> patients;
        private List<FoilPack> foilPacks;

        public PackingDeliveryData(List<int> ListPatientIDs, Printer.REPORT_INFO_TYPE reportType)
        {
            Pharmacy phy = Utils.GetPharmacy();
            this.ds = new dsMedProfile();
            DataTable tbPat = this.ds.Tables["Patient"];
            DataTable tbMed = this.ds.Tables["MedProfile"];

            // Order matters: foil packs come from the loaded patients, and resetTotalPackCount
            // must run before the rows are written because FoilId takes the PackSequence it
            // assigns.
            this.patients = loadPatients(ListPatientIDs, phy, tbPat);
            this.foilPacks = loadFoilPacks(this.patients, reportType, tbMed);
            this.resetTotalPackCount(this.patients, this.foilPacks);

            // RowId counts up from 1 across all patients in list order; two patients with three
            // and two packs give RowIds 1 to 5.
            int i = 1;
            foreach (FoilPack foilPack in this.foilPacks)
            {
                DataRow newRow = tbMed.NewRow();

                newRow["PatId"] = foilPack.PatientID;
                newRow["FoilId"] = foilPack.PackSequence;
                newRow["RowId"] = i++;
                newRow["FoilName"] = foilPack.FoilLabel;
                newRow["DrugCode"] = "";
                newRow["GroupName"] = foilPack.Label;
                newRow["PackTypeOrder"] = foilPack.PackOrder;

                tbMed.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// For each patient, a first pass counts that patient's packs of each of the four types. A
        /// second pass numbers them from 1 within each type, in list order. Example: packs PACKED,
        /// PRN, PACKED get PackSequence/TotalPack 1/2, 1/1 and 2/2. Every pack of the patient gets
        /// PackName from Label. Work grows with patients times packs.
        /// </summary>
        private void resetTotalPackCount(List<Patient> patients, List<FoilPack> foilPacks)
        {
            foreach (Patient p in patients)
            {
                int normalCount = 0;
                int unpackedCount = 0;
                int prnCount = 0;
                int shortcourseCount = 0;
                foreach (FoilPack fp in foilPacks)
                {
                    if (fp.PatientID == p.Id)
                    {
                        if (fp.PackType == FOILPACK_TYPE.PACKED) { normalCount++; }
                        if (fp.PackType == FOILPACK_TYPE.PRN) { prnCount++; }
                        if (fp.PackType == FOILPACK_TYPE.SHORTCOURSE) { shortcourseCount++; }
                        if (fp.PackType == FOILPACK_TYPE.UNPACKED) { unpackedCount++; }
                    }
                }

                int normalIndex = 1;
                int unpackedIndex = 1;
                int prnIndex = 1;
                int shortcourseIndex = 1;
                foreach (FoilPack fp in foilPacks)
                {
                    if (fp.PatientID == p.Id)
                    {
                        if (fp.PackType == FOILPACK_TYPE.PACKED)
                        {
                            fp.PackSequence = normalIndex++;
                            fp.TotalPack = normalCount;
                        }
                        if (fp.PackType == FOILPACK_TYPE.PRN)
                        {
                            fp.PackSequence = prnIndex++;
                            fp.TotalPack = prnCount;
                        }
                        if (fp.PackType == FOILPACK_TYPE.SHORTCOURSE)
                        {
                            fp.PackSequence = shortcourseIndex++;
                            fp.TotalPack = shortcourseCount;
                        }
                        if (fp.PackType == FOILPACK_TYPE.UNPACKED)
                        {
                            fp.PackSequence = unpackedIndex++;
                            fp.TotalPack = unpackedCount;
                        }

                        fp.PackName = fp.Label;
                    }
                }
            }
        }

        /// <summary>
        /// Only foils whose Status is true contribute. Each one is split into packs by
        /// FoilPacksRequired, using the user's maximum items per blister and the report type. Packs
        /// are appended by patient, then by foil, and this order later sets RowId and PackSequence.
        /// </summary>
        private List<FoilPack> loadFoilPacks(List<Patient> patients, Printer.REPORT_INFO_TYPE reportType, DataTable tbMed)
        {
            foilPacks = new List<FoilPack>();
            foreach (Patient p in patients)
            {
                foreach (Foil f in p.Foils)
                {
                    if (f.Status)
                    {
                        List<FoilPack> fps = f.FoilPacksRequired(fmPPP.userSettings.FrontLabelMaxItemPerBilster, reportType);

                        if (fps.Count > 0)
                        {
                            foilPacks.AddRange(fps);
                        }
                    }
                }
            }
            return foilPacks;
        }

        /// <summary>
        /// Looks up each ID in input order and writes one Patient row. Every ID must resolve to a
        /// patient with a facility, since Id and Facility.Name are read directly.
        /// </summary>
        private List<Patient> loadPatients(List<int> ListPatientIDs, Pharmacy phy, DataTable tbPat)
        {
            patients = new List<Patient>();
            foreach (int pID in ListPatientIDs)
            {
                Patient p = Patient.FindById(pID);
                patients.Add(p);

                DataRow newRow = tbPat.NewRow();
                newRow["PatId"] = p.Id;
                newRow["FirstName"] = p.Firstname;
                newRow["LastName"] = p.Lastname;
                newRow["FullName"] = p.Fullname;
                // Last and first name are joined with no separator, so Smith and Ann give
                // SmithAnn.
                newRow["SortField"] = p.Lastname + p.Firstname;
                newRow["FacilityName"] = p.Facility.Name;
                newRow["PharmName"] = phy.Name;
                // Carriage returns become spaces and line feeds are dropped, so a CRLF break turns
                // into one space and the address stays on one line.
                newRow["PharmAddress"] = phy.Address.Replace("\r", " ").Replace("\n", "");
                newRow["PharmPhone"] = phy.Phone;
                tbPat.Rows.Add(newRow);
            }
            return patients;
        }

        public dsMedProfile DataSource
        {
            get
            {
                return this.ds;
            }
        }
    }

    /// <summary>
    /// Builds the checking-sheet dataset. Patient rows carry photo, allergies, doctor and carer
    /// details. MedProfile rows come one per live prescription in each foil pack, with doses, slot
    /// labels, pack-type tags, drug photo and warnings.
    /// </summary>
    public class PatientCheckingSheetData
    {
        private dsMedProfile ds;
        private List<Patient> patients;
        private List<FoilPack> foilPacks;

        public PatientCheckingSheetData(List<int> ListPatientIDs, bool byDoseTime, Printer.REPORT_INFO_TYPE reportType, DateTime packStartDate, bool noIndication)
        {
            Pharmacy phy = Utils.GetPharmacy();
            this.ds = new dsMedProfile();
            DataTable tbPat = this.ds.Tables["Patient"];
            DataTable tbMed = this.ds.Tables["MedProfile"];

            this.patients = loadPatients(ListPatientIDs, phy, tbPat);
            // byDoseTime switches to one pack per timeslot. Packs must be numbered before
            // loadDrugs, because loadDrugs copies the PackName set by resetTotalPackCount into
            // GroupName.
            this.foilPacks = loadFoilPacks(this.patients, byDoseTime, reportType);
            this.resetTotalPackCount(this.patients, this.foilPacks);
            this.loadDrugs(this.foilPacks, tbMed, packStartDate, reportType, noIndication);
        }

        /// <summary>
        /// Uses the same numbering as in PackingDeliveryData: per patient, a 1-based PackSequence
        /// and TotalPack within each of the four types, with PackName taken from Label.
        /// </summary>
        private void resetTotalPackCount(List<Patient> patients, List<FoilPack> foilPacks)
        {
            foreach (Patient p in patients)
            {
                int normalCount = 0;
                int unpackedCount = 0;
                int prnCount = 0;
                int shortcourseCount = 0;
                foreach (FoilPack fp in foilPacks)
                {
                    if (fp.PatientID == p.Id)
                    {
                        if (fp.PackType == FOILPACK_TYPE.PACKED) { normalCount++; }
                        if (fp.PackType == FOILPACK_TYPE.PRN) { prnCount++; }
                        if (fp.PackType == FOILPACK_TYPE.SHORTCOURSE) { shortcourseCount++; }
                        if (fp.PackType == FOILPACK_TYPE.UNPACKED) { unpackedCount++; }
                    }
                }

                int normalIndex = 1;
                int unpackedIndex = 1;
                int prnIndex = 1;
                int shortcourseIndex = 1;
                foreach (FoilPack fp in foilPacks)
                {
                    if (fp.PatientID == p.Id)
                    {
                        if (fp.PackType == FOILPACK_TYPE.PACKED)
                        {
                            fp.PackSequence = normalIndex++;
                            fp.TotalPack = normalCount;
                        }
                        if (fp.PackType == FOILPACK_TYPE.PRN)
                        {
                            fp.PackSequence = prnIndex++;
                            fp.TotalPack = prnCount;
                        }
                        if (fp.PackType == FOILPACK_TYPE.SHORTCOURSE)
                        {
                            fp.PackSequence = shortcourseIndex++;
                            fp.TotalPack = shortcourseCount;
                        }
                        if (fp.PackType == FOILPACK_TYPE.UNPACKED)
                        {
                            fp.PackSequence = unpackedIndex++;
                            fp.TotalPack = unpackedCount;
                        }

                        fp.PackName = fp.Label;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one MedProfile row per prescription of each pack and skips expired or ceased
        /// ones. RowId counts from 1 over written rows only. It also sets PackStartDate on each
        /// written prescription, so the prescription objects change as a side effect.
        /// </summary>
        private void loadDrugs(List<FoilPack> foilPacks, DataTable tbMed, DateTime packStartDate, Printer.REPORT_INFO_TYPE reportType, bool noIndication)
        {
            int rowID = 1;
            foreach (FoilPack fp in foilPacks)
            {
                foreach (Prescription p in fp.Prescriptions)
                {
                    Foil f = p.Foil;
                    Patient pat = f.Patient;
                    Drug drugData = null;

                    // The drug lookup runs before the expiry test, so it also happens for
                    // prescriptions that are then skipped. An empty DrugCode leaves drugData null.
                    if (p.DrugCode != "")
                    {
                        drugData = Drug.FindByCode2(p.DrugCode);
                    }

                    if (p.hasExpiredOrCeased) { continue; }

                    DataRow newRow = tbMed.NewRow();
                    // Both orders are wrapped in dashes, so pack order 2 and prescription order 5
                    // give "-2-5-".
                    newRow["SortOrder"] = string.Format("-{0}-{1}-", fp.SortOrder, p.SortOrder);
                    newRow["PatId"] = pat.Id;
                    newRow["FoilId"] = f.Id;
                    newRow["RowId"] = rowID++;
                    newRow["FoilName"] = f.Label;
                    if (fp.PackName == "PRN")
                    {
                        newRow["GroupName"] = "PRN";
                    }
                    else
                    {
                        newRow["GroupName"] = fp.PackName;
                    }
                    newRow["PackTypeOrder"] = fp.PackOrder;

                    newRow["DrugCode"] = p.DrugCode;
                    newRow["DrugName"] = p.DrugName;
                    newRow["AltName"] = p.AltName.ToZ();
                    newRow["Marking"] = p.Marking;
                    newRow["Shape"] = p.Shape;
                    newRow["Colour"] = p.Colour;

                    newRow["timeslot1"] = p.Dose1z;
                    newRow["timeslot2"] = p.Dose2z;
                    newRow["timeslot3"] = p.Dose3z;
                    newRow["timeslot4"] = p.Dose4z;
                    newRow["timeslot5"] = p.Dose5z;
                    newRow["timeslot6"] = p.Dose6z;
                    newRow["timeslot7"] = p.Dose7z;
                    newRow["timeslot8"] = p.Dose8z;
                    // The timeslot columns take the DoseNz values, while dz1 to dz8 take each dose
                    // rounded up: 0.5 gives 1 and 0 stays 0.
                    newRow["dz1"] = Math.Ceiling(p.Dose1);
                    newRow["dz2"] = Math.Ceiling(p.Dose2);
                    newRow["dz3"] = Math.Ceiling(p.Dose3);
                    newRow["dz4"] = Math.Ceiling(p.Dose4);
                    newRow["dz5"] = Math.Ceiling(p.Dose5);
                    newRow["dz6"] = Math.Ceiling(p.Dose6);
                    newRow["dz7"] = Math.Ceiling(p.Dose7);
                    newRow["dz8"] = Math.Ceiling(p.Dose8);

                    newRow["direction"] = p.Dir;

                    // The first true flag in this order names the row: Sinemet, short course,
                    // warfarin, Schedule 8, cytotoxic. Only the last two get a PRN prefix. Rows
                    // with none of these flags, insulin included, use zPackType.
                    if (p.Sinemet)
                    {
                        newRow["packtype"] = "Sinemet";
                    }
                    else if (p.Shortcourse)
                    {
                        newRow["packtype"] = "Shortcourse";
                    }
                    else if (p.Warfarin)
                    {
                        newRow["packtype"] = "Warfarin";
                    }
                    else if (p.IsS8Drug)
                    {
                        if (p.IsPRN)
                        {
                            newRow["packtype"] = "PRN - Schedule 8";
                        }
                        else
                        {
                            newRow["packtype"] = "Schedule 8";
                        }
                    }
                    else if (p.IsCytotoxic)
                    {
                        if (p.IsPRN)
                        {
                            newRow["packtype"] = "PRN - Cytotoxic";
                        }
                        else
                        {
                            newRow["packtype"] = "Cytotoxic";
                        }
                    }
                    else
                    {
                        newRow["packtype"] = p.zPackType;
                    }

                    newRow["SlotLabel1"] = f.Heading1;
                    newRow["SlotLabel2"] = f.Heading2;
                    newRow["SlotLabel3"] = f.Heading3;
                    newRow["SlotLabel4"] = f.Heading4;
                    newRow["SlotLabel5"] = f.Heading5;
                    newRow["SlotLabel6"] = f.Heading6;
                    newRow["SlotLabel7"] = f.Heading7;
                    newRow["SlotLabel8"] = f.Heading8;

                    newRow["FontColor"] = p.FontColor;
                    newRow["FontBlue"] = p.FontBlue;
                    newRow["FontGreen"] = p.FontGreen;
                    newRow["FontRed"] = p.FontRed;

                    newRow["altbrands"] = p.AltBrands;
                    newRow["prescriber"] = p.Prescriber;

                    newRow["timeslotorder"] = fp.TimeslotOrder;

                    newRow["DoNotCrush"] = p.DoNotCrush;

                    p.PackStartDate = packStartDate;

                    // PackingDays of "everyday" in any letter case leaves Frequency blank; any
                    // other text is shown as is.
                    if (p.PackingDays.ToLower() == "everyday") { newRow["Frequency"] = ""; } else { newRow["Frequency"] = p.PackingDays; }

                    // OtherMedName checks the flags in its own order: short course, S8, Sinemet,
                    // warfarin, insulin, PRN, cytotoxic. A prescription that is both Sinemet and
                    // short course is therefore "Sinemet" in packtype but "Shortcourse" here.
                    if (p.Shortcourse)
                    {
                        newRow["OtherMedName"] = "Shortcourse";
                    }
                    else if (p.IsS8Drug)
                    {
                        newRow["OtherMedName"] = "S8 Medication";
                    }
                    else if (p.Sinemet)
                    {
                        newRow["OtherMedName"] = "Sinemet";
                    }
                    else if (p.Warfarin)
                    {
                        newRow["OtherMedName"] = "Warfarin";
                    }
                    else if (p.Insulin)
                    {
                        newRow["OtherMedName"] = "Insulin";
                    }
                    else if (p.IsPRN)
                    {
                        newRow["OtherMedName"] = "PRN";
                    }
                    else if(p.IsCytotoxic)
                    {
                        newRow["OtherMedName"] = "Cytotoxic";
                    }
                    else
                    {
                        newRow["OtherMedName"] = "";
                    }

                    // Start and end dates are written only when present and in a year after
                    // AdminFrequency.NULL_YEAR; otherwise the columns keep the new row's default.
                    if (p.ShortcourseStart != null)
                    {
                        if (p.ShortcourseStart.Value.Year > AdminFrequency.NULL_YEAR)
                        {
                            newRow["StartDate"] = p.ShortcourseStart.Value;
                        }
                    }

                    if (p.ShortcourseEnd != null)
                    {
                        if (p.ShortcourseEnd.Value.Year > AdminFrequency.NULL_YEAR)
                        {
                            newRow["EndDate"] = p.ShortcourseEnd.Value;
                        }
                    }

                    // Without drug data, hasPhoto is false and indications and warnings stay
                    // unset. With drug data but no image, hasPhoto is not written and keeps its
                    // column default.
                    if (drugData == null)
                    {
                        newRow["hasPhoto"] = false;
                    }
                    else
                    {
                        // Indications are blanked only for the two medication summary report
                        // types, and only when noIndication is set. Every other case shows
                        // drugData.Presentation.
                        if ((
                                (reportType == Printer.REPORT_INFO_TYPE.PATIENT_MED_SUMMARY )||
                                (reportType == Printer.REPORT_INFO_TYPE.PATIENT_MED_SUMMARY_BY_TYPE)
                            ) && noIndication)
                        {
                            newRow["indications"] = "";
                        }
                        else
                        {
                            newRow["indications"] = drugData.Presentation;
                        }
                        newRow["AdverseReactions"] = drugData.Warning;
                        if (drugData.Image != null)
                        {
                            newRow["DrugPhoto"] = Utils.ConvertToSquareImage(drugData.Image, 200);
                            newRow["hasPhoto"] = true;
                        }
                    }

                    // SmartFoil is stored as 1 or 0, not as a bool.
                    if (p.Foil.IsSmartFoil)
                    {
                        newRow["SmartFoil"] = 1;
                    }
                    else
                        newRow["SmartFoil"] = 0;

                    tbMed.Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Selects active foils the same way as in PackingDeliveryData, but when byDoseTime is set
        /// the packs come from FoilTimeslotPacksRequired. A null result is skipped, and an empty
        /// list adds nothing.
        /// </summary>
        private List<FoilPack> loadFoilPacks(List<Patient> patients, bool byDoseTime, Printer.REPORT_INFO_TYPE reportType)
        {
            foilPacks = new List<FoilPack>();
            foreach (Patient p in patients)
            {
                foreach (Foil f in p.Foils)
                {
                    if (f.Status)
                    {
                        List<FoilPack> fps = null;
                        if (byDoseTime)
                        {
                            fps = f.FoilTimeslotPacksRequired();
                        }
                        else
                        {
                            fps = f.FoilPacksRequired(fmPPP.userSettings.FrontLabelMaxItemPerBilster, reportType);
                        }

                        if (fps != null)
                        {
                            foilPacks.AddRange(fps);
                        }
                    }
                }
            }
            return foilPacks;
        }

        /// <summary>
        /// Writes the same fields as the delivery version, plus photo, room, allergies, doctor,
        /// carer, DOB and last change. Optional fields are written only when set and keep the
        /// column default otherwise. The photo (with hasPhoto true) is written when it is not null,
        /// DOB when its year is after 1900, and LastMedChange when it has a value.
        /// </summary>
        private List<Patient> loadPatients(List<int> ListPatientIDs, Pharmacy phy, DataTable tbPat)
        {
            patients = new List<Patient>();
            foreach (int pID in ListPatientIDs)
            {
                Patient p = Patient.FindById(pID);
                patients.Add(p);

                DataRow newRow = tbPat.NewRow();
                newRow["PatId"] = p.Id;
                newRow["FirstName"] = p.Firstname;
                newRow["LastName"] = p.Lastname;
                newRow["FullName"] = p.Fullname;
                newRow["SortField"] = p.Lastname + p.Firstname;
                newRow["FacilityName"] = p.Facility.Name;

                if (p.Photo != null)
                {
                    newRow["PatientPhoto"] = p.Photo;
                    newRow["hasPhoto"] = true;
                }

                newRow["RoomNo"] = p.Room;
                newRow["Allergies"] = p.Allergies;
                newRow["DoctorName"] = p.DoctorFullname;

                if (p.Dob != null)
                {
                    if (p.Dob.Value.Year > 1900)
                    {
                        newRow["DOB"] = p.Dob;
                    }
                }

                newRow["PharmName"] = phy.Name;
                newRow["PharmAddress"] = phy.Address.Replace("\r", " ").Replace("\n", "");
                newRow["PharmPhone"] = phy.Phone;
                // Every patient row gets the same user setting for hiding the doctor signature
                // area.
                newRow["HideDoctorSignature"] = fmPPP.userSettings.HideDoctorSignatureAreaInPatientCheckingSheet;
                newRow["CarerName"] = p.CarerName;
                newRow["CarerPhone"] = p.CarerPhone;
                if (p.LastMedChange.HasValue)
                {
                    newRow["LastMedChange"] = p.LastMedChange;
                }

                tbPat.Rows.Add(newRow);
            }
            return patients;
        }

        /// <summary>
        /// Returns the dataset that the constructor filled; nothing is loaded on access.
        /// </summary>
        public dsMedProfile DataSource
        {
            get
            {
                return this.ds;
            }
        }
    }
}
