/*
 * Lets the user pick a facility, tick patients and print a medication profile report for them. The
 * constructor fills the printer list, selects the saved printer, resets the layout lists and then
 * calls init to load facilities. Choosing a facility or a print week refills the patient list,
 * with each item's Tag holding its Patient. The Print button asks for report options and then
 * calls doPatientMedProfile, which builds a dsMedProfile dataset of ticked patients and their
 * active prescriptions and hands it to fmPreview. The remaining helpers read and update PMP
 * records directly through an IDbConnection rather than through ActiveRecord.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;
using Castle.ActiveRecord;


using NorviDor.Objs;
using MelriMex;
using Common;
using System.Data;
using System.IO;
using System.Xml;


using NorviDor.Models;
using Castle.ActiveRecord.Queries;
using NorviDor.Forms;

namespace NorviDor.UserControls {
    public partial class uPrintPMP : UserControl {
        /// <summary>
        /// Used by doPatientMedProfile to log the message of each patient whose report data could
        /// not be built.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Settings saved for the FONTLABEL print format; only the printer name is read here, to
        /// preselect an entry in cbPrinters.
        /// </summary>
        private System.Drawing.Printing.PrinterSettings _settings;

        private bool _popPatient = true;

        /// <summary>
        /// The owning form: it supplies userSettings (the list-by-room flag and pharmacy details)
        /// and the EditProfile action.
        /// </summary>
        private fmPPP fmPPP;
        /// <summary>
        /// Created empty, or cleared if already present, by loadLayout.
        /// </summary>
        private List<ShapeObj> shapes;
        private List<PointObj> points;
        /// <summary>
        /// Set from the parameters dialog each time Print is confirmed and passed on to fmPreview.
        /// </summary>
        private bool hideAltBrands;
        private bool hideIndications;

        /// <summary>
        /// loadPrinters must run before LoadPrinterSettings, because cbPrinters is a DropDownList
        /// and setting its Text selects an item only if that item is already in the list.
        /// </summary>
        public uPrintPMP(fmPPP _fmPPP) {
            InitializeComponent();

            fmPPP = _fmPPP;

            loadPrinters();
            LoadPrinterSettings();
            loadLayout();
            init();
        }

        private void LoadPrinterSettings() {
            // If the saved printer is not installed, setting Text finds no matching item and the
            // combo shows no printer.
            _settings = PrinterSettingsObj.LoadPrinterSettings(PrintFormatType.FONTLABEL);
            cbPrinters.Text = _settings.PrinterName;
        }

        /// <summary>
        /// Lists every installed printer. If enumerating them throws, a warning is shown and the
        /// list keeps whatever was added before the failure.
        /// </summary>
        private void loadPrinters() {
            cbPrinters.Items.Clear();
            try {
                foreach (string strPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters) {
                    cbPrinters.Items.Add(strPrinter);
                }
            } catch {
                MessageBox.Show("Please check if any printer installed in this PC", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Resets the control: facilities are reloaded, which leaves no facility selected. Setting
        /// the week to index 0 ("Odd Week") fires the shared selection handler, which then returns
        /// at once because no facility is chosen.
        /// </summary>
        public void init() {
            lnEditProfile.Text = "";

            loadData();

            pPrintWeek.SelectedIndex = 0;
            pPatients.Items.Clear();
            // Unticking Select All only fires its handler if it was ticked, and the patient list
            // is already empty at this point.
            ckSelectAll.Checked = false;

        }

        /// <summary>
        /// cbFacilities is Sorted in the designer, so facilities appear ordered by their display
        /// text, not in the order FindAll returns them.
        /// </summary>
        private void loadData() {
            cbFacilities.Items.Clear();

            Facility[] facs = Facility.FindAll();
            foreach (Facility fac in facs) {
                cbFacilities.Items.Add(fac);
            }
        }

        private void loadLayout() {
            if (shapes == null) {
                shapes = new List<ShapeObj>();
            } else {
                shapes.Clear();
            }

            if (points == null) {
                points = new List<PointObj>();
            } else {
                points.Clear();
            }
        }

        /// <summary>
        /// Handles selection changes on both the facility combo and the week combo, so changing the
        /// week also reloads the patient list. Returns early when no facility is selected, which
        /// happens after init clears the combo.
        /// </summary>
        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e) {
            if (cbFacilities.SelectedIndex == -1) {
                return;
            }

            pPatients.Items.Clear();

            Facility f = cbFacilities.SelectedItem as Facility;

            // An ActiveRecord session stays open for the whole load so that lookups share it, and
            // FlushAction.Never stops it writing changes back.
            using (new SessionScope(FlushAction.Never)) {
                try {
                    Cursor = Cursors.WaitCursor;

                    // The facility is fetched again by Id inside this session, replacing the
                    // object held by the combo.
                    f = Facility.FindById(f.Id);

                    // The list-by-room setting is compared to the string "True"; any other value
                    // lists patients in the query's own order without the extra sort.
                    PatientData[] patients = Patient.FindFacilityPatientData(f.Id, fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");
                    if (fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True") {
                        // Array.Sort uses the ordering PatientData defines for itself.
                        Array.Sort(patients);
                    }
                    foreach (PatientData p in patients) {
                        // Each row costs a further lookup so that the item's Tag holds a full
                        // Patient; selection, the edit link and printing all read it.
                        Patient thisPat = Patient.FindById(p.Id);

                        ListViewItem li = new ListViewItem();
                        li.Text = p.FirstName;
                        li.SubItems.Add(p.LastName);
                        li.Tag = thisPat;

                        pPatients.Items.Add(li);
                    }
                } finally {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Reads every PMP row for a patient into PMP objects. A null datefinalized leaves
        /// Datefinalised unset.
        /// </summary>
        private List<PMP> getPMPs(Patient pat) {
            List<PMP> pmps = new List<PMP>();

            string sql = "select pmpid, datecreated, datefinalized, pmpnum from pmp where patid = @p1 ";
            IDbConnection conn = Utils.GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", pat.Id));

            IDataReader r = cmd.ExecuteReader();
            while (r.Read()) {
                // pmpid is stored as text and parsed here, so a value that is not a GUID string
                // throws FormatException.
                Guid g = new Guid(r.GetString(0));
                PMP pmp = new PMP(pat, g);
                pmp.DateCreated = r.GetDateTime(1);
                if (!r.IsDBNull(2)) {
                    pmp.Datefinalised = r.GetDateTime(2);
                }
                pmp.PmpNum = r.GetInt32(3);
                pmps.Add(pmp);
            }

            r.Close();
            cmd.Dispose();

            return pmps;
        }

        private void bEditProfile_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Uses only the first selected item. When the selection becomes empty nothing changes, so
        /// the link keeps pointing at the previously selected patient.
        /// </summary>
        private void pPatients_SelectedIndexChanged(object sender, EventArgs e) {
            if (pPatients.SelectedIndices.Count > 0) {
                int s = pPatients.SelectedIndices[0];
                ListViewItem li = pPatients.Items[s];
                Patient p = (Patient)li.Tag;

                lnEditProfile.Tag = p;
                // Example: last name "Smith" and first name "Ann" give "Edit PMP of  SMITH, Ann",
                // with two spaces after "of".
                lnEditProfile.Text = string.Format("Edit PMP of  {0}, {1}", p.Lastname.ToUpper(), p.Firstname);
            }
        }

        private void lnEditProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Patient p = (Patient)lnEditProfile.Tag;
            // Guid.Empty is passed as the profile id rather than the id of a specific PMP.
            fmPPP.EditProfile(p, Guid.Empty);
        }

        /// <summary>
        /// If the parameters dialog is cancelled, nothing is printed and the hide flags keep their
        /// previous values.
        /// </summary>
        private void bnPrint_Click(object sender, EventArgs e) {
            fmParameters fmPa = new fmParameters(fmParameters.ParameterFor.PatientMedication);
            if (fmPa.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                hideAltBrands = fmPa.HideAltBrands;
                hideIndications = fmPa.HideIndications;
            } else {
                return;
            }

            Printer.REPORT_INFO_TYPE rType = Printer.REPORT_INFO_TYPE.PATIENT_PROFILE;
            doPatientMedProfile(rType);
        }

        private void doPatientMedProfile(Printer.REPORT_INFO_TYPE rType) {
            // The popup is shown and DoEvents lets it paint before the long, blocking data load
            // starts.
            fmPopup popup = new fmPopup("Generating reports", "Generating reports...");
            popup.Show();
            Application.DoEvents();

            // Gathers the distinct ids of ticked patients. Example: ticked items for ids 1, 2 and
            // 1 give the list [1, 2], so a patient listed twice is reported only once.
            List<int> pats = new List<int>();
            foreach (ListViewItem li in pPatients.Items) {
                if (li.Checked) {
                    Patient p = li.Tag as Patient;
                    if (!pats.Contains(p.Id)) {
                        pats.Add(p.Id);
                    }

                }
            }

            // Counts patients dropped from the report because building their rows threw.
            int failedCount = 0;
            dsMedProfile ds = new dsMedProfile();
            using (new SessionScope(FlushAction.Never)) {
                try {
                    Cursor = Cursors.WaitCursor;

                    DataTable dtPatients = ds.Tables["Patient"];
                    DataTable dtMedProfiles = ds.Tables["MedProfile"];

                    foreach (int patId in pats) {
                        // A failure for one patient is logged and skipped, so the report still
                        // prints for the others; rows already added for that patient are removed
                        // from the dataset.
                        try {
                            Patient pat = Patient.FindById(patId);
                            DataRow rowPat = dtPatients.NewRow();

                            rowPat["PatId"] = pat.Id;
                            rowPat["FirstName"] = pat.Firstname;
                            rowPat["LastName"] = pat.Lastname;
                            rowPat["FullName"] = pat.Fullname;
                            rowPat["SortField"] = pat.Lastname + pat.Firstname;

                            rowPat["FacilityName"] = pat.Facility.Name;
                            rowPat["Address"] = pat.FullAddress;
                            rowPat["Diagnosis"] = pat.Diagnosis;
                            rowPat["Allergies"] = pat.Allergies;
                            rowPat["RoomNo"] = pat.Room;
                            // DOB is written only when its year is after 1900; otherwise the
                            // column stays null so placeholder dates are not printed.
                            if (pat.Dob != null) {
                                if (pat.Dob.Value.Year > 1900) {
                                    rowPat["DOB"] = pat.Dob;
                                }
                            }
                            rowPat["DoctorName"] = pat.DoctorFullname;
                            rowPat["PhoneNum"] = pat.Telephone;
                            rowPat["PatientPhoto"] = Utils.ConvertToSquareImage(pat.Photo, 500);

                            rowPat["PharmName"] = fmPPP.userSettings.PharmacyName;
                            // CR becomes a space and LF is removed, so "Line1\r\nLine2" becomes
                            // "Line1 Line2" and the pharmacy address fits on one line.
                            rowPat["PharmAddress"] = fmPPP.userSettings.PharmacyAddress.Replace("\r", " ").Replace("\n", "");
                            rowPat["PharmPhone"] = fmPPP.userSettings.PharmacyPhone;

                            dtPatients.Rows.Add(rowPat);

                            // Row numbers run across all of the patient's foils, not per foil, and
                            // advance only when a row is added. Example: two current prescriptions
                            // on the first foil and one on the second give RowIds 1, 2 and 3.
                            int RownId = 1;

                            foreach (Foil foil in pat.Foils) {
                                // Only foils whose Status is true contribute rows.
                                if (foil.Status == true) {
                                    int presRownId = 0;

                                    foreach (Prescription pres in foil.Prescriptions) {
                                        presRownId = presRownId + 1;
                                        Drug drug = null;
                                        // The drug record is looked up only for a non-empty code;
                                        // otherwise drug stays null and the row gets hasPhoto
                                        // false.
                                        if (pres.DrugCode != "") {
                                            drug = Drug.FindByCode2(pres.DrugCode);
                                        }

                                        // Expired or ceased prescriptions are skipped, but they
                                        // still advance presRownId.
                                        if (pres.hasExpiredOrCeased == false) {
                                            DataRow rMed = dtMedProfiles.NewRow();
                                            rMed["PatId"] = pat.Id;
                                            rMed["FoilId"] = foil.Id;
                                            rMed["RowId"] = RownId++;

                                            rMed["FoilName"] = foil.Label;
                                            rMed["DrugCode"] = pres.DrugCode;
                                            rMed["DrugName"] = pres.DrugName;
                                            rMed["AltName"] = Utils.ToZ(pres.AltName);
                                            rMed["Marking"] = pres.Marking;
                                            rMed["Shape"] = pres.Shape;
                                            rMed["Colour"] = pres.Colour;

                                            rMed["timeslot1"] = pres.Dose1z;
                                            rMed["timeslot2"] = pres.Dose2z;
                                            rMed["timeslot3"] = pres.Dose3z;
                                            rMed["timeslot4"] = pres.Dose4z;

                                            rMed["direction"] = pres.Dir;
                                            rMed["packtype"] = pres.zPackType;

                                            // This case overrides the pack type read from the
                                            // prescription with a fixed label.
                                            if (pres.IsShortcourseSinemetS8WarfarinCytotoxic) {
                                                rMed["packtype"] = "Separately Packed";
                                            }

                                            rMed["SlotLabel1"] = foil.Heading1;
                                            rMed["SlotLabel2"] = foil.Heading2;
                                            rMed["SlotLabel3"] = foil.Heading3;
                                            rMed["SlotLabel4"] = foil.Heading4;

                                            rMed["FontColor"] = pres.FontColor;
                                            rMed["FontBlue"] = pres.FontBlue;
                                            rMed["FontGreen"] = pres.FontGreen;
                                            rMed["FontRed"] = pres.FontRed;

                                            rMed["altbrands"] = pres.AltBrands;
                                            rMed["prescriber"] = pres.Prescriber;
                                            rMed["Route"] = pres.Route;

                                            // Start and end dates are written only when their year
                                            // is after AdminFrequency.NULL_YEAR; earlier years are
                                            // left null.
                                            if (pres.ShortcourseStart != null) {
                                                if (pres.ShortcourseStart.Value.Year > AdminFrequency.NULL_YEAR) {
                                                    rMed["StartDate"] = pres.ShortcourseStart.Value;
                                                }
                                            }

                                            if (pres.ShortcourseEnd != null) {
                                                if (pres.ShortcourseEnd.Value.Year > AdminFrequency.NULL_YEAR) {
                                                    rMed["EndDate"] = pres.ShortcourseEnd.Value;
                                                }
                                            }

                                            // When a drug is found, indications come from its
                                            // Presentation and adverse reactions from its Warning.
                                            // The photo and hasPhoto are set only when it has an
                                            // image; if it has none, hasPhoto keeps the column's
                                            // default.
                                            if (drug != null) {
                                                rMed["indications"] = drug.Presentation;
                                                rMed["AdverseReactions"] = drug.Warning;
                                                if (drug.Image != null) {
                                                    rMed["DrugPhoto"] = Utils.ConvertToSquareImage(drug.Image, 200);
                                                    rMed["hasPhoto"] = true;
                                                }
                                            } else {
                                                rMed["hasPhoto"] = false;
                                            }

                                            dtMedProfiles.Rows.Add(rMed);
                                        }
                                    }
                                }
                            }
                        } catch (Exception ee) {
                            logger.Error(ee.Message);
                            // The PatId filter finds nothing if the failure happened before that
                            // table received a row, so the removal is harmless at any point of
                            // failure.
                            foreach (DataRow dr in dtMedProfiles.Select("PatId = " + patId)) {
                                dtMedProfiles.Rows.Remove(dr);
                            }
                            foreach (DataRow dr in dtPatients.Select("PatId = " + patId)) {
                                dtPatients.Rows.Remove(dr);
                            }
                            failedCount++;
                        }
                    }
                } finally {
                    // Runs whether or not an error escapes the per-patient handling, so the cursor
                    // is always restored and the popup is always closed.
                    Cursor = Cursors.Default;
                    popup.Dispose();
                }
            }

            if (failedCount > 0) {
                MessageBox.Show(string.Format("The report could not be generated for {0} patient(s); they are left out of the preview.", failedCount), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The week index is passed as it is (0 for odd, 1 for even), together with the
            // selected printer name, the portrait choice and the hide flags. The IsDisposed check
            // skips showing a form that is already disposed when its constructor returns.
            fmPreview frmPreview = new fmPreview(ds, cbPrinters.Text, rType, pPrintWeek.SelectedIndex, pPortraitMode.Checked, false, hideAltBrands,hideIndications);
            if (!frmPreview.IsDisposed) {
                frmPreview.ShowDialog();
                frmPreview.Dispose();
            }
        }

        /// <summary>
        /// Loads the newest PMP for a patient, copies its additional note onto the patient row,
        /// parses its stored XML into a separate dsMedProfile and appends each medprofile row to
        /// the target dataset, tagged with patid and pmp_num. Finally it stamps that PMP's
        /// datefinalized with the current time. The lowercase table name matches "MedProfile"
        /// because DataSet table lookup falls back to a case-insensitive match.
        /// </summary>
        private void loadLastFinalisedPMP(dsMedProfile ds, Patient pat, DataRow rowPat) {
            DataTable dtMedProfiles = ds.Tables["medprofile"];
            IDbConnection conn = Utils.GetConnection();

            Guid pmpId = getLastProfileId(conn, pat);
            PMP pmp = getPMP(conn, pmpId, pat);
            rowPat["additionalNote"] = pmp.AdditionalNote;

            dsMedProfile dsProfile = new dsMedProfile();
            StringReader sr = new StringReader(pmp.Xml);
            XmlReader xr = XmlReader.Create(sr);
            dsProfile.ReadXml(xr);

            DataTable dtMedProfile = dsProfile.Tables["medprofile"];
            foreach (DataRow rp in dtMedProfile.Rows) {
                DataRow r = dtMedProfiles.NewRow();
                copyRowData(rp, r);
                r["patid"] = pat.Id;
                r["pmp_num"] = pmp.PmpNum;
                dtMedProfiles.Rows.Add(r);
            }

            string sqlUpdate = "update pmp set datefinalized = @p2 where  pmpid = @p1 ";
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sqlUpdate;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", pmpId.ToString()));
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p2", DateTime.Now));
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Copies values by column name for each column of the source table, so the target row must
        /// have every one of those columns or the indexer throws.
        /// </summary>
        private void copyRowData(DataRow rp, DataRow r) {
            foreach (DataColumn col in rp.Table.Columns) {
                r[col.ColumnName] = rp[col.ColumnName];
            }
        }

        /// <summary>
        /// Fills a PMP from its database row. If no row matches, it returns the object with only
        /// the values its constructor set.
        /// </summary>
        private PMP getPMP(IDbConnection conn, Guid profileId, Patient pat) {
            PMP pmp = new PMP(pat, profileId);

            string sql = "select datecreated, pmpxml, pmpnum, datefinalized, additionalNote from pmp where pmpid = @p1 ";
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", profileId.ToString()));
            IDataReader r = cmd.ExecuteReader();

            if (r.Read()) {
                pmp.DateCreated = r.GetDateTime(0);
                pmp.Pat = pat;
                pmp.ProfileId = profileId;
                pmp.Xml = r.GetString(1);
                pmp.PmpNum = r.GetInt32(2);

                if (!r.IsDBNull(3)) {
                    pmp.Datefinalised = r.GetDateTime(3);
                }

                pmp.AdditionalNote = r.GetString(4);
            }
            r.Close();
            cmd.Dispose();
            return pmp;
        }

        /// <summary>
        /// Because rows are ordered by datecreated descending, the first row read is the newest
        /// PMP. Returns Guid.Empty when the patient has none.
        /// </summary>
        private Guid getLastProfileId(IDbConnection conn, Patient pat) {
            Guid profileId = Guid.Empty;

            string sql = "select pmpid from pmp where patid = @p1  order by datecreated desc";

            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", pat.Id));

            IDataReader r = cmd.ExecuteReader();
            if (r.Read()) {
                profileId = new Guid(r.GetString(0));
            }

            r.Close();
            return profileId;
        }

        /// <summary>
        /// Builds and adds a patient row with the same fields as the inline copy in
        /// doPatientMedProfile, except that Diagnosis is not set. The row is returned so callers
        /// can keep filling it, for example loadLastFinalisedPMP writing additionalNote.
        /// </summary>
        private DataRow loadPatient(dsMedProfile ds, Patient pat) {
            DataTable dtPatients = ds.Tables["patient"];
            DataRow rowPat = dtPatients.NewRow();

            rowPat["PatId"] = pat.Id;
            rowPat["FirstName"] = pat.Firstname;
            rowPat["LastName"] = pat.Lastname;
            rowPat["FullName"] = pat.Fullname;
            rowPat["SortField"] = pat.Lastname + pat.Firstname;

            rowPat["FacilityName"] = pat.Facility.Name;
            rowPat["Address"] = pat.FullAddress;
            rowPat["Allergies"] = pat.Allergies;
            rowPat["RoomNo"] = pat.Room;
            if (pat.Dob != null) {
                if (pat.Dob.Value.Year > 1900) {
                    rowPat["DOB"] = pat.Dob;
                }
            }
            rowPat["DoctorName"] = pat.DoctorFullname;
            rowPat["PhoneNum"] = pat.Telephone;
            rowPat["PatientPhoto"] = Utils.ConvertToSquareImage(pat.Photo, 500);

            rowPat["PharmName"] = fmPPP.userSettings.PharmacyName;
            rowPat["PharmAddress"] = fmPPP.userSettings.PharmacyAddress.Replace("\r", " ").Replace("\n", "");
            rowPat["PharmPhone"] = fmPPP.userSettings.PharmacyPhone;

            dtPatients.Rows.Add(rowPat);
            return rowPat;
        }

        private void ckSelectAll_CheckedChanged(object sender, EventArgs e) {
            foreach (ListViewItem li in pPatients.Items) {
                // Items whose text starts with "*" are never changed by Select All; label3 uses
                // this marker for patients without a finalised PMP.
                if (!li.Text.StartsWith("*")) {
                    li.Checked = ckSelectAll.Checked;
                }
            }
        }

    }
}
