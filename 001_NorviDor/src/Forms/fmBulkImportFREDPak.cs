/*
 * Imports patients for one chosen facility from two databases opened through the vfpoledb OLE DB
 * provider. The constructor opens fredconn and, when IsLinkedToFredPak is set, fredPakConn, then
 * fills the facility list. When the import button is clicked, an optional doctor import runs
 * first. LoadData then reads the nursing, doctor, patient and patdet tables into one DataSet, and
 * loadPatDet turns the patdet rows into per-patient profiles keyed by patient number. AddPatients
 * creates each patient not already stored, with photo, doctor, allergies and prescriptions. Both
 * connections are form fields shared by every step, so LoadData and AddPatients rely on the
 * constructor having opened them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;

using NLog;
using Syncfusion.Windows.Forms;

using NorviDor.Models;
using System.Collections.Generic;
using NorviDor.Controller;


namespace NorviDor.Forms
{
    public partial class fmBulkImportFREDPak : MetroForm
    {
        // constants
        private const int MISSING_PATIENT_ID = -99;

        /// <summary>
        /// Class-level NLog logger. AddPatients, locatePatientPhoto and
        /// UpdateDoctorsFromDoctorTable write exception messages to it.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Connection to the database at FredDataBaseFolder. It is read by the nursing, doctor and
        /// patient queries, by allergy loading, and by the doctor and drug imports.
        /// </summary>
        private OleDbConnection fredconn;
        /// <summary>
        /// Connection to the database at FredPakPath, opened only when IsLinkedToFredPak is set. It
        /// is the source of the patdet table and is handed to FredPatientMedicationProfile.
        /// </summary>
        private OleDbConnection fredPakConn;

        /// <summary>
        /// Set by ImportDoctors. bImportData_Click reads it right after that call to decide whether
        /// to show the doctors-imported message.
        /// </summary>
        private bool importedDoctor = false;

        public fmBulkImportFREDPak()
        {
            // Must run first, because the code below sets bImportData.Enabled and fills pFacility,
            // and both controls are created here.
            InitializeComponent();

            // Connections are opened only when the settings mark the app as linked. Otherwise the
            // import button is disabled, so bImportData_Click cannot run without fredconn.
            if (fmPPP.userSettings.IsLinkedToFred)
            {
                if (fredconn == null)
                {
                    // The database folder becomes the Data Source of the connection string. The
                    // same string format is used for the second connection, with FredPakPath
                    // instead.
                    string connectionString = string.Format("Provider=vfpoledb;Data Source={0};Collating Sequence=machine;", fmPPP.userSettings.FredDataBaseFolder);
                    fredconn = new OleDbConnection(connectionString);
                }

                // Open is not wrapped in a try, so a folder that cannot be opened makes the form's
                // constructor throw.
                if (fredconn.State != ConnectionState.Open)
                    fredconn.Open();

                // Nested under the first flag, so the second connection is opened only when both
                // flags are true.
                if (fmPPP.userSettings.IsLinkedToFredPak)
                {
                    if (fredPakConn == null)
                    {
                        string connectionString = string.Format("Provider=vfpoledb;Data Source={0};Collating Sequence=machine;", fmPPP.userSettings.FredPakPath);
                        fredPakConn = new OleDbConnection(connectionString);
                    }

                    if (fredPakConn.State != ConnectionState.Open)
                        fredPakConn.Open();
                }

                bImportData.Enabled = true;
            }
            else
            {
                // The form still opens in this case, but without the button the user can only
                // browse facilities, and the warning tells them why.
                bImportData.Enabled = false;
                MessageBox.Show("You need to configure path to FRED in Options before you can use this function!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // import facilities
            FacilityData[] fds = Facility.FindAllFacilityData();
            // FacilityData objects are added as they are, so the list shows their ToString text
            // and Sorted orders by it. The selected item is later cast back to FacilityData.
            foreach (FacilityData f in fds)
                pFacility.Items.Add(f);
        }

        /// <summary>
        /// Runs FredController.ImportDoctors over fredconn. It returns at once, leaving
        /// importedDoctor unchanged, when the connection is missing or not open.
        /// </summary>
        private void ImportDoctors()
        {
            if (fredconn == null || fredconn.State != ConnectionState.Open)
                return;

            try
            {
                importedDoctor = false;
                FredController.ImportDoctors(fredconn);
            }
            catch (Exception e)
            {
                // The error is shown and swallowed, so the patient import in bImportData_Click
                // goes on after it.
                MessageBox.Show(string.Format("Error occurred while importing doctors.\n{0}", e.Message), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            importedDoctor = true;
        }

        /// <summary>
        /// Drives the whole import. It checks the selection, optionally imports doctors, loads the
        /// data, builds the profiles and adds patients, then reports the count and closes the form.
        /// </summary>
        private void bImportData_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen. In that case nothing is read or
            // imported.
            if (pFacility.SelectedIndex == -1)
            {
                MessageBox.Show("You need to select a facility first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // When chosen, the doctor step finishes before any patient is read, so the
            // Doctor.FindByExternalCode lookups in AddPatients run after it.
            DialogResult dr = MessageBox.Show("Would you like to import doctors first?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                ImportDoctors();
                if(importedDoctor)
                    MessageBox.Show("Doctors imported.\nPress OK to continue importing patients.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            try
            {
                // The full Facility is reloaded by the selected item's ID. That object is what new
                // patients are attached to and what the prescription import receives.
                FacilityData fd = (FacilityData)pFacility.SelectedItem;
                Facility f = Facility.FindById(fd.ID);
                DataSet set = LoadData(fd);
                // The allergy map is read over fredconn and passed to AllergiesDataService
                // together with each new patient's PALLERGY text.
                Dictionary<string, string> fredAllergyList = Utils.LoadAllergies(fredconn);
                DataTable dt  = set.Tables["nursing"];
                int count = 0;

                // No nursing rows means no NURSING record has NCODE equal to the facility code.
                // Stopping here also keeps loadPatDet from reading Rows[0] of an empty table.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Please make sure the facility code in TeltaNia Plus exist in FRED!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Get all patdet
                Dictionary<int, FredPatDet> fprofiles = loadPatDet(set);
                // Counts only newly created patients, so running the import again for the same
                // facility reports those already present as zero.
                count = AddPatients(set, f, fprofiles, fredAllergyList);

                MessageBox.Show(string.Format("Data import complete!\n{0} patient(s) imported.", count), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form closes only on success. Any exception from loading or adding lands in
                // the catch below and leaves the form open.
                this.Close();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Builds a map from patient number to FredPatDet. The MISSING_PATIENT_ID entry holds the
        /// facility's timeslot headings from the nursing row. Each patdet row then adds or
        /// overwrites the entry for its PDNUMBER, so when numbers repeat the last row read wins.
        /// </summary>
        private Dictionary<int, FredPatDet> loadPatDet(DataSet set)
        {
            Dictionary<int, FredPatDet> results = new Dictionary<int, FredPatDet>();

            // Seed with ward head 
            DataTable dt = set.Tables["nursing"];
            // Needs at least one nursing row, which bImportData_Click checks before calling. If
            // several rows match the code, only the first is used.
            DataRow dr = dt.Rows[0];
            FredPatDet profile = new FredPatDet();
            // The -99 key lets the facility defaults sit in the same map as real patient profiles.
            profile.FredPatientId = MISSING_PATIENT_ID;
            profile.Heading1 = Utils.ToTimeslot(dr, "NTIMESLOT1");
            profile.Heading2 = Utils.ToTimeslot(dr, "NTIMESLOT2");
            profile.Heading3 = Utils.ToTimeslot(dr, "NTIMESLOT3");
            profile.Heading4 = Utils.ToTimeslot(dr, "NTIMESLOT4");
            profile.Heading5 = Utils.ToTimeslot(dr, "NTIMESLOT5");
            profile.Heading6 = Utils.ToTimeslot(dr, "NTIMESLOT6");
            profile.Heading7 = Utils.ToTimeslot(dr, "NTIMESLOT7");
            profile.Heading8 = Utils.ToTimeslot(dr, "NTIMESLOT8");
            results.Add(profile.FredPatientId, profile);

            // Load patdet
            DataTable patdet = set.Tables["patdet"];
            // If LoadData produced no patdet table, only the facility default entry is returned.
            if (patdet != null)
            {
                foreach (DataRow row in patdet.Rows)
                {
                    int ppid = Utils.ToI(row, "PDNUMBER");

                    // export the time slot strings from FREDPak
                    if (!results.ContainsKey(ppid))
                    {
                        profile = new FredPatDet();
                        profile.FredPatientId = ppid;
                        profile.Heading1 = Utils.ToTimeslot(row, "PTIMESLOT1");
                        profile.Heading2 = Utils.ToTimeslot(row, "PTIMESLOT2");
                        profile.Heading3 = Utils.ToTimeslot(row, "PTIMESLOT3");
                        profile.Heading4 = Utils.ToTimeslot(row, "PTIMESLOT4");
                        profile.Heading5 = Utils.ToTimeslot(row, "PTIMESLOT5");
                        profile.Heading6 = Utils.ToTimeslot(row, "PTIMESLOT6");
                        profile.Heading7 = Utils.ToTimeslot(row, "PTIMESLOT7");
                        profile.Heading8 = Utils.ToTimeslot(row, "PTIMESLOT8");
                        profile.DoctorName = Utils.ToZ(row, "PDDOCTOR");
                        profile.Medicare = Utils.ToZ(row, "PDMEDICARE");
                        profile.RoomNo = Utils.ToZ(row, "PDROOMNO");
                        profile.DoctorPhone = Utils.ToZ(row, "DOCPHNO");
                        results.Add(profile.FredPatientId, profile);
                    }
                    else
                    {
                        // A repeated PDNUMBER replaces every field of the profile already stored,
                        // headings and doctor, Medicare and room details alike.
                        FredPatDet f = results[ppid];
                        f.Heading1 = Utils.ToTimeslot(row, "PTIMESLOT1");
                        f.Heading2 = Utils.ToTimeslot(row, "PTIMESLOT2");
                        f.Heading3 = Utils.ToTimeslot(row, "PTIMESLOT3");
                        f.Heading4 = Utils.ToTimeslot(row, "PTIMESLOT4");
                        f.Heading5 = Utils.ToTimeslot(row, "PTIMESLOT5");
                        f.Heading6 = Utils.ToTimeslot(row, "PTIMESLOT6");
                        f.Heading7 = Utils.ToTimeslot(row, "PTIMESLOT7");
                        f.Heading8 = Utils.ToTimeslot(row, "PTIMESLOT8");
                        f.DoctorName = Utils.ToZ(row, "PDDOCTOR");
                        f.Medicare = Utils.ToZ(row, "PDMEDICARE");
                        f.RoomNo = Utils.ToZ(row, "PDROOMNO");
                        f.DoctorPhone = Utils.ToZ(row, "DOCPHNO");
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Walks the patient rows. A row is imported only when its pnumber has a patdet profile and
        /// no stored Patient has that number; for such a row it builds and saves a Patient, then
        /// imports its prescriptions. Returns how many patients were created. Other rows are
        /// skipped without notice.
        /// </summary>
        private int AddPatients(DataSet set, Facility facility, Dictionary<int, FredPatDet> patdetList, Dictionary<string, string> allergiesList)
        {
            int count = 0;

            // One try covers the whole loop. The first exception stops every remaining patient, is
            // logged, and is passed on to the caller.
            try
            {
                // Facility and Patient
                DataTable dt = set.Tables["patient"];
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        int fredPatientId = Utils.ToI(row, "pnumber");
                        // A null or empty result marks the patient as new. Any match skips the
                        // row, so existing records are never updated here.
                        Patient[] source = Patient.FindByFredPatientId(fredPatientId);
                        FredPatDet patdet = null;

                        if (patdetList.ContainsKey(fredPatientId))
                            patdet = patdetList[fredPatientId];

                        if (patdet != null)
                        {
                            // check if patient already exists
                            if (source == null || source.Length == 0)
                            {
                                Patient patient = new Patient();
                                patient.FredPatientId = fredPatientId;
                                patient.Firstname = Utils.ToZ(row, "pfirstname");
                                patient.Lastname = Utils.ToZ(row, "psurname");
                                patient.Address = Utils.ToZ(row, "paddress");
                                patient.Suburb = Utils.ToZ(row, "psuburb");
                                patient.Title = Utils.ToZ(row, "ptitle");

                                AllergiesDataService ad = new AllergiesDataService(allergiesList, Utils.ToZ(row, "PALLERGY"));
                                patient.Allergies = Utils.Left(ad.Allergies, 250);
                                // ad is disposed right after its Allergies text has been read and
                                // trimmed into the patient.
                                ad.Dispose();

                                patient.Telephone = Utils.ToZ(row, "PPHONENO");
                                patient.Room = Utils.ToZ(row, "PROOMNO");
                                patient.Postcode = Utils.ToZ(row, "PPOSTCODE");
                                patient.MedicareNum = Utils.ToZ(row, "PMEDICARE");
                                patient.Ward = Utils.ToZ(row, "PWARDNO");
                                patient.DateImported = System.DateTime.Now;

                                // Doctor
                                string code = Utils.ToZ(row, "pnotes");
                                // When the regex matches, group 1, trimmed, becomes the doctor
                                // code. Otherwise the whole pnotes text is looked up unchanged.
                                if (!string.IsNullOrEmpty(code))
                                {
                                    Regex r = new Regex("^*DC\\[(.*)\\]$");
                                    Match m = r.Match(code);
                                    if (m != null && m.Success && m.Groups.Count > 1)
                                        code = m.Groups[1].Value.Trim();
                                }

                                // Only the first doctor with that external code is assigned. No
                                // match leaves Doctor unset.
                                Doctor[] docs = Doctor.FindByExternalCode(code);
                                if (docs.Length > 0)
                                    patient.Doctor = docs[0];
                                
                                // Gender
                                string gender = Utils.ToZ(row, "psex");
                                // Only the first character is checked, and the check is
                                // case-sensitive: "Male" and "M" give M, while "m" or an empty
                                // value leaves Gender unset.
                                if (gender.StartsWith("M"))
                                    patient.Gender = "M";
                                else if (gender.StartsWith("F"))
                                    patient.Gender = "F";

                                // DoB
                                DateTime dt1 = Utils.ToDT(row, "PBIRTHDATE");
                                // A date whose year is not greater than AdminFrequency.NULL_YEAR
                                // counts as empty, and Dob stays unset.
                                if (dt1.Year > AdminFrequency.NULL_YEAR)
                                    patient.Dob = dt1;

                                // Facility
                                patient.Facility = facility;

                                // Assign patient to the pharmacy that issue scripts for patient
                                patient.LinkedPharmacyDatabase = Consts.FRED_DATA;

                                // Whichever profile is picked here is passed to
                                // FredPatientMedicationProfile below.
                                FredPatDet profile = null;

                                if (patdetList.ContainsKey(fredPatientId))
                                {
                                    profile = patdetList[fredPatientId];
                                    // Room and Medicare from patdet replace the patient-table
                                    // values only when they are not empty strings. Otherwise
                                    // PROOMNO and PMEDICARE stay.
                                    if(profile.RoomNo != string.Empty)
                                        patient.Room = profile.RoomNo;
                                    if(profile.Medicare != string.Empty)
                                        patient.MedicareNum = profile.Medicare;
                                }
                                else
                                {
                                    profile = patdetList[MISSING_PATIENT_ID];
                                }

                                // Try to locate their photo
                                locatePatientPhoto(patient);


                                // Save Patient
                                patient.Id = Utils.GetNextID(Consts.KEY_PATIENT);                
                                // The id is taken before CreateAndFlush, so the save, the event
                                // record and the prescription import all use the same patient.Id.
                                // Prescriptions come after the save because they need that id.
                                patient.CreateAndFlush();
                                EventUtils.Add(patient, patient.Fullname, Consts.CATEGORY_PATIENT, Consts.ACT_ADD);
                                count++;

                                // Create prescriptions
                                List<Prescription> packlines = new List<Prescription>();
                                FredPatientMedicationProfile fprofile = new FredPatientMedicationProfile(facility, fredPakConn, patient, profile);
                                // Import fills packlines through ref. The returned prescriptions
                                // and packlines then go to ImportDrugsFromScripts over fredconn.
                                List<Prescription> prescs = fprofile.Import(fmPPP.userSettings.CurrentUser, ref packlines);
                                FredController.ImportDrugsFromScripts(fredconn, patient.Id, facility, true, prescs, packlines);
                            }
                        }
                    }
                }
            }
            catch (Exception bex)
            {
                // Only the message is logged. The bare throw then rethrows with the original stack
                // trace to the catch in bImportData_Click.
                logger.Error(bex.Message);
                throw;
            }

            return count;
        }

        /// <summary>
        /// Looks for {FredPakPath}\..\photos\{FredPatientId}.jpg. For example, FredPakPath "C:\pak"
        /// and id 42 give C:\pak\..\photos\42.jpg, which resolves to C:\photos\42.jpg. When there
        /// is no file, Photo is left untouched.
        /// </summary>
        private void locatePatientPhoto(Patient p)
        {
            try
            {
                // Find Photo folder
                string ph = string.Format("{0}\\..\\photos\\{1}.jpg", fmPPP.userSettings.FredPakPath, p.FredPatientId);
                if (File.Exists(ph))
                {
                    // Found a photo, convert it to the format that is acceptable by this app
                    // and then save it to db
                    Image ig = Image.FromFile(ph);
                    MemoryStream ms = new MemoryStream();
                    // Loading through Image and saving with ImageFormat.Jpeg means Photo always
                    // receives JPEG-encoded bytes.
                    ig.Save(ms, ImageFormat.Jpeg);
                    p.Photo = (byte[])ms.ToArray();
                    ms.Dispose();
                }
            }
            catch (Exception bex)
            {
                // Photo errors are logged and swallowed, so a bad image never stops the patient
                // from being saved.
                logger.Error(bex.Message);
            }
        }

        /*
         * Update doctors from main DOCTOR table. Doctors get created but no 
         * facilities we associated with the doctors.
         */
        private static bool UpdateDoctorsFromDoctorTable(DataSet set)
        {
            // Returns false only if an exception is thrown while walking the doctor rows. c1
            // counts rows DoctorDataService reports as new, and c2 counts the rest.
            bool result = true;
            try
            {
                int c1 = 0;
                int c2 = 0;

                DataTable dt = set.Tables["doctor"];
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        string lastname = Utils.ToZ(row, "drstname");
                        string firstname = Utils.ToZ(row, "drfname");
                        string code = Utils.ToZ(row, "drcode");

                        // Each row goes through DoctorDataService with last name, first name and
                        // code, and the service is disposed once IsNewDoctor has been read.
                        DoctorDataService dds = new DoctorDataService(lastname, firstname, code);
                        if (dds.IsNewDoctor)
                            c1++;
                        else
                            c2++;

                        dds.Dispose();
                    }
                }

            }
            catch (Exception bex)
            {
                result = false;
                logger.Error(bex.Message);
            }
            return result;
        }

        /// <summary>
        /// Fills one DataSet with four named tables read over two connections. A null facility Code
        /// becomes an empty string, so the parameterised queries never receive null.
        /// </summary>
        private DataSet LoadData(FacilityData facility)
        {
            DataSet set = new DataSet();
            string facilityCode = facility.Code ?? string.Empty;

            string query = "SELECT NCODE, NNAME, NADDRESS, NSUBURB, NPHONE, NFAX, NTIMESLOT1, NTIMESLOT2, NTIMESLOT3, NTIMESLOT4 from NURSING WHERE NCODE = ?";
            OleDbDataAdapter adapter = new OleDbDataAdapter(query, fredconn);
            // OLE DB parameters are positional and match the ? placeholders in order, so the name
            // given here is only a label.
            adapter.SelectCommand.Parameters.AddWithValue("@ncode", facilityCode);
            adapter.Fill(set, "nursing");

            // The adapter is reused. Clearing the parameters before the DOCTOR query, which has no
            // placeholder, keeps the PATIENT query below at exactly one parameter for its single
            // ?.
            adapter.SelectCommand.Parameters.Clear();
            adapter.SelectCommand.CommandText = "select DRCODE, DRSNAME, DRFNAME from DOCTOR";
            adapter.Fill(set, "doctor");

            // Only patients of this facility with PSTATUS 'A' or 'P' are read.
            adapter.SelectCommand.CommandText = @"SELECT  PNUMBER, PSURNAME, PFIRSTNAME, PADDRESS, PSUBURB, PSEX, 
                PNURSECODE, PALLERGY, PTITLE, PPOSTCODE, PPHONENO, PBIRTHDATE, PROOMNO, PMEDICARE, PWARDNO, pnotes
                FROM PATIENT WHERE PSTATUS  in ('A', 'P') AND PNURSECODE = ?";
            adapter.SelectCommand.Parameters.AddWithValue("@pnursecode", facilityCode);
            adapter.Fill(set, "patient");

            // adapter2 takes the nursing query text only so that it is bound to fredPakConn. The
            // text is replaced before Fill.
            OleDbDataAdapter adapter2 = new OleDbDataAdapter(query, fredPakConn);
            adapter2.SelectCommand.CommandText = @"SELECT  PDNUMBER, PDROOMNO, PDDOCTOR, PDSTDATE,
                PDMEDICARE,	PTIMESLOT1,	PTIMESLOT2,	PTIMESLOT3,	PTIMESLOT4,	PTIMESLOT5,	PTIMESLOT6,	PTIMESLOT7,	PTIMESLOT8, DOCPHNO
                FROM PATDET WHERE PDACTIVE = 'Y' AND PDNCODE = ?";
            // Only patdet rows marked PDACTIVE 'Y' for this facility code are read.
            adapter2.SelectCommand.Parameters.AddWithValue("@pdncode", facilityCode);
            adapter2.Fill(set, "patdet");

            return set;
        }

        private void UpdateFacilities(DataSet set)
        {

        }

        /// <summary>
        /// Shows the selected facility's Code in pNurseCode. LoadData matches the NCODE, PNURSECODE
        /// and PDNCODE columns against this code.
        /// </summary>
        private void pFacility_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pFacility.SelectedIndex == -1)
                return;

            FacilityData f = (FacilityData)pFacility.SelectedItem;
            pNurseCode.Text = f.Code;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void pOnlyImportDrugWithDosage_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// All setup happens in the constructor, so this Load handler wired in InitializeComponent
        /// has no body.
        /// </summary>
        private void fmBulkImportFREDPak_Load(object sender, EventArgs e)
        {

        }


    }
}
