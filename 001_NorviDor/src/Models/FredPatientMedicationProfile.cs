/*
 * Imports a patient's current medications from a FredPak database over OleDb into NorviDor
 * prescriptions laid out on foils. Import first calls LoadMed, which queries the MED table, turns
 * each row into an unsaved Prescription and splits the rows into current and expired. It then
 * makes two passes over the current list. The first builds one Foil per tray and label through the
 * FredPatDet heading source. The second clones each prescription onto each foil of its tray, then
 * saves the clone and records audit and change-history entries. The facility's IsBlister flag and
 * the heading source's first and second foil flags decide which labels exist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;



namespace NorviDor.Models
{
    /// <summary>
    /// Holds the facility, FredPak connection, patient and heading source given at construction;
    /// Import is the entry point.
    /// </summary>
    public class FredPatientMedicationProfile
    {
        private OleDbConnection fredconn = null;
        /// <summary>
        /// Connection that LoadMed queries; when it is null no rows are read and Import returns an
        /// empty list.
        /// </summary>
        private OleDbConnection fredPakConn = null;
        private NorviDor.Patient patient = null;
        private NorviDor.Facility facility = null;
        /// <summary>
        /// Reports whether first and second foils exist and builds each foil with its headings.
        /// </summary>
        private FredPatDet foilHeadings = null;
        public FredPatientMedicationProfile(
            NorviDor.Facility _facility,
            OleDbConnection _fredPakConn,
            NorviDor.Patient _patient,
            FredPatDet _foilHeadings)
        {
            this.fredPakConn = _fredPakConn;
            this.facility = _facility;
            this.patient = _patient;
            this.foilHeadings = _foilHeadings;
        }
        
        /// <summary>
        /// Returns the current prescriptions as loaded and appends expired ones to the caller's
        /// expiredMeds. The returned objects are the source prescriptions, not the saved clones.
        /// Their Dose fields are left as setDoses last wrote them for the final foil of their tray.
        /// </summary>
        public List<NorviDor.Prescription> Import(User user, ref List<NorviDor.Prescription> expiredMeds)
        {            
            List<NorviDor.Prescription> meds = this.LoadMed(this.patient, ref expiredMeds);

            // Keyed by foil label, so each tray gets at most one foil per label however many
            // prescriptions it holds. For example, three prescriptions on tray 2 with both foils
            // enabled produce only "Foil 2-1" and "Foil 2-2".
            Dictionary<string, NorviDor.Foil> foils = new Dictionary<string, NorviDor.Foil>();
            foreach (NorviDor.Prescription prescription in meds)
            {
                // Blister facilities get up to two foils per tray, one each for the first and
                // second foil; any other facility gets a single sachet foil per tray.
                if (this.facility.IsBlister)
                {
                    if (this.foilHeadings.HasFirstFoil)
                    {
                        string foilNameA = string.Format("Foil {0}-1", prescription.TrayNo);
                        if (!foils.ContainsKey(foilNameA))
                        {
                            NorviDor.Foil foilA = this.foilHeadings.NormalFoilFirst(this.patient, foilNameA);
                            foils.Add(foilNameA, foilA);
                        }
                    }
                    if (this.foilHeadings.HasSecondFoil)
                    {
                        string foilNameB = string.Format("Foil {0}-2", prescription.TrayNo);
                        if (!foils.ContainsKey(foilNameB))
                        {
                            NorviDor.Foil foilB = this.foilHeadings.NormalFoilSecond(this.patient, foilNameB);
                            foils.Add(foilNameB, foilB);
                        }
                    }
                }
                else
                {
                    string foilNameA = string.Format("Sachet Foil {0}", prescription.TrayNo);
                    if (!foils.ContainsKey(foilNameA))
                    {
                        NorviDor.Foil foil = this.foilHeadings.SachetFoil(this.patient, foilNameA);
                        foils.Add(foilNameA, foil);
                    }
                }
            }

            string foilName;
            // The labels built in this pass match those created above, so addPrescription finds
            // its foil in the dictionary.
            foreach (NorviDor.Prescription prescription in meds)
            {
                foilName = "";

                if (this.facility.IsBlister)
                {
                    if (this.foilHeadings.HasFirstFoil)
                    {
                        foilName = string.Format("Foil {0}-1", prescription.TrayNo);

                        // setDoses writes Dose1-4 from timeslots 1-4 onto the source prescription
                        // before addPrescription clones it. For the second foil, Dose1-4 are then
                        // overwritten from timeslots 5-8, so each setDoses call must come right
                        // before its addPrescription.
                        this.setDoses(prescription, TimeslotToUse.USE_FIRST_4_TIMESLOTS);
                        this.addPrescription(user, this.patient, foils, foilName, prescription);
                    }
                    if (this.foilHeadings.HasSecondFoil)
                    {
                        foilName = string.Format("Foil {0}-2", prescription.TrayNo);

                        this.setDoses(prescription, TimeslotToUse.USE_LAST_4_TIMESLOTS);
                        this.addPrescription(user, this.patient, foils, foilName, prescription);
                    }
                }
                else
                {
                    foilName = string.Format("Sachet Foil {0}", prescription.TrayNo);

                    // Sachets take all eight timeslots as Dose1-8 on one foil.
                    this.setDoses(prescription, TimeslotToUse.USE_ALL_8_TIMESLOTS);
                    this.addPrescription(user, this.patient, foils, foilName, prescription);
                }
            }

            return meds;
        }

        /// <summary>
        /// Clones the prescription onto the foil for the label and replaces the clone's timeslots
        /// with the foil's headings. It then saves the clone and records it in the patient audit
        /// trail and the medication change history. A label missing from the dictionary returns
        /// without saving anything.
        /// </summary>
        private void addPrescription(
            User user,
            NorviDor.Patient patient,
            Dictionary<string, NorviDor.Foil> foils,
            string label,
            NorviDor.Prescription p)
        {
            if (!foils.ContainsKey(label))
            {
                return;
            }            

            Foil foil = foils[label];
            Prescription newPrescription = p.Clone();
            newPrescription.Foil = foil;

            // Headings overwrite the clone's timeslot text after the doses were already taken from
            // the source's timeslots, so reversing this order would lose the FredPak dose values.
            setFoilHeadings(foil, newPrescription);
            newPrescription.SmartSave();

            // to record Patient Audit Trail
            EventUtils.Add(patient, p.LogEntry, Consts.CATEGORY_PRESCRIPTION, Consts.ACT_ADD, newPrescription);
			//log the add to trail
            MedChangeHistory.Save(null, newPrescription, "N", "Import from FredPak", user);
        }

        /// <summary>
        /// Parses timeslot strings through Utils.toD into the dose fields chosen by timeslotToUse
        /// and returns their sum. Fields outside the chosen range keep earlier values; for example,
        /// the first-four mode leaves Dose5-8 untouched.
        /// </summary>
        private double setDoses(NorviDor.Prescription p, TimeslotToUse timeslotToUse)
        {
            double sum = 0.0;

            if (timeslotToUse == TimeslotToUse.USE_FIRST_4_TIMESLOTS)
            {
                p.Dose1 = Utils.toD(p.Timeslot1);
                p.Dose2 = Utils.toD(p.Timeslot2);
                p.Dose3 = Utils.toD(p.Timeslot3);
                p.Dose4 = Utils.toD(p.Timeslot4);
                sum = p.Dose1 + p.Dose2 + p.Dose3 + p.Dose4;
            }
            else if (timeslotToUse == TimeslotToUse.USE_LAST_4_TIMESLOTS)
            {
                p.Dose1 = Utils.toD(p.Timeslot5);
                p.Dose2 = Utils.toD(p.Timeslot6);
                p.Dose3 = Utils.toD(p.Timeslot7);
                p.Dose4 = Utils.toD(p.Timeslot8);
                sum = p.Dose1 + p.Dose2 + p.Dose3 + p.Dose4;
            }
            else if (timeslotToUse == TimeslotToUse.USE_ALL_8_TIMESLOTS)
            {
                p.Dose1 = Utils.toD(p.Timeslot1);
                p.Dose2 = Utils.toD(p.Timeslot2);
                p.Dose3 = Utils.toD(p.Timeslot3);
                p.Dose4 = Utils.toD(p.Timeslot4);
                p.Dose5 = Utils.toD(p.Timeslot5);
                p.Dose6 = Utils.toD(p.Timeslot6);
                p.Dose7 = Utils.toD(p.Timeslot7);
                p.Dose8 = Utils.toD(p.Timeslot8);
                sum = p.Dose1 + p.Dose2 + p.Dose3 + p.Dose4 + p.Dose5 + p.Dose6 + p.Dose7 + p.Dose8;
            }
            return sum;
        }

        /// <summary>
        /// Picks which FredPak timeslots feed the dose fields: 1-4 or 5-8 into Dose1-4 for blister
        /// first and second foils, or 1-8 into Dose1-8 for sachets.
        /// </summary>
        private enum TimeslotToUse { USE_FIRST_4_TIMESLOTS, USE_LAST_4_TIMESLOTS, USE_ALL_8_TIMESLOTS };

        /// <summary>
        /// A smart foil carries all eight headings; any other foil has only four, so timeslots 5-8
        /// are blanked.
        /// </summary>
        private void setFoilHeadings(Foil foil, Prescription p)
        {            
            if (foil.IsSmartFoil)
            {
                p.Timeslot1 = foil.Heading1;
                p.Timeslot2 = foil.Heading2;
                p.Timeslot3 = foil.Heading3;
                p.Timeslot4 = foil.Heading4;
                p.Timeslot5 = foil.Heading5;
                p.Timeslot6 = foil.Heading6;
                p.Timeslot7 = foil.Heading7;
                p.Timeslot8 = foil.Heading8;
            }
            else
            {
                p.Timeslot1 = foil.Heading1;
                p.Timeslot2 = foil.Heading2;
                p.Timeslot3 = foil.Heading3;
                p.Timeslot4 = foil.Heading4;
                p.Timeslot5 = "";
                p.Timeslot6 = "";
                p.Timeslot7 = "";
                p.Timeslot8 = "";
            }
        }

        /// <summary>
        /// Reads the patient's MED rows with status A, P, W or S, matched on FredPatientId, and
        /// maps each row to an unsaved Prescription. Rows are ordered by tray and then reference
        /// number, which fixes the order of both the returned list and the entries appended to
        /// expiredMeds.
        /// </summary>
        private List<NorviDor.Prescription> LoadMed(
        NorviDor.Patient p,
        ref List<NorviDor.Prescription> expiredMeds)
        {

            List<NorviDor.Prescription> meds = new List<NorviDor.Prescription>();

            // With no FredPak connection, an empty list is returned and expiredMeds is left
            // unchanged.
            if (this.fredPakConn == null)
                return meds;

            string sql =
                "SELECT MSTATUS," +
                "	MREFNO," +
                "	MSTARTDATE," +
                "	MENDDATE," +
                "	MFREQUENCY," +
                "	MDOSEDAYS," +
                "	MSDRUGCODE," +
                "	MSDRUGNAME," +
                "	MSALTNAME," +
                "	MSSIGS," +
                "	MDESCRPTN, MBEFOREB," +
                "	MAFTERB," +
                "	MBEFOREL," +
                "	MAFTERL," +
                "	MBEFORED," +
                "	MAFTERD," +
                "	MBEDTIME," +
                "	MATNIGHT, MPAKTRAY FROM MED WHERE MSTATUS IN ('A', 'P', 'W', 'S') AND MPNUMBER = ?" +
                " ORDER BY MPAKTRAY, MREFNO";

            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter(sql, this.fredPakConn);
            // OleDb binds parameters by position to the "?" placeholder, so this single value
            // fills the MPNUMBER condition.
            da.SelectCommand.Parameters.AddWithValue("MPNUMBER", p.FredPatientId);
            da.Fill(ds, "med");
            string status, freq, dosedays, descrp;
            NorviDor.Prescription med;
            int intMax;
            NorviDor.Drug d;
            bool validEntry;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                status = NorviDor.Utils.ToZ(dr, "MSTATUS");
                NorviDor.Utils.ToDT(dr, "MENDDATE");
                freq = NorviDor.Utils.ToZ(dr, "MFREQUENCY");
                dosedays = NorviDor.Utils.ToZAsIs(dr, "MDOSEDAYS");
                descrp = NorviDor.Utils.ToZ(dr, "MDESCRPTN");

                med = new NorviDor.Prescription();
                med.Number = NorviDor.Utils.ToI(dr, "MREFNO");
                med.DrugCode = NorviDor.Utils.ToZ(dr, "MSDRUGCODE");
                med.DrugName = NorviDor.Utils.ToZ(dr, "MSDRUGNAME");
                med.AltName = NorviDor.Utils.ToZ(dr, "MSALTNAME");
                med.Dir = NorviDor.Utils.ToZ(dr, "MSSIGS");
                // The eight time columns map in query order to Timeslot1-8; setDoses later reads
                // them by these positions.
                med.Timeslot1 = NorviDor.Utils.ToZ(dr, "MBEFOREB");
                med.Timeslot2 = NorviDor.Utils.ToZ(dr, "MAFTERB");
                med.Timeslot3 = NorviDor.Utils.ToZ(dr, "MBEFOREL");
                med.Timeslot4 = NorviDor.Utils.ToZ(dr, "MAFTERL");
                med.Timeslot5 = NorviDor.Utils.ToZ(dr, "MBEFORED");
                med.Timeslot6 = NorviDor.Utils.ToZ(dr, "MAFTERD");
                med.Timeslot7 = NorviDor.Utils.ToZ(dr, "MBEDTIME");
                med.Timeslot8 = NorviDor.Utils.ToZ(dr, "MATNIGHT");
                // The tray number decides which foil labels the prescription lands on in Import.
                med.TrayNo = NorviDor.Utils.ToI(dr, "MPAKTRAY", 1);
                med.ShortcourseStart = Utils.ToDT(dr, "MSTARTDATE");
                med.ShortcourseEnd = Utils.ToDT(dr, "MENDDATE");
                // A year at or below AdminFrequency.NULL_YEAR marks a missing date: the flag is
                // set and the date is normalised to the NULL_YEAR/NULL_MONTH/NULL_DAY date.
                if (med.ShortcourseStart != null)
                {
                    if (med.ShortcourseStart.Value.Year <= AdminFrequency.NULL_YEAR)
                    {
                        med.NoStartDate = true;
                        med.ShortcourseStart = new DateTime(AdminFrequency.NULL_YEAR, AdminFrequency.NULL_MONTH, AdminFrequency.NULL_DAY);
                    }
                }
                if (med.ShortcourseEnd != null)
                {
                    if (med.ShortcourseEnd.Value.Year <= AdminFrequency.NULL_YEAR)
                    {
                        med.NoEndDate = true;
                        med.ShortcourseEnd = new DateTime(AdminFrequency.NULL_YEAR, AdminFrequency.NULL_MONTH, AdminFrequency.NULL_DAY);
                    }
                }
                // Every weekday starts enabled; only the set-days frequency below narrows it.
                med.EnableEveryWeekdays();

                // Single-letter FredPak frequency codes map to AdminFrequency strings; an
                // unrecognised code leaves Freq as the new Prescription holds it.
                if (freq == "D")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.DAILY);
                }
                else if (freq == "A")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.ALT_DAY);
                }
                else if (freq == "3")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.EVERY_3RD_DAY);
                }
                else if (freq == "F")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.FORTNIGHTLY);
                }
                else if (freq == "M")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.MONTHLY);
                }
                else if (freq == "B")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.BI_MONTHLY);
                }
                else if (freq == "Q")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.QUARTERLY);
                }
                else if (freq == "T")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.HALF_YEARLY);
                }
                else if (freq == "Y")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.YEARLY);
                }
                else if (freq == "S")
                {
                    med.Freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.SET_DAYS);

                    // Each MDOSEDAYS character is one weekday, starting with Monday at index 0:
                    // "Y" enables the day and any other character disables it. For example,
                    // "YNYNYNN" leaves Mon, Wed and Fri on. Characters past index 6 change
                    // nothing, and a shorter string leaves the remaining days enabled.
                    intMax = dosedays.Length;
                    for (int i = 0; i < intMax; i++)
                    {
                        if (dosedays[i] == 'Y')
                        {
                            enableSpecificWeekday(i, med);
                        }
                        else
                        {
                            disableSpecificWeekday(i, med);
                        }
                    }
                }
                // P and S rows are packed, and S is also flagged as a short course; A is unpacked
                // and W is PRN. Any other status leaves PackType unset.
                if (status == "P")
                {
                    med.PackType = NorviDor.Consts.PACKED;
                }
                else if (status == "A")
                {
                    med.PackType = NorviDor.Consts.UNPACKED;
                }
                else if (status == "W")
                {
                    med.PackType = NorviDor.Consts.PRN;
                }
                else if (status == "S")
                {
                    med.PackType = NorviDor.Consts.PACKED;
                    med.Shortcourse = true;
                }

                // When the drug code is found, its shape, marking, colour and Schedule 8 flag
                // (stored as 1 or 0) are copied onto the prescription; otherwise they stay unset.
                d = NorviDor.Drug.FindByCode2(med.DrugCode);
                
                if (d != null)
                {
                    med.Shape = d.Shape;
                    med.Marking = d.Marking;
                    med.Colour = d.Colour;
                    med.S8Drug = (short)(d.IsSchedule8 ? 1 : 0);
                }

                // A row with a missing start or end date is always kept. Otherwise it is kept only
                // if its end date is on or after midnight today, so a course ending today still
                // counts as current.
                validEntry = false;
                if (med.NoStartDate)
                {
                    validEntry = true;
                }
                else if (med.NoEndDate)
                {
                    validEntry = true;
                }
                else
                {
                    validEntry = med.ShortcourseEnd.Value >= Utils.ToStartOfDay( DateTime.Now);
                }

                // Only kept rows get the patient attached; expired ones go to the caller's list
                // without it.
                if (validEntry)
                {
                    med.Patient = p;
                    meds.Add(med);
                }
                else
                {
                    expiredMeds.Add(med);
                }
            }

            return meds;
        }

        /// <summary>
        /// Index 0 to 6 maps Monday to Sunday and any other index changes nothing;
        /// disableSpecificWeekday mirrors this with false.
        /// </summary>
        private void enableSpecificWeekday(int i, NorviDor.Prescription med)
        {
            if(i == 0)
            {
                med.Mon = true;
            }
            else if(i == 1)
            {
                med.Tue = true;
            }
            else if(i == 2)
            {
                med.Wed = true;
            }
            else if(i == 3)
            {
                med.Thur = true;
            }
            else if(i == 4)
            {
                med.Fri = true;
            }
            else if(i == 5)
            {
                med.Sat = true;
            }
            else if(i == 6)
            {
                med.Sun = true;
            }
        }

        private void disableSpecificWeekday(int i, NorviDor.Prescription med)
        {
            if (i == 0)
            {
                med.Mon = false;
            }
            else if (i == 1)
            {
                med.Tue = false;
            }
            else if (i == 2)
            {
                med.Wed = false;
            }
            else if (i == 3)
            {
                med.Thur = false;
            }
            else if (i == 4)
            {
                med.Fri = false;
            }
            else if (i == 5)
            {
                med.Sat = false;
            }
            else if (i == 6)
            {
                med.Sun = false;
            }


        }


    }
}
