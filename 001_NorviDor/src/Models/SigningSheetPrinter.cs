/*
 * Builds the DataTable rows that feed signing sheet reports: one row per patient, one per
 * medication, and rows in a tbMAR table keyed by patient and pack type. Each method fills columns
 * from the Patient, Prescription, Foil and Drug objects and from fmPPP.userSettings.
 * NewPatientDataRow, NewMedDataRow and addRow create rows with NewRow but leave adding them to the
 * caller, while LocatePatientDataRow adds the rows it creates. GetFoilsUsed gathers the foils of
 * the patients ticked in a list view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NLog;
using NorviDor.Printer;

namespace NorviDor.Models
{
    public class SigningSheetPrinter
    {
        /// <summary>
        /// Returns each foil id once, in order of first appearance among checked items; every
        /// checked item's Tag must hold a Foil, otherwise reading its Id throws.
        /// </summary>
        public static List<int> GetFoilsUsed(ListView pPatients)
        {
            List<int> ret = new List<int>();
            foreach (ListViewItem item in pPatients.Items)
            {
                if (item.Checked)
                {
                    Foil foil = item.Tag as Foil;
                    if (!ret.Contains(foil.Id))
                    {
                        ret.Add(foil.Id);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The row is created from tbPat's schema but not added to it; the caller adds it.
        /// </summary>
        public static DataRow NewPatientDataRow(DataTable tbPat, Patient pat, bool printNursesNameInititalTable)
        {
            DataRow rowPat;
            rowPat = tbPat.NewRow();
            rowPat["PatId"] = pat.Id;
            rowPat["FirstName"] = pat.Firstname;
            rowPat["LastName"] = pat.Lastname;
            rowPat["FullName"] = pat.Fullname;

            // The setting must equal the exact text True. Then the room is zero-padded to five
            // digits, so room 7 becomes 00007 and sorts before 00012 as text; otherwise the sort
            // key is last name followed by first name.
            if (fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True")
            {
                rowPat["SortField"] = String.Format("{0:00000}", Utils.ToN(pat.Room));
            }
            else
            {
                rowPat["SortField"] = pat.Lastname + pat.Firstname;
            }

            rowPat["FacilityName"] = pat.Facility.Name;
            rowPat["Address"] = pat.FullAddress;
            rowPat["Allergies"] = pat.Allergies;
            rowPat["RoomNo"] = pat.Room;

            // MAKE SURE DOB is valid
            DateTime? dob = pat.Dob;
            // DOB is written only when its year is after 1900; otherwise the column keeps its
            // default, so placeholder dates do not print.
            if (dob != null)
            {
                if (pat.Dob.Value.Year > 1900)
                {
                    rowPat["DOB"] = pat.Dob;
                }
            }
            rowPat["DoctorName"] = pat.DoctorFullname;
            rowPat["PhoneNum"] = pat.Telephone;
            // Patient photos are squared to 500, while drug photos are squared to 200.
            rowPat["PatientPhoto"] = Utils.ConvertToSquareImage(pat.Photo, 500);
            rowPat["PharmName"] = fmPPP.userSettings.PharmacyName;
            // Line breaks are flattened so the address prints on one line: CR becomes a space and
            // LF is dropped, e.g. 1 Main St\r\nTown becomes 1 Main St Town.
            rowPat["PharmAddress"] = fmPPP.userSettings.PharmacyAddress.Replace("\r", " ").Replace("\n", "");
            rowPat["PharmPhone"] = fmPPP.userSettings.PharmacyPhone;
            rowPat["PrintNursesNameInititalTable"] = printNursesNameInititalTable;
            return rowPat;
        }

        /// <summary>
        /// Fills one medication row for a foil with the prescription's dose strings, slot headings
        /// and drug details; the row is not added to tbMed.
        /// </summary>
        public static DataRow NewMedDataRow(DataTable tbMed, Patient pat, Foil foil, Prescription p, int rowId)
        {
            DataRow rowMed;
            rowMed = tbMed.NewRow();
            rowMed["PatId"] = pat.Id;
            rowMed["FoilId"] = foil.Id;
            rowMed["RowId"] = rowId++;
            rowMed["FoilName"] = foil.Label;
            rowMed["DrugCode"] = p.DrugCode;
            rowMed["DrugName"] = p.DrugName;
            rowMed["AltName"] = Utils.ToZ(p.AltName);
            rowMed["Marking"] = p.Marking;
            rowMed["Shape"] = p.Shape;
            rowMed["Colour"] = p.Colour;
            // The timeslot columns take the Dose1z to Dose8z values, while dz1 to dz8 take Dose1
            // to Dose8.
            rowMed["timeslot1"] = p.Dose1z;
            rowMed["timeslot2"] = p.Dose2z;
            rowMed["timeslot3"] = p.Dose3z;
            rowMed["timeslot4"] = p.Dose4z;
            rowMed["timeslot5"] = p.Dose5z;
            rowMed["timeslot6"] = p.Dose6z;
            rowMed["timeslot7"] = p.Dose7z;
            rowMed["timeslot8"] = p.Dose8z;
            rowMed["direction"] = p.Dir;
            rowMed["dz1"] = p.Dose1;
            rowMed["dz2"] = p.Dose2;
            rowMed["dz3"] = p.Dose3;
            rowMed["dz4"] = p.Dose4;
            rowMed["dz5"] = p.Dose5;
            rowMed["dz6"] = p.Dose6;
            rowMed["dz7"] = p.Dose7;
            rowMed["dz8"] = p.Dose8;
            rowMed["packtype"] = p.zPackType;
            rowMed["SlotLabel1"] = foil.Heading1;
            rowMed["SlotLabel2"] = foil.Heading2;
            rowMed["SlotLabel3"] = foil.Heading3;
            rowMed["SlotLabel4"] = foil.Heading4;
            rowMed["SlotLabel5"] = foil.Heading5;
            rowMed["SlotLabel6"] = foil.Heading6;
            rowMed["SlotLabel7"] = foil.Heading7;
            rowMed["SlotLabel8"] = foil.Heading8;
            rowMed["DoNotCrush"] = p.DoNotCrush;
            rowMed["FontColor"] = p.FontColor;
            rowMed["FontBlue"] = p.FontBlue;
            rowMed["FontGreen"] = p.FontGreen;
            rowMed["FontRed"] = p.FontRed;

            // Drug Photo and Info
            Drug drug = null;
            // The drug is looked up only for a non-empty drug code; with no drug, hasPhoto is
            // false and the indication columns stay empty.
            if (p.DrugCode != "")
            {
                drug = Drug.FindByCode2(p.DrugCode);
            }

            if (drug != null)
            {
                // When both product and manufacturer codes are zero, the drug's own Presentation
                // and Warning fill the indication columns; otherwise they come from the MIMS
                // product record for its manufacturer code and stay empty if none is found.
                if ((drug.Productcode == 0) && (drug.Mancode == 0))
                {
                    rowMed["indications"] = drug.Presentation;
                    rowMed["AdverseReactions"] = drug.Warning;
                }
                else
                {
                    MIMS.ProdDat med = MIMS.ProdDat.FindByManCode(drug.Mancode);
                    if (med != null)
                    {
                        rowMed["indications"] = med.UseIndications;
                        rowMed["AdverseReactions"] = med.AdverseReactions;
                    }
                }

                if (drug.Image != null)
                {
                    rowMed["DrugPhoto"] = Utils.ConvertToSquareImage(drug.Image, 200);
                    rowMed["hasPhoto"] = true;
                }
            }
            else
            {
                rowMed["hasPhoto"] = false;
            }
            return rowMed;
        }

        /// <summary>
        /// Builds one signing sheet row for a single dose time of a prescription; the row is not
        /// added to tbMed, and its day columns cover the 31 days starting at printDate.
        /// </summary>
        public static DataRow addRow(DataTable tbMed, Prescription p, Drug drug, Patient pat, int doseTime, String slotLabel, Printer.REPORT_INFO_TYPE rType, DateTime printDate)
        {
            DataRow rowMed = tbMed.NewRow();
            rowMed["PatId"] = pat.Id;
            rowMed["DrugCode"] = p.DrugCode;
            rowMed["DrugName"] = p.DrugName;
            rowMed["AltName"] = Utils.ToZ(p.AltName);
            rowMed["Marking"] = p.Marking;
            rowMed["Shape"] = p.Shape;
            rowMed["Colour"] = p.Colour;
            rowMed["direction"] = p.Dir;
            rowMed["dosetime"] = doseTime;
            // RowId is the table's row count when the row is made, so rows added one by one are
            // numbered 0, 1, 2 and so on.
            rowMed["RowId"] = tbMed.Rows.Count;
            rowMed["FontColor"] = p.FontColor;
            rowMed["FontBlue"] = p.FontBlue;
            rowMed["FontGreen"] = p.FontGreen;
            rowMed["FontRed"] = p.FontRed;

            // Only the slot label column for this dose time is filled; a doseTime outside 1 to 8
            // fills none.
            if (doseTime == 1) rowMed["SlotLabel1"] = slotLabel;
            else if (doseTime == 2) rowMed["SlotLabel2"] = slotLabel;
            else if (doseTime == 3) rowMed["SlotLabel3"] = slotLabel;
            else if (doseTime == 4) rowMed["SlotLabel4"] = slotLabel;
            else if (doseTime == 5) rowMed["SlotLabel5"] = slotLabel;
            else if (doseTime == 6) rowMed["SlotLabel6"] = slotLabel;
            else if (doseTime == 7) rowMed["SlotLabel7"] = slotLabel;
            else if (doseTime == 8) rowMed["SlotLabel8"] = slotLabel;

            // The short course dose wins over the Sinemet dose, which wins over the per-slot dose;
            // a doseTime outside 1 to 8 with neither flag leaves dosage unset.
            if (p.Shortcourse)
            {
                rowMed["dosage"] = Prescription.doseStr(p.ShortCourseDose);
            }
            else if (p.Sinemet)
            {
                rowMed["dosage"] = Prescription.doseStr(p.SinemetDose);
            }
            else if (doseTime == 1)
            {
                rowMed["dosage"] = p.Dose1z;
            }
            else if (doseTime == 2)
            {
                rowMed["dosage"] = p.Dose2z;
            }
            else if (doseTime == 3)
            {
                rowMed["dosage"] = p.Dose3z;
            }
            else if (doseTime == 4)
            {
                rowMed["dosage"] = p.Dose4z;
            }
            else if (doseTime == 5)
            {
                rowMed["dosage"] = p.Dose5z;
            }
            else if (doseTime == 6)
            {
                rowMed["dosage"] = p.Dose6z;
            }
            else if (doseTime == 7)
            {
                rowMed["dosage"] = p.Dose7z;
            }
            else if (doseTime == 8)
            {
                rowMed["dosage"] = p.Dose8z;
            }
            // dDose holds the dosage text just written, read back as a number.
            rowMed["dDose"] = Utils.ToD(rowMed, "dosage");
            rowMed["Route"] = p.RouteShortDescription;

            // Short course signing sheets show the course's own dates, using DBNull for a missing
            // one; every other report starts at printDate with no end date.
            if (rType == Printer.REPORT_INFO_TYPE.SHORTCOURSE_SIGNING)
            {
                if (p.ShortcourseStart == null)
                {
                    rowMed["StartDate"] = DBNull.Value;
                }
                else
                {
                    rowMed["StartDate"] = p.ShortcourseStart;
                }

                if (p.ShortcourseEnd == null)
                {
                    rowMed["EndDate"] = DBNull.Value;
                }
                else
                {
                    rowMed["EndDate"] = p.ShortcourseEnd;
                }
            }
            else
            {
                rowMed["StartDate"] = printDate;
                rowMed["EndDate"] = DBNull.Value;

            }
            rowMed["timeslot1"] = p.Timeslot1;
            rowMed["timeslot2"] = p.Timeslot2;
            rowMed["timeslot3"] = p.Timeslot3;
            rowMed["timeslot4"] = p.Timeslot4;
            rowMed["timeslot5"] = p.Timeslot5;
            rowMed["timeslot6"] = p.Timeslot6;
            rowMed["timeslot7"] = p.Timeslot7;
            rowMed["timeslot8"] = p.Timeslot8;
            rowMed["DoNotCrush"] = p.DoNotCrush;
            // p.Foil must be set, because its Id and Label are read directly.
            rowMed["FoilId"] = p.Foil.Id;
            rowMed["FoilName"] = p.Foil.Label;
            rowMed["insulin"] = p.Insulin;
            rowMed["sinemet"] = p.Sinemet;
            rowMed["warfarin"] = p.Warfarin;
            rowMed["packtype"] = p.PackType;
            rowMed["s8"] = p.IsS8Drug;
            rowMed["hasPhoto"] = false;

            // drug may be null; the photo is added only when a drug with an image is given.
            if ((drug != null) && (drug.Image != null))
            {
                rowMed["DrugPhoto"] = Utils.ConvertToSquareImage(drug.Image, 200);
                rowMed["hasPhoto"] = true;
            }

            // Column d followed by i stands for printDate plus i minus 1 days: blank when the
            // prescription is given that day, X when it is not. Example: with printDate on the
            // 10th, d1 is the 10th and d5 is the 14th.
            for (int i = 1; i <= 31; i++)
            {
                String colName = String.Format("d{0}", i);
                if (p.IsOnThisDay(printDate.AddDays(i - 1)))
                {
                    rowMed[colName] = "";
                }
                else
                {
                    rowMed[colName] = "X";
                }
            }

            return rowMed;
        }

        /// <summary>
        /// Returns the first row matching the patient id and pack type, or otherwise adds a new row
        /// for the patient to tbMAR. The new row's PackType column is not filled here, so a later
        /// call finds it only after PackType is set on it.
        /// </summary>
        internal static DataRow LocatePatientDataRow(DataTable tbMAR, Patient pat, String packType)
        {
            DataRow rowFound = null;
            foreach (DataRow row in tbMAR.Rows)
            {
                // A linear scan, so each call costs one pass over tbMAR.
                if ((Utils.ToI(row, "PatientID") == pat.Id) && (Utils.ToZ(row, "PackType") == packType))
                {
                    rowFound = row;
                    break;
                }
            }

            if (rowFound == null)
            {
                rowFound = tbMAR.NewRow();
                rowFound["PatientID"] = pat.Id;
                rowFound["Table"] = pat.AllocatedTable;
                rowFound["FirstName"] = pat.Firstname;
                rowFound["LastName"] = pat.Lastname;
                tbMAR.Rows.Add(rowFound);
            }

            return rowFound;
        }
    }
}
