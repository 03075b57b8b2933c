/*
 * Copies data from the dispensing database over an OleDb connection into the local ActiveRecord
 * store. ImportDrugsFromScripts reads one patient's recently dispensed scripts. It turns each drug
 * code not yet seen into an every-day prescription on the patient's last foil, creating a first
 * foil when the patient has none. Each addition is logged to the event log and the medication
 * change history. ImportDoctors copies doctor rows whose external code is non-empty and not
 * already stored. The static logger is used only by ImportDoctors.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Data;
using Castle.ActiveRecord;
using NLog;
using NorviDor.Models;

namespace NorviDor.Controller
{
    public class FredController
    {
        /// <summary>
        /// Shared by all calls; ImportDoctors writes exception messages and the failing query text
        /// here.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// When mustExistInFredPak is true, only codes listed in imprtedMedsFromFredPak are
        /// imported. Codes in expiredMeds and codes the patient already uses are never imported.
        /// </summary>
        public static void ImportDrugsFromScripts(OleDbConnection fredconn, int patientId,
            Facility facility, bool mustExistInFredPak, List<Prescription> imprtedMedsFromFredPak, 
            List<Prescription> expiredMeds)
        {
            // All lookups and saves below share one ActiveRecord session. With FlushAction.Never,
            // the scope does not flush pending changes on its own.
            using (new SessionScope(FlushAction.Never))
            {
                // The patient is loaded by id inside this scope, so its foils and drug codes come
                // from this session.
                Patient refreshedPatient = Patient.FindById(patientId);

                // This list collects every code to skip. Each imported code is appended to it
                // below, so a code that appears on several script rows yields only one
                // prescription.
                List<String> alreadyImportDrugCodes = refreshedPatient.AllDrugCodesUsed;
                List<String> iImportedDrugCodesfromFP = new List<String>(); // for importing from FredPak, otherwise it's an empty list

                // Expired medications count as already present, so the import does not bring them
                // back.
                foreach (Prescription p in expiredMeds)
                {
                    alreadyImportDrugCodes.Add(p.DrugCode);
                }

                if (mustExistInFredPak)
                {
                    foreach (Prescription p in imprtedMedsFromFredPak)
                    {
                        iImportedDrugCodesfromFP.Add(p.DrugCode);
                    }
                }
                // The '?' placeholders are positional: first the dispensing patient number, then
                // the date cutoff. Ordering by SRXNO means that when a code repeats, the row with
                // the lowest script number supplies the directions.
                String st = @"select SDRUGCODE, SDRUGDESC, SALTDESC, SSIGS, SRXNO, SSTATUS, SDISPDATE, SQTY from Script 
                        where spatno = ? and SSTATUS <> 'X' and SDISPDATE > ? order by srxno";

                OleDbCommand cmd = fredconn.CreateCommand();
                cmd.CommandText = st;
                cmd.Parameters.AddWithValue("", refreshedPatient.FredPatientId);
                // Example: with MaxDaysToCheckScript = 30, only scripts whose SDISPDATE is after
                // now minus 30 days are returned. The parameter is typed OleDbType.Date so the
                // provider receives a date rather than text.
                cmd.Parameters.Add(new OleDbParameter("", OleDbType.Date)).Value = DateTime.Now.AddDays(fmPPP.userSettings.MaxDaysToCheckScript * -1);
                OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                // Fill opens the connection if it is closed and returns it to its prior state
                // afterwards. The rows land in table "T", read back as Tables[0].
                adapter.Fill(ds, "T");

                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    String drugCode = Utils.ToZ(r, "SDRUGCODE");
                    // First, if it is not there, add it to the list so that only once is added.
                    if (!alreadyImportDrugCodes.Contains(drugCode))
                    {
                        // Then skip it if it isn't in the FredPak list, so it becomes the union of lists.
                        if (!mustExistInFredPak || iImportedDrugCodesfromFP.Contains(drugCode))
                        {
                            String _dsig = Utils.ToZ(r, "SSIGS");
                            int _oldFredID = Utils.ToI(r, "SRXNO");
                            String _trxstat = Utils.ToZ(r, "SSTATUS");
                            DateTime _dispDate = Utils.ToDT(r, "SDISPDATE");
                            double _qty = r.IsNull("SQTY") ? 0 : Convert.ToDouble(r["SQTY"]);

                            // The code is recorded before the Drug lookup. A code with no local
                            // Drug is therefore not looked up again on later rows.
                            alreadyImportDrugCodes.Add(drugCode);

                            // A script whose code has no matching local Drug record produces no
                            // prescription.
                            Drug d = Drug.FindByCode2(drugCode);
                            if (d != null)
                            {
                                // the  1st  foil was auto created when the patient was saved
                                if (refreshedPatient.Foils.Count == 0)
                                {
                                    // A foil is built here only when the patient has none. It
                                    // takes the patient's four headings and cycle "A".
                                    Foil newFoil = new Foil();
                                    newFoil.Label = "Foil 1";
                                    newFoil.Heading1 = refreshedPatient.Heading1;
                                    newFoil.Heading2 = refreshedPatient.Heading2;
                                    newFoil.Heading3 = refreshedPatient.Heading3;
                                    newFoil.Heading4 = refreshedPatient.Heading4;
                                    newFoil.Patient = refreshedPatient;
                                    newFoil.Cycle = "A";

                                    // For sachet facilities, the patient headings set above are
                                    // replaced by eight headings. Each is taken from the
                                    // facility's default timeslots through
                                    // Utils.ChooseLeftIfRightIsNull with an empty-string left
                                    // value.
                                    if (facility.IsSachet)
                                    {
                                        newFoil.SetAsSmartFoil();
                                        newFoil.SetSmartRoboticPack();
                                        newFoil.Heading1 = Utils.ChooseLeftIfRightIsNull("", refreshedPatient.Facility.DefaultTimeslot1);
                                        newFoil.Heading2 = Utils.ChooseLeftIfRightIsNull("", refreshedPatient.Facility.DefaultTimeslot2);
                                        newFoil.Heading3 = Utils.ChooseLeftIfRightIsNull("", refreshedPatient.Facility.DefaultTimeslot3);
                                        newFoil.Heading4 = Utils.ChooseLeftIfRightIsNull("", refreshedPatient.Facility.DefaultTimeslot4);

                                        newFoil.Heading5 = Utils.ChooseLeftIfRightIsNull("", refreshedPatient.Facility.DefaultTimeslot5);
                                        newFoil.Heading6 = Utils.ChooseLeftIfRightIsNull("", refreshedPatient.Facility.DefaultTimeslot6);
                                        newFoil.Heading7 = Utils.ChooseLeftIfRightIsNull("", refreshedPatient.Facility.DefaultTimeslot7);
                                        newFoil.Heading8 = Utils.ChooseLeftIfRightIsNull("", refreshedPatient.Facility.DefaultTimeslot8);
                                    }
                                    else
                                    {
                                        newFoil.SetAsNormalFoil();
                                    }

                                    newFoil.SmartSave();

                                    // The new foil gets its own event entry before any
                                    // prescription is attached to it.
                                    EventUtils.Add(newFoil.Patient, newFoil.LogEntry, Consts.CATEGORY_FOIL, Consts.ACT_ADD, newFoil);
                                }

                                // Refresh reloads the patient, so a foil saved just above is
                                // present in Foils before the last one is taken.
                                refreshedPatient.Refresh();
                                // The prescription always goes onto the last foil in the
                                // collection, whether it was just created or already existed.
                                Foil foil = (Foil)refreshedPatient.Foils[refreshedPatient.Foils.Count - 1];
                                // Defaults are packed, oral, with no start or end date, and taken
                                // every day of the week. Colour, shape, marking, names, schedule
                                // and crush flags are copied from the Drug record.
                                Prescription newPres = new Prescription();
                                newPres.Foil = foil;
                                newPres.DrugCode = d.Code;
                                newPres.DrugName = Utils.ToZ(d.Name, 250);
                                newPres.PackType = Consts.PACKED;
                                newPres.Route = Consts.ORAL; // default
                                newPres.Colour = d.Colour;
                                newPres.Shape = d.Shape;
                                newPres.Marking = d.Marking;
                                newPres.NoStartDate = true;
                                newPres.NoEndDate = true;
                                newPres.Mon = true;
                                newPres.Tue = true;
                                newPres.Wed = true;
                                newPres.Thur = true;
                                newPres.Fri = true;
                                newPres.Sat = true;
                                newPres.Sun = true;
                                // Directions come from the script's SSIGS value. They are passed
                                // through RemoveRACFIDAndNoises, then cut to at most 200
                                // characters.
                                newPres.Dir = Utils.Left(Utils.RemoveRACFIDAndNoises(_dsig), 200);
                                newPres.AltName = d.Genname;
                                newPres.AltBrands = d.AltBrands;
                                // The schedule 8 flag is stored as a short: 1 or 0.
                                newPres.S8Drug = d.IsSchedule8 ? (short)1 : (short)0;
                                newPres.DoNotCrush = d.DoNotCrush;

                                newPres.SmartSave();

                                EventUtils.Add(foil.Patient, newPres.LogEntry, Consts.CATEGORY_PRESCRIPTION, Consts.ACT_ADD, newPres);

                                // An empty Prescription is passed as the before-state, so the
                                // history entry records newPres as newly added with code "N".
                                MedChangeHistory.Save(new Prescription(), newPres, "N", "Import from dispensing", fmPPP.userSettings.CurrentUser);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the connection if needed and leaves it open. It reads all DOCTOR rows and saves
        /// those with a new, non-empty external code. On success it returns the query text. If the
        /// connection or query fails, it logs the message and query, then rethrows.
        /// </summary>
        public static String ImportDoctors(OleDbConnection fredconn)
        {
            String st = string.Empty;

            try
            {
                if (fredconn.State != System.Data.ConnectionState.Open)
                {
                    fredconn.Open();
                }

                Doctor.FindAll();

                st = "select DRCODE, DRSNAME, DRFNAME, DRADDRESS, DRPHONENO, DRFAXNO, DRMOBILE, DRPRESCTYP from DOCTOR";
                OleDbCommand cmd0 = fredconn.CreateCommand();
                cmd0.CommandText = st;
                OleDbDataReader reader = cmd0.ExecuteReader();

                while (reader.Read())
                {
                    // Errors are caught per row, so a failing row is logged and the loop moves on
                    // to the next one.
                    try
                    {
                        Doctor d = new Doctor();
                        d.ExternalCode = Utils.ToZ(reader, "DRCODE");
                        d.Lastname = Utils.ToZ(reader, "DRSNAME");
                        d.Firstname = Utils.ToZ(reader, "DRFNAME");
                        d.Address = Utils.ToZ(reader, "DRADDRESS");
                        d.Phone = Utils.ToZ(reader, "DRPHONENO");                        
                        d.Mobile = Utils.ToZ(reader, "DRMOBILE");

                        // A row without DRCODE cannot be matched against stored doctors, so it is
                        // dropped.
                        if (string.IsNullOrEmpty(d.ExternalCode))
                        {
                            d = null; // GC
                            continue;
                        }
                        
                        // A doctor whose external code already exists is left as stored; nothing
                        // is updated from the source row.
                        Doctor[] ds = Doctor.FindByExternalCode(d.ExternalCode);
                        if (ds != null && ds.Length > 0)
                        {
                            d = null; // GC
                            continue;
                        }

                        d.SmartSave();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message);
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd0.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                logger.Error(st);
                throw ex;
            }

            return st;
        }
    }
}
