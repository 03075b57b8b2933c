/*
 * Writes drug, patient and medication records into two OleDb databases as dbFRED typed rows,
 * leaving the SQL to DrugManager, PatientManager and MedManager. Each instance holds one
 * connection and one dataset per database. Drugs and patients go through the first connection,
 * while UpdatePatient clears and then rewrites a patient's medication rows through the second,
 * mapping each hdMedication with copyMedData. The static SaveMedsChanges instead works on a
 * connection the caller passes in. It applies add, update and cease changes one medication at a
 * time, and slotHasTime maps JSON dose times onto a facility's eight time slots.
 */
namespace FredServices
{
    using HealthDataModel;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Web.Script.Serialization;

    public class FredpakManager
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Connection for the first connection string, used for drug and patient rows. It is only
        /// constructed here; the MedManager methods open a closed connection before each use.
        /// </summary>
        private OleDbConnection conn;
        /// <summary>
        /// Connection for the second connection string, through which UpdatePatient deletes and
        /// re-inserts medication rows.
        /// </summary>
        private OleDbConnection fredPakconn;
        /// <summary>
        /// Supplies new typed rows. UpdatePatient also passes it to MedManager.AddMed, which needs
        /// the row to come from this same dataset's med table.
        /// </summary>
        private dbFRED fredDs;
        private dbFRED fredPakDs;
        private string fredConnection;
        private string fredPakConnection;

        /// <summary>
        /// Stores both connection strings and builds the connection objects and empty datasets
        /// without contacting either database. A construction error, such as OleDbConnection
        /// rejecting a malformed connection string, is logged and not rethrown. The instance then
        /// exists with the fields after the failing step left unset.
        /// </summary>
        public FredpakManager(string fredConnection, string fredPakConnection)
        {
            try
            {
                this.fredConnection = fredConnection;
                this.fredPakConnection = fredPakConnection;
                this.conn = new OleDbConnection(fredConnection);
                this.fredDs = new dbFRED();
                this.fredPakconn = new OleDbConnection(fredPakConnection);
                this.fredPakDs = new dbFRED();
                logger.Trace("connected to FRED {0}", fredConnection);
                logger.Trace("connected to FREDPAK {0}", fredPakConnection);
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
            }
        }

        /// <summary>
        /// Copies the patient Id into mpnumber and the drug and schedule fields into mRow; mpaktray
        /// is always 1. The drug name joins trade name, strength and form abbreviation with single
        /// spaces, so "X", "10mg" and "TAB" give "X 10mg TAB". Missing start and end dates both
        /// fall back to 1901-12-30.
        /// </summary>
        private void copyMedData(hdPatientHeader patient, hdPatientProfile profile, hdMedication med, ref dbFRED.medRow mRow)
        {
            mRow.mpnumber = patient.Id;
            mRow.mpaktray = 1M;
            mRow.msdrugcode = med.Drug.Code;
            mRow.msdrugname = string.Format("{0} {1} {2}", med.Drug.TradeName, med.Drug.Strength, med.Drug.FormAbbrev);
            mRow.msaltname = med.Drug.AltName;
            mRow.mssigs = med.Direction;
            if (med.StartDate.HasValue)
            {
                mRow.mstartdate = med.StartDate.Value;
            }
            else
            {
                // This date is used when no start date is given.
                mRow.mstartdate = new DateTime(1901, 12, 30);
            }
            // The end date is set to 1901-12-30 here when the medication has no end date.
            if (med.EndDate.HasValue)
            {
                mRow.menddate = med.EndDate.Value;
            }
            else
            {
                mRow.menddate = new DateTime(1901, 12, 30);
            }
            mRow.mstatus = med.PackType;
            mRow.mfrequency = med.Frequency;
            mRow.mdosedays = med.Dosedays;
            // Doses are positional: indexes 0 to 7 go to mbeforeb, mafterb, mbeforel, mafterl,
            // mbefored, mafterd, mbedtime and matnight. An absent index, or a dosage of zero or
            // less, leaves that column untouched. GetMed and LoadMeds read the same columns back
            // in this order.
            if ((med.Doses.Count > 0) && (med.Doses[0].Dosage > 0.0))
            {
                mRow.mbeforeb = (decimal) med.Doses[0].Dosage;
            }
            if ((med.Doses.Count > 1) && (med.Doses[1].Dosage > 0.0))
            {
                mRow.mafterb = (decimal) med.Doses[1].Dosage;
            }
            if ((med.Doses.Count > 2) && (med.Doses[2].Dosage > 0.0))
            {
                mRow.mbeforel = (decimal) med.Doses[2].Dosage;
            }
            if ((med.Doses.Count > 3) && (med.Doses[3].Dosage > 0.0))
            {
                mRow.mafterl = (decimal) med.Doses[3].Dosage;
            }
            if ((med.Doses.Count > 4) && (med.Doses[4].Dosage > 0.0))
            {
                mRow.mbefored = (decimal) med.Doses[4].Dosage;
            }
            if ((med.Doses.Count > 5) && (med.Doses[5].Dosage > 0.0))
            {
                mRow.mafterd = (decimal) med.Doses[5].Dosage;
            }
            if ((med.Doses.Count > 6) && (med.Doses[6].Dosage > 0.0))
            {
                mRow.mbedtime = (decimal) med.Doses[6].Dosage;
            }
            if ((med.Doses.Count > 7) && (med.Doses[7].Dosage > 0.0))
            {
                mRow.matnight = (decimal) med.Doses[7].Dosage;
            }
        }

        private void copyMedData(hdMedication med, ref dbFRED.medRow mRow)
        {
        }

        /// <summary>
        /// Returns true when time occurs in slot as a whole time: the characters just before and
        /// after the match must be neither digits, ':' nor '.'. Each occurrence is tried in turn,
        /// searching again from one past the last start, so a rejected match does not hide a later
        /// one. Example: in slot "08:00, 18:00", time "8:00" is found at index 1 (preceded by '0')
        /// and index 8 (preceded by '1'), so the result is false. Time "08:00" matches at index 0,
        /// followed by ',', so it is true.
        /// </summary>
        private static bool slotHasTime(string slot, string time)
        {
            for (int i = slot.IndexOf(time); i >= 0; i = slot.IndexOf(time, i + 1))
            {
                int end = i + time.Length;
                bool startOk = (i == 0) || !(char.IsDigit(slot[i - 1]) || slot[i - 1] == ':' || slot[i - 1] == '.');
                bool endOk = (end >= slot.Length) || !(char.IsDigit(slot[end]) || slot[end] == ':' || slot[end] == '.');
                if (startOk && endOk)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes every med row for patient.Id through the second connection, so UpdatePatient can
        /// rebuild the list from nothing.
        /// </summary>
        private void removePatientMedicationProfiles(hdPatientHeader patient)
        {
            MedManager.DeletePatientMed(this.fredPakconn, patient.Id);
        }

        /// <summary>
        /// Replaces a drug by deleting its row and adding a fresh one built from hdDrug, both
        /// through the first connection. The delete runs first, so if AddDrug throws, the earlier
        /// row is already gone.
        /// </summary>
        public void UpdateDrug(hdDrug drug)
        {
            DrugManager.DeleteDrug(this.conn, drug);
            dbFRED.drugRow row = this.fredDs.drug.NewdrugRow();
            // Runs before the assignments below, so these five columns end up holding the hdDrug
            // values whatever it sets on the row.
            Utils.FillDBNull(ref row);
            // A code longer than six characters is only logged; the row is still written with the
            // code as given.
            if (drug.Code.Length > 6)
            {
                logger.Error(string.Format("drug code is longer than 6 letters [{0}] {1}", drug.Code, drug.TradeName));
            }
            row.dcode = drug.Code;
            row.dname = drug.TradeName;
            row.dgenname = drug.AltName;
            row.dstrength = drug.Strength;
            row.dformabb = drug.FormAbbrev;
            DrugManager.AddDrug(this.conn, this.fredDs, row);
        }

        /// <summary>
        /// Updates the patient row when PatientManager finds one and inserts a new row otherwise.
        /// pnumber is set only on insert; an existing row keeps its key and has the other fields
        /// refreshed. After that, every medication of every profile is written again through the
        /// second connection.
        /// </summary>
        public void UpdatePatient(hdPatientHeader patient, Guid imgGuid)
        {
            logger.Trace<int, string>("Update Patient {0} {1}", patient.Id, patient.Fullname);
            dbFRED.patientRow row = PatientManager.GetPatient(this.conn, patient.Id);
            if (row == null)
            {
                row = this.fredDs.patient.NewpatientRow();
                Utils.FillDBNull(ref row);
                row.pnumber = patient.Id;
                row.pfirstname = patient.FirstName;
                row.psurname = patient.LastName;
                row.pbirthdate = patient.Dob;
                row.pnursecode = patient.FacilityCode;
                row.pstatus = patient.Status;
                PatientManager.AddPatient(this.conn, this.fredDs, row);
            }
            else
            {
                row.pfirstname = patient.FirstName;
                row.psurname = patient.LastName;
                row.pbirthdate = patient.Dob;
                row.pnursecode = patient.FacilityCode;
                row.pstatus = patient.Status;
                PatientManager.UpdatePatient(this.conn, row);
            }
            logger.Trace<int, string>("Updating med {0} {1}", patient.Id, patient.Fullname);
            // Deletion has to come before the inserts; otherwise rows from the previous save would
            // stay beside the new ones.
            this.removePatientMedicationProfiles(patient);
            foreach (hdPatientProfile profile in patient.PatientProfiles)
            {
                // Refno counts 1, 2, 3 within one profile and restarts at 1 for the next profile.
                // A patient with two profiles of two medications each therefore gets refnos 1, 2,
                // 1, 2.
                int refno = 1;
                foreach (hdMedication med in profile.Medications)
                {
                    dbFRED.medRow row2 = this.fredDs.med.NewmedRow();
                    // Called before copyMedData and the refno assignment, so the copied values
                    // overwrite whatever it sets on the row.
                    Utils.FillDBNull(ref row2);
                    this.copyMedData(patient, profile, med, ref row2);
                    row2.mrefno = refno++;
                    MedManager.AddMed(this.fredPakconn, this.fredDs, row2);
                }
            }
            logger.Trace<int, string>("Patient {0} {1} updated", patient.Id, patient.Fullname);
        }

        /// <summary>
        /// Applies a batch of edits through the given connection and returns a response carrying
        /// any exception. ChangeType "add" inserts a row, "update" rewrites the row keyed by
        /// patient, refno (medication.Id) and drug code, and "ceased" deletes that row. Any other
        /// ChangeType is skipped. A single try surrounds the loop, so an exception stops at that
        /// medication, and the medications already processed stay written.
        /// </summary>
        public static hdResponse SaveMedsChanges(OleDbConnection conn, List<hdMedication> meds, hdFacility facility, Guid imgGuid)
        {
            logger.Trace("SaveMedsChanges");
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            hdResponse response = new hdResponse();
            try
            {
                foreach (hdMedication medication in meds)
                {
                    if ((medication.ChangeType == "add") || (medication.ChangeType == "update"))
                    {
                        // A fresh dataset for each medication gives AddMed a med table that owns
                        // the new row; ADO.NET accepts a row only into the table that created it.
                        dbFRED set = new dbFRED();
                        dbFRED.medRow mRow = set.med.NewmedRow();
                        mRow.mpnumber = medication.PatientId;
                        mRow.mstatus = medication.PackType;
                        mRow.mpaktray = 1M;
                        mRow.msdrugcode = medication.Drug.Code;
                        // Unlike copyMedData, the drug name here is the trade name alone, without
                        // strength or form.
                        mRow.msdrugname = medication.Drug.TradeName;
                        mRow.msaltname = medication.Drug.AltName;
                        mRow.mfrequency = medication.Frequency;
                        mRow.mssigs = medication.Direction;
                        if (medication.StartDate.HasValue)
                        {
                            mRow.mstartdate = medication.StartDate.Value;
                        }
                        else
                        {
                            mRow.mstartdate = new DateTime(1901, 12, 30);
                        }
                        if (medication.EndDate.HasValue)
                        {
                            mRow.menddate = medication.EndDate.Value;
                        }
                        else
                        {
                            mRow.menddate = new DateTime(1901, 12, 30);
                        }
                        mRow.mfrequency = medication.Frequency;
                        mRow.mdosedays = medication.Dosedays;
                        if (medication.ChangeType == "update")
                        {
                            mRow.mrefno = medication.Id;
                        }
                        else
                        {
                            // A new row takes the patient's highest refno plus one. GetLastRefNo
                            // returns 0 when the patient has no rows, so the first medication gets
                            // 1. AddMed writes at once, so a second add for the same patient in
                            // this batch sees the first and gets the next number.
                            int lastRefNo = MedManager.GetLastRefNo(conn, medication.PatientId);
                            mRow.mrefno = (decimal) (lastRefNo + 1);
                        }
                        logger.Trace(string.Format("sorting out doses [{0}]", medication.zDoseTimes));
                        // zDoseTimes is JSON for a list of hdDose. A null result, as from the JSON
                        // literal null, skips the mapping and leaves every dose column as
                        // FillDBNull below finds it.
                        List<hdDose> list = serializer.Deserialize<List<hdDose>>(medication.zDoseTimes);
                        if (list != null)
                        {
                            foreach (hdDose dose in list)
                            {
                                // A dose can list several comma-separated times. Each time goes to
                                // the first facility slot whose text contains it as a whole time,
                                // checked in order 1 to 8. Empty pieces are skipped. A later dose
                                // that hits the same slot overwrites the earlier one.
                                foreach (string piece in dose.DoseTime.Split(new char[] { ',' }))
                                {
                                    // Trimming lets a piece such as " 12:00", split from "08:00,
                                    // 12:00", match without its leading space.
                                    string str = piece.Trim();
                                    if (str.Length == 0)
                                    {
                                        continue;
                                    }
                                    if (slotHasTime(facility.TimeSlot1, str))
                                    {
                                        mRow.mbeforeb = Convert.ToDecimal(dose.Dosage);
                                    }
                                    else if (slotHasTime(facility.TimeSlot2, str))
                                    {
                                        mRow.mafterb = Convert.ToDecimal(dose.Dosage);
                                    }
                                    else if (slotHasTime(facility.TimeSlot3, str))
                                    {
                                        mRow.mbeforel = Convert.ToDecimal(dose.Dosage);
                                    }
                                    else if (slotHasTime(facility.TimeSlot4, str))
                                    {
                                        mRow.mafterl = Convert.ToDecimal(dose.Dosage);
                                    }
                                    else if (slotHasTime(facility.TimeSlot5, str))
                                    {
                                        mRow.mbefored = Convert.ToDecimal(dose.Dosage);
                                    }
                                    else if (slotHasTime(facility.TimeSlot6, str))
                                    {
                                        mRow.mafterd = Convert.ToDecimal(dose.Dosage);
                                    }
                                    else if (slotHasTime(facility.TimeSlot7, str))
                                    {
                                        mRow.mbedtime = Convert.ToDecimal(dose.Dosage);
                                    }
                                    else if (slotHasTime(facility.TimeSlot8, str))
                                    {
                                        mRow.matnight = Convert.ToDecimal(dose.Dosage);
                                    }
                                }
                            }
                        }
                        // Here FillDBNull runs after the fields and doses are set, the reverse of
                        // UpdatePatient's order. mdescrptn is assigned after it and stores imgGuid
                        // as text; the int overload of LoadMeds returns that text as SignatureUID.
                        Utils.FillDBNull(ref mRow);
                        mRow.mdescrptn = imgGuid.ToString();
                        if (medication.ChangeType == "update")
                        {
                            MedManager.UpdateMed(conn, mRow);
                        }
                        else
                        {
                            MedManager.AddMed(conn, set, mRow);
                        }
                        continue;
                    }
                    if (medication.ChangeType == "ceased")
                    {
                        // Uses the same three keys that UpdateMed matches: patient, refno taken
                        // from medication.Id, and drug code.
                        MedManager.DeleteMed(conn, medication.PatientId, medication.Id, medication.Drug.Code);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
                // The error goes back in the response rather than being thrown, so callers must
                // inspect the response to learn of a failure.
                response.SetException(exception);
            }
            return response;
        }
    }
}
