/*
 * Imports nursing homes, doctors, active patients and their current prescriptions from a webster
 * database into the application's own ActiveRecord entities, reading either an Access file or SQL
 * Server. ImportData first clears the three id-mapping tables and loads every source table into
 * one DataSet. It then runs the facility, doctor, patient and prescription steps in that order,
 * because each later step finds its parents through the FacilityMap, DoctorMap and PatientMap rows
 * written by the earlier ones. Per-row outcomes go to a dated text log that ImportData opens and
 * passes down. A failure that stops a whole step goes to NLog and makes the import report failure.
 */
using System;
using System.Text;

using System.IO;
using System.Data;
using Castle.ActiveRecord;
using NLog;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace NorviDor.Objs
{
    public class WebsterObj
    {
        /// <summary>
        /// Shared by all the static methods; it only receives failures that end a whole import
        /// step, while row-level problems go to the import log file.
        /// </summary>
        private static Logger log = LogManager.GetCurrentClassLogger();

        #region import data from webster database file

        /// <summary>
        /// Fills one DataSet with four tables named nursinghomedetailstable, doctortable,
        /// patienttable and Prescriptions; those names are the keys the Update methods look up, and
        /// a missing table makes that step do nothing. The WebsterUseAccess setting picks the
        /// branch: the Access path opens filePath through the Jet OLE DB provider, while the SQL
        /// Server path ignores filePath and takes its connection string from settings.
        /// </summary>
        private static DataSet LoadData(string filePath)
        {
            DataSet data = new DataSet();

            if (fmPPP.userSettings.WebsterUseAccess)
            {
                string sConnect = "Provider=Microsoft.Jet.OleDb.4.0;";
                sConnect += "Data Source=" + filePath + ";";

                //nursinghome
                string sSelect = "SELECT nursinghomeid,nursinghomename,nhaddress,nhaddress2,postcode,nhphone,nhfax,nursinghomecode,numberofbeds,"
                    + "szmeal1,szmeal2,szmeal3,szmeal4 from nursinghomedetailstable ";

                // No explicit Open here: DataAdapter.Fill opens a closed connection for each call
                // and closes it again afterwards.
                OleDbConnection conn = new OleDbConnection(sConnect);
                OleDbDataAdapter adapter = new OleDbDataAdapter(sSelect, conn);
                // One adapter serves all four queries; only its CommandText is swapped between
                // Fill calls.
                adapter.Fill(data, "nursinghomedetailstable");

                //doctor
                adapter.SelectCommand.CommandText = "select doctorid,drsurname,drfirstname from doctortable";
                adapter.Fill(data, "doctortable");

                //patient
                adapter.SelectCommand.CommandText = "SELECT patientid, patfirstname, patsurname, pataddress1, pataddress2,doctorid,age,sex,nursinghomeid,allergy,pattitle,state,postcode,phone,dob,comments,szRoomNumber " +
                " FROM patienttable where  patienttable.patientactive = 1 ";
                adapter.Fill(data, "patienttable");

                //prescription
                adapter.SelectCommand.CommandText = "SELECT patienttable.patientid, patienttable.patfirstname, patienttable.patsurname, Metafoil.lMetaFoilCode, reviewpatientmedicationprofiletable.nFoilNumber, reviewpatientmedicationprofiletable.propnameid, "
                + "brandstable.brand, MealHeadings.szMeal1, MealHeadings.szMeal2, MealHeadings.szMeal3, MealHeadings.szMeal4, reviewpatientmedicationprofiletable.status, "
                + "reviewpatientmedicationprofiletable.datestarted, reviewpatientmedicationprofiletable.ceaseddate, reviewpatientmedicationprofiletable.szBreakfast, "
                + " reviewpatientmedicationprofiletable.szLunch, reviewpatientmedicationprofiletable.szDinner, reviewpatientmedicationprofiletable.szSupper, reviewpatientmedicationprofiletable.nFrequency, "
                + "reviewpatientmedicationprofiletable.fDisableMo, reviewpatientmedicationprofiletable.fDisableTu, reviewpatientmedicationprofiletable.fDisableWe, reviewpatientmedicationprofiletable.fDisableTh, "
                + "reviewpatientmedicationprofiletable.fDisableFr, reviewpatientmedicationprofiletable.fDisableSa, reviewpatientmedicationprofiletable.fDisableSu," 
                + "reviewpatientmedicationprofiletable.nCategory, reviewpatientmedicationprofiletable.dosage, brandstable.genericname "
                + " FROM (MealHeadings RIGHT JOIN (reviewpatientmedicationprofiletable INNER JOIN (Metafoil INNER JOIN patienttable ON Metafoil.patientid = patienttable.patientid) ON "
                + "reviewpatientmedicationprofiletable.lMetaFoilCode = Metafoil.lMetaFoilCode) ON (MealHeadings.lFoilNumber = reviewpatientmedicationprofiletable.nFoilNumber) AND "
                + "(MealHeadings.lMetaFoilCode = reviewpatientmedicationprofiletable.lMetaFoilCode)) INNER JOIN brandstable ON reviewpatientmedicationprofiletable.propnameid = brandstable.propnameid "
                + " WHERE (((reviewpatientmedicationprofiletable.status)<>'Ceased') AND ((patienttable.patientactive)=1) AND ((Metafoil.fToPrint)=1))  "
                + "ORDER BY patienttable.patientid, Metafoil.lMetaFoilCode, reviewpatientmedicationprofiletable.nFoilNumber ";

                // Prescriptions keeps only rows whose status is not 'Ceased', whose patient is
                // active and whose Metafoil has fToPrint = 1, sorted by patient, metafoil code and
                // foil number; UpdatePrescriptions depends on that order to group rows into foils.
                // MealHeadings sits on the optional side of the RIGHT JOIN, so its szMeal columns
                // come back as DBNull when a foil has no heading row.
                adapter.Fill(data, "Prescriptions");

                adapter.Dispose();
                conn.Dispose();
            }
            else
            {

                //nursinghome
                string sSelect = "SELECT nursinghomeid,nursinghomename,nhaddress,nhaddress2,postcode,nhphone,nhfax,nursinghomecode,numberofbeds,"
                    + "szmeal1,szmeal2,szmeal3,szmeal4 from nursinghomedetailstable ";

                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = fmPPP.userSettings.WebsterSQLConnectionString;
                // Opened explicitly, so the connection stays open across all four Fill calls and
                // is closed by Dispose at the end.
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(sSelect, conn);
                adapter.Fill(data, "nursinghomedetailstable");

                //doctor
                adapter.SelectCommand.CommandText = "select doctorid,drsurname,drfirstname from doctortable";
                adapter.Fill(data, "doctortable");

                //patient
                adapter.SelectCommand.CommandText = "SELECT patientid, patfirstname, patsurname, pataddress1, pataddress2,doctorid,age,sex,nursinghomeid,allergy,pattitle,state,postcode,phone,dob,comments,szRoomNumber " +
                " FROM patienttable where  patienttable.patientactive = 1 ";
                adapter.Fill(data, "patienttable");

                //prescription
                adapter.SelectCommand.CommandText = "SELECT patienttable.patientid, patienttable.patfirstname, patienttable.patsurname, Metafoil.lMetaFoilCode, reviewpatientmedicationprofiletable.nFoilNumber, reviewpatientmedicationprofiletable.propnameid, "
                + "brandstable.brand, MealHeadings.szMeal1, MealHeadings.szMeal2, MealHeadings.szMeal3, MealHeadings.szMeal4, reviewpatientmedicationprofiletable.status, "
                + "reviewpatientmedicationprofiletable.datestarted, reviewpatientmedicationprofiletable.ceaseddate, reviewpatientmedicationprofiletable.szBreakfast, "
                + " reviewpatientmedicationprofiletable.szLunch, reviewpatientmedicationprofiletable.szDinner, reviewpatientmedicationprofiletable.szSupper, reviewpatientmedicationprofiletable.nFrequency, "
                + "reviewpatientmedicationprofiletable.fDisableMo, reviewpatientmedicationprofiletable.fDisableTu, reviewpatientmedicationprofiletable.fDisableWe, reviewpatientmedicationprofiletable.fDisableTh, "
                + "reviewpatientmedicationprofiletable.fDisableFr, reviewpatientmedicationprofiletable.fDisableSa, reviewpatientmedicationprofiletable.fDisableSu," 
                + "reviewpatientmedicationprofiletable.nCategory, reviewpatientmedicationprofiletable.dosage, brandstable.genericname "
                + " FROM (MealHeadings RIGHT JOIN (reviewpatientmedicationprofiletable INNER JOIN (Metafoil INNER JOIN patienttable ON Metafoil.patientid = patienttable.patientid) ON "
                + "reviewpatientmedicationprofiletable.lMetaFoilCode = Metafoil.lMetaFoilCode) ON (MealHeadings.lFoilNumber = reviewpatientmedicationprofiletable.nFoilNumber) AND "
                + "(MealHeadings.lMetaFoilCode = reviewpatientmedicationprofiletable.lMetaFoilCode)) INNER JOIN brandstable ON reviewpatientmedicationprofiletable.propnameid = brandstable.propnameid "
                + " WHERE (((reviewpatientmedicationprofiletable.status)<>'Ceased') AND ((patienttable.patientactive)=1) AND ((Metafoil.fToPrint)=1))  "
                + "ORDER BY patienttable.patientid, Metafoil.lMetaFoilCode, reviewpatientmedicationprofiletable.nFoilNumber ";

                // Same query text as the Access branch, with the same filters and the ordering
                // that foil grouping relies on.
                adapter.Fill(data, "Prescriptions");

                adapter.Dispose();
                conn.Dispose();
            }

            return data;
        }

        /// <summary>
        /// Runs the full import and returns true only if no step had an exception escape its own
        /// row handling; failures on single rows are written to the log but leave the result true.
        /// logFilePath is assigned first, as import_log_ plus the date as yyyyMMdd in the
        /// application's base directory, so the caller has it even if the import throws, and two
        /// runs on one day overwrite the same file.
        /// </summary>
        public static bool ImportData(string filePath, ref string logFilePath)
        {
            bool result = true;
            logFilePath = String.Format("{0}import_log_{1}.txt", AppDomain.CurrentDomain.BaseDirectory, DateTime.Today.ToString("yyyyMMdd"));

            //create log file stream
            StreamWriter logWriter = new StreamWriter(logFilePath, false);

            logWriter.WriteLine("Begin to import from webster database file...");

            // There is no catch here: an exception from the deletes or from LoadData propagates to
            // the caller, while finally still closes the log.
            try
            {
                #region delete some old records
                // All three mapping tables are emptied first, so each run rebuilds old-to-new id
                // links from scratch and the later steps only see mappings created in this run.
                ActiveRecordBase<FacilityMap>.DeleteAll();
                ActiveRecordBase<DoctorMap>.DeleteAll();
                PatientMap.DeleteAll();
                #endregion
                //load data from webster
                DataSet data = WebsterObj.LoadData(filePath);
                logWriter.WriteLine("Loaded data from database file");

                //update patienttable
                result &= WebsterObj.UpdateFacilities(data, logWriter);
                result &= WebsterObj.UpdateDoctors(data, logWriter);
                result &= WebsterObj.UpdatePatients(data, logWriter);
                result &= WebsterObj.UpdatePrescriptions(data, logWriter);

                // The summary reflects only the step results, so a run with row-level failures
                // logged above can still end with the success line.
                if (result)
                {
                    logWriter.WriteLine("--------------------------");
                    logWriter.WriteLine("succeed to import data from webster database file");
                }
                else
                {
                    logWriter.WriteLine("--------------------------");
                    logWriter.WriteLine("Some errors detected while importing data from webster database file");
                }
            }
            finally
            {
                logWriter.Close();
                logWriter.Dispose();
            }

            return result;
        }

        //import/update Facilities
        private static bool UpdateFacilities(DataSet set, StreamWriter writer)
        {
            // Creates or updates one Facility per nursing-home row, matched on nursinghomecode.
            // For each row it writes a FacilityMap row linking the source nursinghomeid to the
            // Facility's Id and keeping the four meal headings that UpdatePatients copies to
            // patients. A failing row is logged and skipped without changing the result; only an
            // exception outside the row loop returns false.
            bool result = true;

            try
            {
                int newCount = 0, updatedCount = 0;
                //PHARMACY
                DataTable table = set.Tables["nursinghomedetailstable"];
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        string code = row["nursinghomecode"].ToString();
                        // Per-row guard: a bad row, such as a nursinghomeid that is not an Int32,
                        // is logged with its code and the loop moves on.
                        try
                        {
                            //find Facility by code
                            Facility[] results = Facility.FindByCode(code);
                            if (results.Length == 0)
                            {
                                //create new Facility
                                Facility pharmObj = new Facility();
                                pharmObj.Code = code;
                                pharmObj.Name = row["nursinghomename"].ToString();
                                pharmObj.Address = row["nhaddress"].ToString();
                                pharmObj.Suburb = row["nhaddress2"].ToString();
                                pharmObj.State = "";
                                pharmObj.Postcode = row["postcode"].ToString();
                                pharmObj.Country = "Australia";
                                pharmObj.Telephone = row["nhphone"].ToString();
                                pharmObj.Fax = row["nhfax"].ToString();
                                int bedNo = 0;
                                // If numberofbeds is blank or not a whole number, TryParse leaves
                                // bedNo at 0, so Beds is saved as 0.
                                Int32.TryParse(row["numberofbeds"].ToString(), out bedNo);
                                pharmObj.Beds = bedNo;
                                pharmObj.Frequency = "PWM";
                                pharmObj.Contact = "";
                                pharmObj.SmartSave();

                                //save to storeid mapping table
                                FacilityMap map = new FacilityMap();
                                map.NewID = pharmObj.Id;
                                map.OldID = (int)row["nursinghomeid"];
                                map.TimeSlot1 = row["szmeal1"].ToString();
                                map.TimeSlot2 = row["szmeal2"].ToString();
                                map.TimeSlot3 = row["szmeal3"].ToString();
                                map.TimeSlot4 = row["szmeal4"].ToString();
                                map.Save();

                                newCount++;
                            }
                            else
                            {
                                // When several facilities share the code, only the first one
                                // returned is updated and mapped.
                                Facility pharmObj = results[0];
                                pharmObj.Name = row["nursinghomename"].ToString();
                                pharmObj.Address = row["nhaddress"].ToString();
                                pharmObj.Suburb = row["nhaddress2"].ToString();
                                pharmObj.State = "";
                                pharmObj.Postcode = row["postcode"].ToString();
                                pharmObj.Country = "Australia";
                                pharmObj.Telephone = row["nhphone"].ToString();
                                pharmObj.Fax = row["nhfax"].ToString();
                                int bedNo = 0;
                                Int32.TryParse(row["numberofbeds"].ToString(), out bedNo);
                                pharmObj.Beds = bedNo;
                                pharmObj.Frequency = "PWM";
                                pharmObj.Contact = "";
                                pharmObj.SmartSave();

                                //save to storeid mapping table
                                FacilityMap map = new FacilityMap();
                                map.NewID = pharmObj.Id;
                                map.OldID = (int)row["nursinghomeid"];
                                map.TimeSlot1 = row["szmeal1"].ToString();
                                map.TimeSlot2 = row["szmeal2"].ToString();
                                map.TimeSlot3 = row["szmeal3"].ToString();
                                map.TimeSlot4 = row["szmeal4"].ToString();
                                map.Save();

                                updatedCount++;
                            }

                            writer.WriteLine(String.Format("Facility {0} imported", code));
                        }
                        catch (Exception ex)
                        {
                            writer.WriteLine(String.Format("Failed to create facility {0}, message: {1}", code, ex.Message));
                        }
                    }//end foreach - pharmacy

                    // Counts cover only rows that succeeded; failed rows appear only as their own
                    // log lines.
                    writer.WriteLine(String.Format("Imported {0} new facilities and updated {1} facilities", newCount, updatedCount));
                }
            }
            catch (Exception ex)
            {
                result = false;
                log.Error("FacilityObj.UpdateFacilities.001", ex);
            }

            return result;
        }

        //import/update Doctors
        private static bool UpdateDoctors(DataSet set, StreamWriter writer)
        {
            // Creates or updates one Doctor per doctortable row, matched on exact first and last
            // name, and writes a DoctorMap from the source doctorid to the doctor's Id. There is
            // no per-row catch, so one failing row ends the loop, skips the summary line and makes
            // the method return false.
            bool result = true;
            try
            {
                int newCount = 0, updatedCount = 0;
                //doctor
                DataTable table = set.Tables["doctortable"];
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        string firstName = row["drfirstname"].ToString();
                        string lastName = row["drsurname"].ToString();

                        //find doctor by name
                        Doctor[] results = Doctor.FindByFirstNameAndLastName(firstName, lastName);
                        if (results.Length == 0)
                        {
                            Doctor obj = new Doctor();
                            obj.Firstname = row["drfirstname"].ToString();
                            obj.Lastname = row["drsurname"].ToString();
                            obj.SmartSave();

                            //doctor map
                            DoctorMap map = new DoctorMap();
                            map.NewID = obj.Id;
                            map.OldID = (int)row["doctorid"];
                            map.Save();

                            newCount++;
                        }
                        else
                        {
                            Doctor obj = results[0];
                            obj.Firstname = row["drfirstname"].ToString();
                            obj.Lastname = row["drsurname"].ToString();

                            obj.SmartSave();

                            //doctor map
                            DoctorMap map = new DoctorMap();
                            map.NewID = obj.Id;
                            map.OldID = (int)row["doctorid"];
                            map.Save();

                            updatedCount++;
                        }
                    }//end foreach

                    writer.WriteLine(String.Format("Imported {0} new doctors and updated {1} doctors", newCount, updatedCount));
                }
            }
            catch (Exception ex)
            {
                result = false;
                log.Error("FacilityObj.UpdateDoctor.001", ex);
            }
            return result;
        }

        //import/update patients
        private static bool UpdatePatients(DataSet set, StreamWriter writer)
        {
            // Creates a Patient for each active source patient that is not yet in PatientMap, and
            // links it to its facility and doctor through the maps written by the two earlier
            // steps; existing patients are not updated here. A failing row is logged with its
            // patientid and skipped.
            bool result = true;
            try
            {
                DataTable table = set.Tables["patienttable"];
                if (table != null)
                {
                    int n_patient = 0;
                    foreach (DataRow row in table.Rows)
                    {
                        int pNo = (int)row["patientid"];

                        //find patient with no
                        PatientMap[] results = PatientMap.FindByOldID(pNo);
                        // ImportData emptied PatientMap, so this only skips a patientid already
                        // mapped earlier in this same run.
                        if (results.Length <= 0)
                        {
                            try
                            {
                                Patient obj = new Patient();
                                obj.Status = true;
                                // A DBNull dob is stored as null; any other value must already be
                                // a DateTime or the cast throws and the patient is logged as
                                // failed.
                                if (row["dob"] != System.DBNull.Value)
                                {
                                    obj.Dob = (DateTime)row["dob"];
                                }
                                else
                                {
                                    obj.Dob = null;
                                }
                                obj.Title = row["pattitle"].ToString();
                                obj.Firstname = row["patfirstname"].ToString();
                                obj.Lastname = row["patsurname"].ToString();
                                obj.Gender = GetGender(row["sex"].ToString());//"MALE,FEMALE"
                                obj.Address = row["pataddress1"].ToString();
                                obj.Suburb = row["pataddress2"].ToString();
                                obj.State = row["State"].ToString();
                                obj.Postcode = row["Postcode"].ToString();
                                obj.Country = "";
                                obj.Telephone = row["phone"].ToString();
                                obj.Notes = row["comments"].ToString();
                                obj.Room = GetRoom(row["szRoomNumber"].ToString());
                                obj.Allergies = row["allergy"].ToString();
                                //from pharmacy store
                                FacilityMap[] mapResults = FacilityMap.FindByOldId((int)row["nursinghomeid"]);
                                if (mapResults.Length > 0)
                                {
                                    obj.Heading1 = mapResults[0].TimeSlot1;
                                    obj.Heading2 = mapResults[0].TimeSlot2;
                                    obj.Heading3 = mapResults[0].TimeSlot3;
                                    obj.Heading4 = mapResults[0].TimeSlot4;

                                    Facility pharmObj = Facility.FindById(mapResults[0].NewID);
                                    obj.Facility = pharmObj;
                                }
                                //doctor
                                DoctorMap[] doctorMapResults = DoctorMap.FindByOldID((int)row["doctorid"]);
                                if (doctorMapResults.Length > 0)
                                {
                                    Doctor doctor = Doctor.FindByID(doctorMapResults[0].NewID);
                                    obj.Doctor = doctor;
                                }

                                obj.SmartSave();
                                //save to PatientMap
                                PatientMap map = new PatientMap();
                                map.OldID = (int)row["patientid"];
                                map.NewID = obj.Id;
                                map.Create();

                                n_patient++;
                            }
                            catch (Exception ex)
                            {
                                writer.WriteLine(String.Format("Falied to import patient {0}, message: {1}", pNo, ex.Message));
                            }
                        }
                    }

                    writer.WriteLine(String.Format("Imported {0} new patients", n_patient));
                }
            }
            catch (Exception ex)
            {
                result = false;
                log.Error("PersopakObj.UpdatePatients.001", ex);
            }

            return result;
        }

        //import/update prescriptions
        //NO foil info is provided in db, so Prescription with same lMetaFoilCode and nFoilNumber will be been grouped into the same foil, 
        //and not to be inserted into Foil table
        private static bool UpdatePrescriptions(DataSet set, StreamWriter writer)
        {
            // Walks the Prescriptions rows, which arrive sorted by patient, metafoil code and foil
            // number, and turns each run of rows into Foil and Prescription records. Patients
            // without a mapping, missing from the database or already holding foils are skipped
            // whole. A failing row is logged and skipped; only an exception outside the row loop
            // returns false.
            bool result = true;

            try
            {
                DataTable table = set.Tables["Prescriptions"];
                if (table != null)
                {
                    writer.WriteLine("Begin to import foil and prescription");

                    //init current patientid, lMetaFoilCode, nFoilNumber, foilSequence
                    int currentPatientId = -1;
                    int currentLMetaCode = -1, currentFoilNumber = -1;
                    int foilSequence = 0;
                    Patient currentPatient = null;
                    Foil currentFoil = null;

                    //record error
                    System.Text.StringBuilder errorBuilder = new System.Text.StringBuilder();
                    bool firstTime = false;
                    bool doWrite = true;  // for writing error info to log

                    foreach (DataRow row in table.Rows)
                    {
                        try
                        {
                            int patientNo = (int)row["patientid"];
                            PatientMap[] patientMapResults = PatientMap.FindByOldID(patientNo);

                            //group presciptin in a patient to create foil heading and patient label
                            if (patientMapResults.Length == 0 || patientMapResults[0].NewID == 0) continue;
                            int lMetaFoilCode = (int)row["lMetaFoilCode"];
                            int foilNumber = (int)row["nFoilNumber"];
                            // A change of patient resets the foil tracking, so foil numbering
                            // restarts at 1 for each patient.
                            if (patientNo != currentPatientId)
                            {
                                currentPatientId = patientNo;
                                currentFoilNumber = -1;
                                currentLMetaCode = -1;
                                foilSequence = 0;

                                //load patient, skip if it already has foils
                                using (new SessionScope())
                                {
                                    currentPatient = Patient.FindById(patientMapResults[0].NewID);
                                    if (currentPatient == null || currentPatient.Foils.Count > 0)
                                    {
                                        // Resetting to -1 makes every later row of this patient
                                        // fail the comparison above, reload the patient and skip
                                        // again, so none of its rows are imported.
                                        currentPatientId = -1; //skip to import
                                        continue;
                                    }
                                }

                                firstTime = true;
                                doWrite = true;
                                errorBuilder.Length = 0;
                                errorBuilder.AppendLine(String.Format("Patient: {0} {1} ID:{2}", currentPatient.Firstname, currentPatient.Lastname, currentPatient.Id));
                            }//end if - new patient

                            if (!firstTime)
                            {
                                currentPatient = Patient.FindById(patientMapResults[0].NewID);
                            }

                            // A new foil starts whenever the metafoil code or the foil number
                            // changes. For example, rows (patient 5, code 10, foil 1), (5, 10, 1),
                            // (5, 10, 2) give "foil 1" with two prescriptions and "foil 2" with
                            // one.
                            if (lMetaFoilCode != currentLMetaCode || foilNumber != currentFoilNumber)
                            {
                                currentLMetaCode = lMetaFoilCode;
                                currentFoilNumber = foilNumber;

                                foilSequence++;

                                //create foil for prescription
                                currentFoil = new Foil();
                                currentFoil.Comment = "";
                                currentFoil.Cycle = "A";
                                currentFoil.Status = true;

                                currentFoil.Label = "foil " + foilSequence;
                                string tmp = row["szMeal1"].ToString();
                                // A blank szMeal1, including DBNull from the outer join, makes the
                                // foil take all four headings from the patient, which
                                // UpdatePatients copied from the facility map.
                                if (tmp.Trim() != "")
                                {
                                    currentFoil.Heading1 = tmp;
                                    currentFoil.Heading2 = row["szMeal2"].ToString();
                                    currentFoil.Heading3 = row["szMeal3"].ToString();
                                    currentFoil.Heading4 = row["szMeal4"].ToString();
                                }
                                else
                                {
                                    currentFoil.Heading1 = currentPatient.Heading1;
                                    currentFoil.Heading2 = currentPatient.Heading2;
                                    currentFoil.Heading3 = currentPatient.Heading3;
                                    currentFoil.Heading4 = currentPatient.Heading4;
                                }
                                currentFoil.Patient = currentPatient;

                                currentFoil.SmartSave();

                                // The foil line lets a later problem report show which foil the
                                // bad prescription belongs to.
                                errorBuilder.AppendLine("foil" + foilSequence);
                            }//end if - new foil

                            //start to import prescription
                            Prescription obj = new Prescription();
                            int propNameId = Utils.ToI(row, "propnameid");
                            // Placeholder code built from the source propnameid; it is kept unless
                            // a mapped drug is found below.
                            obj.DrugCode = Consts.UNKNOWN_DRUG_CODE + "_" + propNameId;

                            //set drug info
                            WebsterMappedDrug[] drugMapResults = WebsterMappedDrug.FindByPropnameid(propNameId);
                            // Drug details are copied only when propnameid maps to an AUSTR number
                            // and a Drug with that number exists. Otherwise the prescription keeps
                            // the placeholder code and gets no colour, shape, marking or warning.
                            if (drugMapResults != null && drugMapResults.Length > 0)
                            {
                                int AUSTR = drugMapResults[0].Austr;
                                Drug drugObj = Drug.FindByAUSTR(AUSTR.ToString());
                                if (drugObj != null)
                                {
                                    obj.DrugCode = drugObj.Code;
                                    obj.Colour = drugObj.Colour;
                                    obj.Shape = drugObj.Shape;
                                    obj.Marking = drugObj.Marking;
                                    obj.Warning = drugObj.Warning;
                                    obj.Dir = drugObj.Direction;
                                    if (drugObj.IsSchedule8)
                                    {
                                        obj.S8Drug = 1;
                                    }

                                }
                            }

                            // GetPackaging turns any unrecognised nCategory text into PRN.
                            obj.PackType = GetPackaging(row["nCategory"].ToString());//PRN,PKD and UPKD
                            obj.DrugName = row["brand"].ToString();
                            obj.AltName = row["genericname"].ToString();
                            obj.Dir = row["dosage"].ToString();

                            //doselist: szBreakfast,szlunch,szdinner,szsupper
                            float dose1 = 0;
                            float.TryParse(row["szBreakfast"].ToString(), out dose1);
                            obj.Dose1 = dose1;
                            float dose2 = 0;
                            float.TryParse(row["szlunch"].ToString(), out dose2);
                            obj.Dose2 = dose2;
                            float dose3 = 0;
                            float.TryParse(row["szdinner"].ToString(), out dose3);
                            obj.Dose3 = dose3;
                            float dose4 = 0;
                            float.TryParse(row["szsupper"].ToString(), out dose4);
                            obj.Dose4 = dose4;

                            //record error 
                            if (!IsValidFormat(row["szBreakfast"].ToString(), row["szlunch"].ToString(), row["szdinner"].ToString(), row["szsupper"].ToString()))
                            {
                                //show patient info 
                                if (doWrite)
                                {
                                    writer.WriteLine("-------------------------------");
                                    writer.WriteLine(errorBuilder.ToString());
                                    doWrite = false;
                                }

                                writer.WriteLine(String.Format("drug: {0} dosage: {1},{2},{3},{4}", obj.DrugName, row["szBreakfast"].ToString(), row["szlunch"].ToString(), row["szdinner"].ToString(), row["szsupper"].ToString()));
                            }

                            //set days 
                            if (row["nFrequency"].ToString() == "3400")//DAILY
                            {
                                obj.Mon = true;
                                obj.Tue = true;
                                obj.Wed = true;
                                obj.Thur = true;
                                obj.Fri = true;
                                obj.Sat = true;
                                obj.Sun = true;



                            }
                            else
                            {
                                //3405 WEEKLY
                                obj.Mon = (((int)row["fDisableMo"]) == 1 ? false : true);
                                obj.Tue = (((int)row["fDisableTu"]) == 1 ? false : true);
                                obj.Wed = (((int)row["fDisableWe"]) == 1 ? false : true);
                                obj.Thur = (((int)row["fDisableTh"]) == 1 ? false : true);
                                obj.Fri = (((int)row["fDisableFr"]) == 1 ? false : true);
                                obj.Sat = (((int)row["fDisableSa"]) == 1 ? false : true);
                                obj.Sun = (((int)row["fDisableSu"]) == 1 ? false : true);

                                // Any frequency other than '3400' or '3405' still gets the
                                // flag-based days, but a warning asks for a manual check.
                                if (row["nFrequency"].ToString() != "3405")
                                {
                                    //show patient info 
                                    if (doWrite)
                                    {
                                        writer.WriteLine(errorBuilder.ToString());
                                        doWrite = false;
                                    }

                                    writer.WriteLine(String.Format("Please check check the frequency of this drug: {0}", obj.DrugName));

                                }
                            }

                            // Attached to the foil opened for this run of rows, which may have
                            // been created on an earlier row.
                            obj.Foil = currentFoil;
                            obj.SmartSave();
                        }
                        catch (Exception ex)
                        {
                            // The row is skipped, its message is written to the log and also
                            // added to errorBuilder.
                            writer.WriteLine(String.Format("Failed to import prescription for patient {0}, message: {1}", row["patientid"], ex.Message));
                            errorBuilder.Append(ex.Message);
                        }
                    }
                }//end if
            }
            catch (Exception ex)
            {
                // Only reached for exceptions thrown outside the row loop; this is the one case
                // that returns false.
                result = false;
                log.Error("PersopakObj.UpdatePrescription.001", ex);
            }

            return result;
        }

        //PRN,PKD(packed),UPKD(unpacked)
        //1:PACKED,2:UNPACKED, anything else:PRN
        private static string GetPackaging(string input)
        {
            // Every input passes through the switch, and the default sets PRN, so this starting
            // value is always replaced. Matching is exact and case-sensitive, so 'pkd' gives PRN.
            string result = Consts.PACKED;
            switch (input)
            {
                case "PKD":
                    result = Consts.PACKED;
                    break;
                case "UPKD":
                    result = Consts.UNPACKED;
                    break;
                case "PRN":
                    result = Consts.PRN;
                    break;

                //e-webster
                case "1":
                    result = Consts.PACKED;
                    break;
                case "2":
                    result = Consts.UNPACKED;
                    break;
                default:
                    result = Consts.PRN;
                    break;

            }

            return result;
        }

        //Male,Female
        //M,F
        private static string GetGender(string input)
        {
            // Only the exact strings 'Male' and 'Female' are mapped; 'male', 'M' or a blank give
            // an empty gender.
            string result = "";
            switch (input)
            {
                case "Male":
                    result = "M";
                    break;
                case "Female":
                    result = "F";
                    break;
            }

            return result;
        }

        //patient's room
        private static string GetRoom(string input)
        {
            // A room of '0' is stored as empty; anything else, including a blank, passes through
            // unchanged.
            if (input == "0") return "";

            return input;
        }

        //0,1,2
        //A,O,E
        private static string GetCycle(string input)
        {
            // Inputs other than '0', '1' and '2', including a blank, fall back to 'A'.
            string result = "A";
            switch (input)
            {
                case "0":
                    result = "A";
                    break;
                case "1":
                    result = "O";
                    break;
                case "2":
                    result = "E";
                    break;
            }

            return result;
        }

        //0-wampak,1-monopak,2- unpak
        private static string GetPackType(int packNumber)
        {
            // Any number other than 1 or 2, including negatives, gives 'W'.
            string result = "W";
            switch (packNumber)
            {
                case 1:
                    result = "P";
                    break;
                case 2:
                    result = "U";
                    break;

            }
            return result;
        }

        //convert dose
        //100 mg is converted as 100, replace unit with empty, no .0f suffix
        private static float GetDose(string input)
        {
            //100mg
            input = input.Replace("1/4", "0.25").Replace("1/3", "0.33").Replace("1/2", "0.5").Replace("#", "").Replace("mg", "").Replace("M", "");

            // The replacements run in order before parsing, so '1/2#' becomes '0.5' and '100mg'
            // becomes '100'. The 'M' removal is case-sensitive, so '100MG' becomes '100G', fails
            // to parse and returns 0.
            float result = 0;
            float.TryParse(input, out result);
            return result;
        }

        /// <summary>
        /// Checks that all four dose texts are numbers once blanks count as 0 and 1/4, 1/3 and 1/2
        /// are turned into decimals; text with units or mixed numbers fails. For example '1/2'
        /// passes as 0.5, but '1 1/2' becomes '1 0.5' and fails, as does '2mg'. Parsing uses the
        /// current culture's number format.
        /// </summary>
        private static bool IsValidFormat(string dose1, string dose2, string dose3, string dose4)
        {
            bool result = true;
            if (dose1.Trim() == "") dose1 = "0";
            if (dose2.Trim() == "") dose2 = "0";
            if (dose3.Trim() == "") dose3 = "0";
            if (dose4.Trim() == "") dose4 = "0";

            dose1 = dose1.Replace("1/4", "0.25").Replace("1/3", "0.33").Replace("1/2", "0.5");
            dose2 = dose2.Replace("1/4", "0.25").Replace("1/3", "0.33").Replace("1/2", "0.5");
            dose3 = dose3.Replace("1/4", "0.25").Replace("1/3", "0.33").Replace("1/2", "0.5");
            dose4 = dose4.Replace("1/4", "0.25").Replace("1/3", "0.33").Replace("1/2", "0.5");

            float floatValue = 0;

            // &= checks all four, so a single failure makes the result false; the parsed value
            // itself is discarded.
            result &= float.TryParse(dose1, out floatValue);
            result &= float.TryParse(dose2, out floatValue);
            result &= float.TryParse(dose3, out floatValue);
            result &= float.TryParse(dose4, out floatValue);

            return result;
        }
        #endregion

    }
}
