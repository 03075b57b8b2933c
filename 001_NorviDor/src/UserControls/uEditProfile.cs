/*
 * Lets the user pick, create, edit, save, delete and print medication profiles for one patient,
 * each stored as one pmp row holding the whole grid as XML. SetValue is the entry point: it loads
 * the patient's profile list into cbProfile, reads the chosen profile's XML into a dsMedProfile
 * bound to dvProfile, and refreshes labels and buttons through setPMPUI. Adding a foil or deleting
 * rows marks the profile DIRTY through the EditState property, whose setter refreshes the UI.
 * Saving writes the serialised DataSet back, and printing first requires a clean state, then
 * stamps the profile as finalised and opens a report preview. The handlers share pat, profileId,
 * currPMP and editState.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NorviDor.Models;
using Common;
using NorviDor.Forms;
using NorviDor.Printer;
using Castle.ActiveRecord;

namespace NorviDor.UserControls
{
    public partial class uEditProfile : UserControl
    {
        /// <summary>
        /// Tracks whether the grid holds unsaved changes; changes should go through EditState so
        /// the status label follows.
        /// </summary>
        EDIT_STATE editState = EDIT_STATE.CLEAN;
        /// <summary>
        /// Set to NEW_PMP when no stored XML was found and EDIT_PMP when one was loaded.
        /// </summary>
        EDIT_MODE editMode = EDIT_MODE.NEW_PMP;
        Patient pat;
        /// <summary>
        /// Host form, kept for its userSettings, which supply the pharmacy details when printing.
        /// </summary>
        fmPPP fmPPP;
        /// <summary>
        /// Guid.Empty means the grid content has not been stored yet; saveProfile uses this to
        /// choose between insert and update.
        /// </summary>
        Guid profileId;
        /// <summary>
        /// Null when no stored profile is selected; setPMPUI and the delete and print handlers
        /// branch on this.
        /// </summary>
        PMP currPMP;

        public uEditProfile(fmPPP _fmPPP)
        {
            InitializeComponent();
            fmPPP = _fmPPP;
            // Cleared until a finalised profile supplies a number to show.
            lbPMP.Text = "";
            dvProfile.CellFormatting += dvProfile_CellFormatting;
        }

        /// <summary>
        /// A row without a photo shows no image: Mono's image cell does not format DBNull itself.
        /// </summary>
        private void dvProfile_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Setting FormattingApplied tells the grid the value needs no further conversion.
            if (e.ColumnIndex == drugphoto.Index && e.Value == DBNull.Value)
            {
                e.Value = null;
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Loads currPMP before showProfile, because showProfile calls setPMPUI for a stored
        /// profile and that reads currPMP.
        /// </summary>
        public void SetValue(Patient p, Guid _profileId)
        {
            // Reset first so a profile from a previous call cannot survive when _profileId is
            // Guid.Empty.
            currPMP = null;
            pat = p;
            profileId = _profileId;
            label1.Text = p.Fullname;
            if (profileId != Guid.Empty)
            {
                currPMP = getPMP(profileId);
            }

            loadProfile();
            showProfile();
            // The setter already calls setPMPUI; the next line repeats it.
            EditState = EDIT_STATE.CLEAN;
            setPMPUI();
        }

        /// <summary>
        /// Reads one pmp row; if no row matches, the PMP keeps only what its constructor set.
        /// Columns are read by ordinal, so the select list order must match.
        /// </summary>
        private PMP getPMP (Guid profileId)
        {
            PMP pmp = new PMP(pat, profileId);
            string sql = "select datecreated, pmpxml, pmpnum, datefinalized, additionalNote from pmp where pmpid = @p1 ";
            IDbConnection conn = Utils.GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", profileId.ToString()));
            IDataReader rd = cmd.ExecuteReader();
            if (rd.Read())
            {
                pmp.DateCreated = rd.GetDateTime(0);
                pmp.Pat = pat;
                pmp.ProfileId = profileId;
                pmp.Xml = rd.GetString(1);
                pmp.PmpNum = rd.GetInt32(2);
                // A null datefinalized leaves Datefinalised at whatever the PMP holds by default.
                if (!rd.IsDBNull(3))
                {
                    pmp.Datefinalised = rd.GetDateTime(3);
                }

                pmp.AdditionalNote = rd.GetString(4);

            }

            rd.Close();
            cmd.Dispose();

            return pmp;
        }

        /// <summary>
        /// Fills cbProfile with one PMP per stored profile of the patient, oldest first. The PMP
        /// objects themselves are the items, which is what cbProfile_SelectedIndexChanged casts
        /// back; their XML is not loaded here.
        /// </summary>
        private void loadProfile()
        {
            lbPMP.Text = "";
            cbProfile.Items.Clear();
            string sql = "select pmpid, datecreated, datefinalized, pmpnum, additionalNote from pmp where patid = @p1 order by datecreated";
            IDbConnection conn = Utils.GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", pat.Id));
            IDataReader rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                // pmpid is stored as text, so it is parsed here and passed back as
                // profileId.ToString() in every query.
                Guid guid = new Guid(rd.GetString(0));
                PMP pmp = new PMP(pat, guid);
                pmp.DateCreated = rd.GetDateTime(1);
                if (!rd.IsDBNull(2))
                {
                    pmp.Datefinalised = rd.GetDateTime(2);
                }

                pmp.PmpNum = rd.GetInt32(3);
                pmp.AdditionalNote = rd.GetString(4);
                cbProfile.Items.Add(pmp);
            }

            rd.Close();
            cmd.Dispose();
        }

        /// <summary>
        /// Rebuilds labels and button states from currPMP and editState; called after any change to
        /// either.
        /// </summary>
        private void setPMPUI()
        {
            lbFinalised.Text = "";
            lbEditState.Text = "";
            lbDates.Text = "";
            if (currPMP != null)
            {
                // A finalised profile is read-only in the grid sense: rows can no longer be added
                // or deleted.
                bDeleteRow.Enabled = !currPMP.IsFinalised;
                bPrint.Enabled = true;
                bAddFoil.Enabled = !currPMP.IsFinalised;
                pComment.Text = currPMP.AdditionalNote;
                if (currPMP.IsFinalised)
                {
                    // Pads the number to seven digits, so 42 shows as 0000042.
                    lbPMP.Text = string.Format("{0:0000000}", currPMP.PmpNum);
                }

                if (editState == EDIT_STATE.CLEAN)
                {
                    lbEditState.Text = "";
                } else
                {
                    lbEditState.Text = "Profile modified";
                }

                if (currPMP.IsFinalised)
                {
                    // Dates use day/month/two-digit-year; the printed date is the finalisation
                    // time set by finalise.
                    lbDates.Text = string.Format("Created On: {0}   Printed On: {1}",
                        currPMP.DateCreated.ToString("dd/MM/yy"),
                        currPMP.Datefinalised.ToString("dd/MM/yy"));
                    lbFinalised.Text = "Profile printed";
                } else
                {
                    lbDates.Text = string.Format("Created On: {0}",
                        currPMP.DateCreated.ToString("dd/MM/yy"));
                }
            } else
            {
                // With no stored profile, rows stay editable and printing is disabled, since
                // finalise needs a stored row.
                lbPMP.Text = "";
                pComment.Text = "";
                bDeleteRow.Enabled = true;
                bPrint.Enabled = false;
                bAddFoil.Enabled = true;
            }

        }
        /// <summary>
        /// Reads the stored XML for profileId into a fresh dsMedProfile and binds its medprofile
        /// table to the grid. When no row is found, xml stays empty and the grid gets a new empty
        /// table.
        /// </summary>
        private void showProfile()
        {
            dsMedProfile ds = new dsMedProfile();
            string sql = "";
            string xml = "";

            IDbConnection conn = Utils.GetConnection();
            if (profileId != Guid.Empty)
            {
                sql = "select pmpxml from pmp where pmpid = @p1 ";
            } else
            {
                sql = "select pmpxml from pmp where pmpid = @p1 ";
            }

            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", profileId.ToString()));
            IDataReader rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                xml = rd.GetString(0);
            }
            rd.Close();
            rd.Dispose();
            cmd.Dispose();

            // Rows of the previously bound table are removed before the grid is rebound.
            if (dvProfile.DataSource != null)
            {
                DataTable dt = (DataTable)dvProfile.DataSource;
                dt.Rows.Clear();

            }

            if (xml == "")
            {
                editMode = EDIT_MODE.NEW_PMP;
                popFoil();
            } else
            {
                editMode = EDIT_MODE.EDIT_PMP;
                popFoil();
                ds = loadXml(xml);
                // Runs setPMPUI here as well as in SetValue.
                setPMPUI();

            }

            dvProfile.DataSource = ds.Tables["medprofile"];
        }

        /// <summary>
        /// Re-reads the patient inside a SessionScope so its Foils collection can be walked;
        /// FlushAction.Never keeps the scope from writing anything back.
        /// </summary>
        private void popFoil()
        {
            cbFoil.Items.Clear();

            using (SessionScope scope = new SessionScope(FlushAction.Never))
            {
                Patient pat2 = Patient.FindById(pat.Id);
                foreach (Foil f in pat2.Foils)
                {
                    cbFoil.Items.Add(f);
                }
            }
        }

        /// <summary>
        /// Parses XML into the typed dataset, whose schema decides which tables and columns are
        /// filled.
        /// </summary>
        private dsMedProfile loadXml(string xml)
        {
            dsMedProfile ds = new dsMedProfile();
            System.IO.StringReader sr = new System.IO.StringReader(xml);
            System.Xml.XmlReader rdr = System.Xml.XmlReader.Create(sr);
            ds.ReadXml(rdr);
            return ds;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            if (editState == EDIT_STATE.DIRTY)
            {
                if (MessageBox.Show("If you close this profile, you will lose all changes to this profile.  " +
                    "Do you wish to proceed?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            // SendToBack only hides the control behind its siblings; its fields and grid keep
            // their state.
            this.SendToBack(); 
        }

        /// <summary>
        /// Appends one grid row per current prescription of the selected foil and marks the profile
        /// DIRTY.
        /// </summary>
        private void bAddFoil_Click(object sender, EventArgs e)
        {
            if (cbFoil.SelectedIndex == -1)
            {
                return;
            }

            // The grid may not be bound yet, so an empty medprofile table is created on demand.
            if (dvProfile.DataSource == null)
            {
                dsMedProfile ds = new dsMedProfile();
                dvProfile.DataSource = ds.Tables["medprofile"];
            }

            DataTable dt = (DataTable)dvProfile.DataSource;

            // get largest rowId value
            int maxId = 0;
            int rowId;
            foreach (DataRow r in dt.Rows)
            {
                // Deleted rows are skipped because reading their values throws
                // DeletedRowInaccessibleException.
                if (r.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                rowId = Utils.ToI(r, "rowId");
                if (rowId > maxId)
                {
                    maxId = rowId;
                }
            }

            // New RowIds continue past the largest existing one: with RowIds 1, 2 and 5, maxId
            // becomes 6, and the post-increment at the row assignment hands out 6, 7 and so on.
            maxId++;

            Foil f = (Foil)cbFoil.SelectedItem;
            Drug dr;
            DataRow row;
            Drug[] drg;
            string free_note;
            foreach (Prescription prs in f.Prescriptions)
            {
                // Prescriptions flagged as expired or ceased are left out.
                if (!prs.hasExpiredOrCeased)
                {
                    dr = Drug.FindByCode2(prs.DrugCode);
                    row = dt.NewRow();
                    row["PatId"] = pat.Id;
                    row["DrugCode"] = prs.DrugCode;
                    row["DrugName"] = prs.DrugName;
                    row["AltName"] = prs.AltName;
                    row["colour"] = prs.Colour;
                    row["shape"] = prs.Shape;
                    row["marking"] = prs.Marking;
                    row["direction"] = prs.Dir;
                    row["TimeSlot1"] = prs.Dose1z;
                    row["TimeSlot2"] = prs.Dose2z;
                    row["TimeSlot3"] = prs.Dose3z;
                    row["TimeSlot4"] = prs.Dose4z;

                    row["altbrands"] = prs.AltBrands;
                    row["prescriber"] = prs.Prescriber;
                    row["PackType"] = prs.DrugType;

                    // The foil's four headings are copied into every row so the report can label
                    // the time slots per row.
                    row["SlotLabel1"] = f.Heading1;
                    row["SlotLabel2"] = f.Heading2;
                    row["SlotLabel3"] = f.Heading3;
                    row["SlotLabel4"] = f.Heading4;

                    // Indications take the drug's Presentation, falling back to its Warning when
                    // Presentation is empty; with no drug found the column stays unset.
                    if (dr != null)
                    {
                        free_note = dr.Presentation;
                        if (free_note == "")
                        {
                            free_note = dr.Warning;
                        }

                        row["indications"] = free_note;
                    }

                    drg = Drug.FindByCode(prs.DrugCode);

                    if (drg.Length > 0)
                    {
                        // Prefers the drug's Image when its Status is Consts.FRED_DATA and
                        // HasPMPImg is 1, otherwise PMPImg; either is squared to 200 pixels. With
                        // neither, drugphoto stays DBNull, which dvProfile_CellFormatting handles.
                        if (drg[0].Status == Consts.FRED_DATA && drg[0].HasPMPImg == 1 && drg[0].Image != null)
                        {
                            row["hasPhoto"] = true;
                            row["drugphoto"] = Utils.ConvertToSquareImage(drg[0].Image, 200);
                        } else if (drg[0].PMPImg != null)
                        {
                            row["hasPhoto"] = true;
                            row["drugphoto"] = Utils.ConvertToSquareImage(drg[0].PMPImg, 200);
                        }
                    }
                    row["RowId"] = maxId++;
                    row["FoilId"] = prs.FoilNumber;
                    dt.Rows.Add(row);
                }
            }

            EditState = EDIT_STATE.DIRTY;
        }

        /// <summary>
        /// Deletes the bound data row behind every selected cell, after confirmation.
        /// </summary>
        private void bnDeleteRow_Click(object sender, EventArgs e)
        {
            if (dvProfile.SelectedCells.Count == 0)
            {
                MessageBox.Show("Select a row to delete!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show("Are you sure to to delete selected rows", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            DataRowView view;
            foreach (DataGridViewCell c in dvProfile.SelectedCells)
            {
                view = (DataRowView)c.OwningRow.DataBoundItem;
                if (view != null)
                {
                    // A row added since the last AcceptChanges is removed outright; any other row
                    // is marked Deleted and skipped by the RowId scan in bAddFoil_Click.
                    view.Row.Delete();
                }
            }

            EditState = EDIT_STATE.DIRTY;
        }

        private void bUp_Click(object sender, EventArgs e)
        {
            int cnt = dvProfile.SelectedCells.Count;
            if (cnt == 0)
            {
                return;
            }

        }

        /// <summary>
        /// The setter always calls setPMPUI, so assigning the property instead of the field keeps
        /// the labels current.
        /// </summary>
        private EDIT_STATE EditState
        {
            get {
                return editState;
            }
            set {
                editState = value;
                setPMPUI();
            }
        }

        /// <summary>
        /// On success, SetValue reloads from the database with the possibly new profileId, so a
        /// newly inserted profile appears in cbProfile.
        /// </summary>
        private void bSaveProfile_Click(object sender, EventArgs e)
        {
            if (saveProfile())
            {
                MessageBox.Show("Profile saved!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                EditState = EDIT_STATE.CLEAN;
                SetValue(pat, profileId);
            }

        }

        /// <summary>
        /// Discards the grid after confirmation and returns to an unsaved profile.
        /// </summary>
        private void bnNew_Click(object sender, EventArgs e)
        {
            if (editState == EDIT_STATE.DIRTY)
            {
                if (MessageBox.Show("Are you sure to discard changes to the current profile?",
                    "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            // With currPMP null, setPMPUI disables printing and enables row editing.
            currPMP = null;
            DataTable dt = (DataTable)dvProfile.DataSource;
            dt.Rows.Clear();
            profileId = Guid.Empty;
            editMode = EDIT_MODE.NEW_PMP;
            popFoil();

            EditState = EDIT_STATE.CLEAN;
            setPMPUI();
        }

        /// <summary>
        /// Returns false without touching the database when the grid has no rows. GetXml serialises
        /// every table of the DataSet, not only medprofile.
        /// </summary>
        private bool saveProfile()
        {
            bool ret = false;
            DataTable dt = (DataTable)dvProfile.DataSource;
            if(dt.Rows.Count == 0)
            {
                return ret;
            }

            if (profileId == Guid.Empty)
            {
                profileId = Guid.NewGuid();

                // pmpnum is not inserted; getPMP reads back whatever value the database holds for
                // it.
                string sql = "insert into pmp (pmpid, patid, datecreated, pmpxml, additionalNote ) values (@p1, @p2, @p3, @p4, @p5)";

                IDbConnection conn = Utils.GetConnection();
                IDbCommand cmd = conn.CreateCommand();

                cmd.CommandText = sql;
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", profileId.ToString()));
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p2", pat.Id));
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p3", DateTime.Now));
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p4", dt.DataSet.GetXml()));
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p5", pComment.Text.Trim()));

                cmd.ExecuteNonQuery();
                cmd.Dispose();

                currPMP = getPMP(profileId);
                ret = true;
            } else
            {
                currPMP.Xml = dt.DataSet.GetXml();
                string sql = "update pmp set pmpxml = @p1, additionalNote = @p5 where pmpid = @p2";

                // For a finalised profile only the note is updated; the stored XML is left
                // unchanged, and @p1 is added only when the query uses it.
                if (currPMP.IsFinalised)
                {
                    sql = "update pmp set additionalNote = @p5 where pmpid = @p2";
                }

                IDbConnection conn = Utils.GetConnection();
                IDbCommand cmd = conn.CreateCommand();

                cmd.CommandText = sql;
                if (!currPMP.IsFinalised)
                {
                    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", currPMP.Xml));
                }
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p2", profileId.ToString()));
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p5", pComment.Text.Trim()));
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                ret = true;
            }

            return ret;
        }

        private void cbProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The -1 guard also covers the list being cleared during a reload.
            if (cbProfile.SelectedIndex == -1)
            {
                return;
            }

            currPMP = (PMP)cbProfile.SelectedItem;
            profileId = currPMP.ProfileId;

            // Reloads everything, including the profile list, for the chosen profile.
            SetValue(pat, profileId);
        }

        /// <summary>
        /// CLEAN means the grid matches what was last loaded or saved; DIRTY follows any add or
        /// delete.
        /// </summary>
        private enum EDIT_STATE
        {
            CLEAN = 0,
            DIRTY = 1
        }

        private enum EDIT_MODE
        {
            // create new pmp profile
            NEW_PMP = 0,
            EDIT_PMP = 1
        }

        /// <summary>
        /// Deletes the selected stored profile after confirmation and shows an empty new profile.
        /// </summary>
        private void bnDeleteProfile_Click(object sender, EventArgs e)
        {
            if (currPMP == null)
            {
                return;
            }

            if (MessageBox.Show("You are about to delete this profile.  Do you wish to proceed?",
                "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            deletePMP(currPMP);

            MessageBox.Show("Profile deleted!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Refreshes the list so the deleted profile disappears; SetValue reloads it again.
            loadProfile();

            profileId = Guid.Empty;
            currPMP = null;

            SetValue(pat, profileId);
        }
        /// <summary>
        /// Deletes the pmp row whose pmpid is the current profileId field.
        /// </summary>
        private void deletePMP(PMP currPMP)
        {
            string sql = "delete from pmp where pmpid = @p1 ";
            IDbConnection conn = Utils.GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", profileId.ToString()));
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns true when printing may go ahead: at once for an already finalised profile, or
        /// after the user confirms and datefinalized is stored. Returns false with no profile or on
        /// refusal.
        /// </summary>
        private bool finalise()
        {
            bool ret = false;
            if (currPMP != null)
            {
                if (currPMP.IsFinalised)
                {
                    ret = true;
                    return ret;
                } else
                {
                    if (MessageBox.Show("Once a profile is printed, you will not be able to change it anymore.  Do you wish to proceed?",
                        "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The in-memory PMP is updated too, so setPMPUI can show the printed date
                        // without rereading.
                        currPMP.Datefinalised = DateTime.Now;
                        string sql = "update pmp set datefinalized = @p2 where  pmpid = @p1 ";
                        IDbConnection conn = Utils.GetConnection();
                        IDbCommand cmd = conn.CreateCommand();
                        cmd.CommandText = sql;
                        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", profileId.ToString()));
                        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p2", currPMP.Datefinalised));
                        cmd.ExecuteNonQuery();

                        ret = true;
                    }
                }
                    
            } 

            return ret;
        }

        private void bPrint_Click(object sender, EventArgs e)
        {
            // Printing requires a saved state because finalising locks the stored XML against
            // later updates.
            if (editState == EDIT_STATE.DIRTY)
            {
                MessageBox.Show("Please save the profile before printing.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!finalise())
            {
                return;
            }
        
            DataTable dt = (DataTable)dvProfile.DataSource;
            // DataTableCollection looks names up case-insensitively when no exact match exists, so
            // this finds the medprofile table.
            DataTable pmpDt = dt.DataSet.Tables["MedProfile"];
    
            // update with pmpnum
            foreach (DataRow r in pmpDt.Rows)
            {
                // The profile number is stamped into every row in memory only, for the report.
                r["pmp_num"] = currPMP.PmpNum;
            }

            DataTable patTb = dt.DataSet.Tables["patient"];
            // A patient row is added only once per DataSet, so printing again reuses the existing
            // row.
            DataRow[] r2 = patTb.Select("PatId=" + pat.Id);
            if (r2.Length == 0)
            {
                DataRow patRow = patTb.NewRow();
                patRow["PatId"] = pat.Id;
                patRow["FirstName"] = pat.Firstname;
                patRow["LastName"] = pat.Lastname;
                patRow["FullName"] =pat.Fullname;
                patRow["SortField"] = pat.Lastname + pat.Firstname;
                patRow["FacilityName"] = pat.Facility.Name;
                patRow["Address"] = pat.FullAddress;
                patRow["Allergies"] = pat.Allergies;
                patRow["RoomNo"] = pat.Room;
                // DOB is filled only for years after 1900; otherwise it stays DBNull.
                if (pat.Dob != null && pat.Dob.Value.Year > 1900)
                {
                    patRow["DOB"] = pat.Dob;
                }

                patRow["DoctorName"] = pat.DoctorFullname;
                patRow["PhoneNum"] = pat.Telephone;
                patRow["PatientPhoto"] = Utils.ConvertToSquareImage(pat.Photo, 500);
                patRow["PharmName"] = fmPPP.userSettings.PharmacyName;
                // Carriage returns become spaces and line feeds are dropped, so an address split
                // with CR LF ends up on one line.
                patRow["PharmAddress"] = fmPPP.userSettings.PharmacyAddress.Replace("\r", " ").Replace("\n", "");
                patRow["PharmPhone"] = fmPPP.userSettings.PharmacyPhone;
                patRow["AdverseReactions"] = pat.AdverseReactions;
                patRow["additionalNote"] = currPMP.AdditionalNote;

                patTb.Rows.Add(patRow);
            }

            REPORT_INFO_TYPE ri = REPORT_INFO_TYPE.PATIENT_PROFILE;

            // The preview is modal and disposed after it closes.
            fmPreview f = new fmPreview((dsMedProfile)dt.DataSet, "", ri, 0, false, false);
            f.ShowDialog();
            f.Dispose();

            // Reloads the list and labels so the new finalised state and printed date are shown.
            this.loadProfile();
            this.setPMPUI();

        }

    }
}
