/*
 * Validates the drug form, copies its controls into the prescription held in ps, persists it and
 * records the change. SaveData runs validateData first, then asks a series of yes/no questions,
 * any of which can cancel. It then fills ps, optionally asks for a change comment, saves, and
 * compares ps against the old_ps snapshot to set hasMedicationProfileUpdated. Selecting a search
 * result fills the controls through populdateDrugOntoControls, and the checkbox events keep the
 * packing choice in step with the insulin, shortcourse and Sinemet flags. Cancel and delete also
 * write to hasMedicationProfileUpdated, so the caller can read it after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using NorviDor.Models;
using NorviDor.Forms;

namespace NorviDor
{
    public partial class fmAddDrug : MetroForm
    {
        #region Methods

        /// <summary>
        /// Returns true only when ps and the related records were saved. A false result means
        /// validation failed or the user declined a prompt, and by then some fields of ps may
        /// already have been overwritten.
        /// </summary>
        private bool SaveData()
        {
            // validateData shows its own warning for each rule it rejects, except the final check
            // on drug, packing and route, which fails silently.
            if (!validateData())
                return false;

            // Answering No ticks pNone instead, so the item is not packed separately. The S8 and
            // cytotoxic flags stay ticked and are still saved below.
            if (pS8Drug.Checked || pCytotoxic.Checked)
            {
                if (MessageBox.Show("Marked as a separately packed item. Are you to pack this item separately from normal drugs?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    pNone.Checked = true;

            }

            // drug
            Drug d = Drug.FindByCode2(pCode.Text);

            // The schedule-8 cross-checks apply only when the code is found in the drug table.
            // Each mismatch first switches to the doses page so the user can see the S8 tick.
            if (d != null)
            {
                if (d.IsSchedule8 && !pS8Drug.Checked)
                {
                    xpMain.SelectedPage = xpDoses;

                    if (MessageBox.Show("This is a schedule 8 drug, so S8 Drug option will be ticked by default.\nClick Yes to proceed or No to cancel saving.", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return false;
                }
                if (!d.IsSchedule8 && pS8Drug.Checked)
                {
                    xpMain.SelectedPage = xpDoses;

                    if (MessageBox.Show("This is not a schedule 8 drug, but you have ticked S8 Drug option.\nClick Yes to proceed or No to cancel saving.", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return false;
                }
            }

            // This runs before the packing combo is read, so the insulin, shortcourse and Sinemet
            // flags have already forced the pack type they require.
            setPackType();
            PackType pt = pPacking.SelectedItem as PackType;

            // With a search result selected, the code and name come from the drug table, and if
            // the lookup returned null the previous values are kept. Without a selection, the
            // typed code and name are used as they are.
            if (lvDrugs.SelectedItems.Count > 0)
            {
                if (d != null)
                {
                    ps.DrugCode = d.Code;
                    ps.DrugName = Utils.ToZ(d.Name, 250);
                }
            }
            else
            {
                ps.DrugCode = pCode.Text;
                ps.DrugName = Utils.ToZ(pDrug.Text, 250);
            }

            ps.PackType = pt.Code;

            // The duplicate check runs only for new prescriptions on patients with a positive
            // external id. break ends only the scan of the current foil, so a match on another
            // foil prompts again.
            if (isNew && foil.Patient.FredPatientId > 0)
            {
                foreach (Foil f in foil.Patient.Foils)
                {
                    foreach (Prescription p in f.Prescriptions)
                    {
                        if (p.DrugCode == ps.DrugCode)
                        {
                            if (MessageBox.Show("This drug is already in this patient's profile.\rAre you sure you still want to add it?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return false;

                            break;
                        }
                    }
                }
            }

            // Vaginal and rectal routes are stored under their iCare codes. The assignment writes
            // the new code into the PackType object held by the route combo.
            pt = pRoute.SelectedItem as PackType;
            if (pt.Code == Consts.VAGINAL)
                pt.Code = Consts.VAGINAL_ICARE;
            if (pt.Code == Consts.RECTUM)
                pt.Code = Consts.RECTUM_ICARE;
            ps.Route = pt.Code;

            ps.Colour = Utils.ToZ(pColour.Text, 50);
            ps.Shape = Utils.ToZ(pShape.Text, 50);
            ps.AltName = Utils.ToZ(pGeneric.Text, 250);
            ps.Marking = Utils.ToZ(pMarking.Text, 50);
            ps.Warning = Utils.ToZ(pWarning.Text, 100);
            ps.DrugType = Utils.ToZ(pDrugType.Text, 50);

            ps.Dir = Utils.ToZ(pDirection.Text, 200);

            // Smart foils take doses 1 to 4 from the smDose boxes, except PRN items, which set
            // only Dose1 from pDose1 and keep Dose2 to Dose4 as they were. Doses 5 to 8 always
            // come from smDose5 to smDose8.
            if (ps.Foil.IsSmartFoil)
            {
                if (ps.IsPRN)
                {
                    ps.Dose1 = Utils.toD(pDose1.Text);
                }
                else
                {
                    ps.Dose1 = Utils.toD(smDose1.Text);
                    ps.Dose2 = Utils.toD(smDose2.Text);
                    ps.Dose3 = Utils.toD(smDose3.Text);
                    ps.Dose4 = Utils.toD(smDose4.Text);
                }
            }
            else
            {
                ps.Dose1 = Utils.toD(pDose1.Text);
                ps.Dose2 = Utils.toD(pDose2.Text);
                ps.Dose3 = Utils.toD(pDose3.Text);
                ps.Dose4 = Utils.toD(pDose4.Text);
            }

            ps.Dose5 = Utils.toD(smDose5.Text);
            ps.Dose6 = Utils.toD(smDose6.Text);
            ps.Dose7 = Utils.toD(smDose7.Text);
            ps.Dose8 = Utils.toD(smDose8.Text);

            ps.Mon = pMon.Checked;
            ps.Tue = pTue.Checked;
            ps.Wed = pWed.Checked;
            ps.Thur = pThur.Checked;
            ps.Fri = pFri.Checked;
            ps.Sat = pSat.Checked;
            ps.Sun = pSun.Checked;
            ps.Shortcourse = pShortcourse.Checked;
            ps.Warfarin = pWarfarin.Checked;
            ps.Insulin = pInsulin.Checked;
            ps.Sinemet = pSinemet.Checked;

            ps.DateDispensed = pDateDisp.Value;
            ps.ScriptNum = pScript.Text;
            ps.QtyDispensed = Utils.toD(pQtyDisp.Text);

            ps.BatchNum = pBatch.Text;
            ps.DateExpiry = pDateExpiry.Value;
            ps.Prescriber = pDoctor.Text;
            ps.AltBrands = pAltBrands.Text.Trim();

            // On a smart foil the column headings become the timeslots. When shortcourse or
            // Sinemet is ticked, the cbTime values replace them and also become the facility
            // defaults. On other foils the ptslot values are always saved as facility defaults.
            if (foil.IsSmartFoil)
            {
                ps.Timeslot1 = cbHeading1.Text;
                ps.Timeslot2 = cbHeading2.Text;
                ps.Timeslot3 = cbHeading3.Text;
                ps.Timeslot4 = cbHeading4.Text;
                ps.Timeslot5 = cbHeading5.Text;
                ps.Timeslot6 = cbHeading6.Text;
                ps.Timeslot7 = cbHeading7.Text;
                ps.Timeslot8 = cbHeading8.Text;

                if (ps.Shortcourse || ps.Sinemet)
                {
                    ps.Timeslot1 = cbTime1.Text;
                    ps.Timeslot2 = cbTime2.Text;
                    ps.Timeslot3 = cbTime3.Text;
                    ps.Timeslot4 = cbTime4.Text;
                    ps.Timeslot5 = cbTime5.Text;
                    ps.Timeslot6 = cbTime6.Text;
                    ps.Timeslot7 = cbTime7.Text;
                    ps.Timeslot8 = cbTime8.Text;

                    saveAsDefaultShortcourseTimeslot(cbTime1.Text, cbTime2.Text, cbTime3.Text, cbTime4.Text, cbTime5.Text, cbTime6.Text, cbTime7.Text, cbTime8.Text);
                }

                // Own-bag doses and times are saved only for smart foils. validateData has already
                // required a time for any own-bag dose above zero.
                ps.OwnBagDose1 = Utils.toD(pOwnBagDose1.Text);
                ps.OwnBagDose2 = Utils.toD(pOwnBagDose2.Text);
                ps.OwnBagTimeslot1 = pOwnBagTime1.Text;
                ps.OwnBagTimeslot2 = pOwnBagTime2.Text;
            }
            else
            {
                ps.Timeslot1 = ptslot1.Text;
                ps.Timeslot2 = ptslot2.Text;
                ps.Timeslot3 = ptslot3.Text;
                ps.Timeslot4 = ptslot4.Text;
                ps.Timeslot5 = ptslot5.Text;
                ps.Timeslot6 = ptslot6.Text;
                ps.Timeslot7 = ptslot7.Text;
                ps.Timeslot8 = ptslot8.Text;

                saveAsDefaultShortcourseTimeslot(ptslot1.Text, ptslot2.Text, ptslot3.Text, ptslot4.Text, ptslot5.Text, ptslot6.Text, ptslot7.Text, ptslot8.Text);
            }

            if (pCytotoxic.Checked)  ps.Cytotoxic = 1;
            else                     ps.Cytotoxic = 0;


            ps.ShortcourseStart = pStartDate.Value;
            ps.ShortcourseEnd = pEndDate.Value;

            if (pCeased.Checked)
                ps.State = PrescriptionState.Ceased;
            else if (isNew)
                ps.State = PrescriptionState.New;
            else
                ps.State = PrescriptionState.Update;

            ps.NoSubstitution = pNoSubstitution.Checked;
            ps.TemporarySubstitute = pTemporarySubstitute.Checked;

            // The combo index is cast straight to the enum, so the order of the frequency items
            // must match the enum values.
            ps.Freq = NorviDor.Models.AdminFrequency.GetFrequencyStr((NorviDor.Models.AdminFrequency.Frequency)pFrequency.SelectedIndex);

            ps.NoStartDate = pNoStartDate.Checked;
            ps.NoEndDate = pNoEndDate.Checked;

            if (pDoNotCrush.Checked)
                ps.DoNotCrush = 1;
            else
                ps.DoNotCrush = 0;

            if (pS8Drug.Checked)
                ps.S8Drug = 1;
            else
                ps.S8Drug = 0;

            ps.ShortCourseDose = Utils.toD(pShortcourseDose.Text);
            ps.SinemetDose = Utils.toD(pSinemetDose.Text);

            // The colour is stored both as one ARGB int and as separate channels. Pure red, for
            // example, gives FontColor -65536 (0xFFFF0000), FontRed 255 and FontBlue and FontGreen
            // 0.
            ps.FontColor = bChangeColour.BackColor.ToArgb();
            ps.FontBlue = bChangeColour.BackColor.B;
            ps.FontGreen = bChangeColour.BackColor.G;
            ps.FontRed = bChangeColour.BackColor.R;

            ps.SameAs = Utils.ToZ(pSameAs.Text, 100);

            // When no comment is required, this empty comment supplies the text written to the
            // change history.
            NorviDor.Models.MedProfileComment comment = new NorviDor.Models.MedProfileComment();
            if (fmPPP.userSettings.CybeLixConfigurations.RequireCommentWhenChangeMedication)
            {
                NorviDor.Forms.fmMedProfileComment f = new NorviDor.Forms.fmMedProfileComment(ps);
                DialogResult dr = f.ShowDialog();
                if (dr == DialogResult.OK)
                    comment = f.Comment;
                f.Dispose();

                // Cancelling the comment dialog aborts the save, even though ps has already been
                // filled from the controls.
                if (dr != DialogResult.OK)
                {
                    MessageBox.Show("Prescription is not saved because a comment is missing", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

            }

            // For new items the patient is refreshed just before ps is saved.
            if (isNew)
                foil.Patient.Refresh();

            ps.SmartSave();

            // This runs after the save so that it compares the stored values with the old_ps
            // snapshot.
            hasMedicationProfileUpdated = CheckMedicineChanged();

            // Codes N, Z and U mark new, ceased and updated entries. A history failure is only
            // logged because ps is already saved, so SaveData still returns true.
            try
            {
                if (isNew)
                    MedChangeHistory.Save(old_ps, ps, "N", comment.Comments, fmPPP.userSettings.CurrentUser);
                else if (ps.IsCeased)
                    MedChangeHistory.Save(old_ps, ps, "Z", comment.Comments, fmPPP.userSettings.CurrentUser);
                else
                    MedChangeHistory.Save(old_ps, ps, "U", comment.Comments, fmPPP.userSettings.CurrentUser);

            }
            catch (Exception ex) { log.Error(ex.Message); }

            // Drugs whose code starts with the unknown-drug prefix and an underscore have their
            // descriptive fields written back from the form, so they show up when the drug is next
            // used.
            if (pCode.Text.StartsWith(Consts.UNKNOWN_DRUG_CODE + "_"))
            {
                if (d != null)
                {
                    d.Direction = pDirection.Text;
                    d.Colour = pColour.Text;
                    d.Marking = pMarking.Text;
                    d.Shape = pShape.Text;
                    d.Genname = pGeneric.Text;
                    d.Type = pDrugType.Text;

                    d.SmartSave();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true at the first differing field in the list below. Edits limited to other
        /// fields, such as colour, shape, direction, timeslots or warnings, leave the profile
        /// marked unchanged.
        /// </summary>
        private bool CheckMedicineChanged()
        {
            if (old_ps.PackType != ps.PackType)
                return true;

            if (old_ps.Dose1 != ps.Dose1 ||
                old_ps.Dose2 != ps.Dose2 ||
                old_ps.Dose3 != ps.Dose3 ||
                old_ps.Dose4 != ps.Dose4 ||
                old_ps.Dose5 != ps.Dose5 ||
                old_ps.Dose6 != ps.Dose6 ||
                old_ps.Dose7 != ps.Dose7 ||
                old_ps.Dose8 != ps.Dose8)
                return true;

            if (old_ps.State != ps.State)
                return true;

            if (old_ps.Route != ps.Route)
                return true;

            if (old_ps.DrugCode != ps.DrugCode)
                return true;

            if (old_ps.DateDispensed != ps.DateDispensed)
                return true;

            if (old_ps.DateExpiry != ps.DateExpiry)
                return true;

            if (old_ps.QtyDispensed != ps.QtyDispensed)
                return true;

            if (old_ps.ScriptNum != ps.ScriptNum)
                return true;

            if (old_ps.BatchNum != ps.BatchNum)
                return true;

            if (old_ps.NoSubstitution != ps.NoSubstitution)
                return true;

            if (old_ps.OwnBagDose1 != ps.OwnBagDose1 ||
                old_ps.OwnBagDose2 != ps.OwnBagDose2)
                return true;

            if (old_ps.Insulin != ps.Insulin ||
                old_ps.S8Drug != ps.S8Drug ||
                old_ps.IsCytotoxic != ps.IsCytotoxic ||
                old_ps.Warfarin != ps.Warfarin)
                return true;

            if (old_ps.Shortcourse != ps.Shortcourse ||
                old_ps.ShortCourseDose != ps.ShortCourseDose ||
                old_ps.Sinemet != ps.Sinemet ||
                old_ps.SinemetDose != ps.SinemetDose)
                return true;

            return false;
        }

        /// <summary>
        /// Overwrites each facility default only with a non-empty value that differs from it, so
        /// blank slots keep the facility's current setting. The facility is saved even when nothing
        /// changed.
        /// </summary>
        private void saveAsDefaultShortcourseTimeslot(string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8)
        {
            Facility facility = foil.Patient.Facility;

            if (!string.IsNullOrEmpty(p1) && p1 != facility.ShortcourseTimeslot1)
                facility.ShortcourseTimeslot1 = p1;

            if (!string.IsNullOrEmpty(p2) && p2 != facility.ShortcourseTimeslot2)
                facility.ShortcourseTimeslot2 = p2;

            if (!string.IsNullOrEmpty(p3) && p3 != facility.ShortcourseTimeslot3)
                facility.ShortcourseTimeslot3 = p3;

            if (!string.IsNullOrEmpty(p4) && p4 != facility.ShortcourseTimeslot4)
                facility.ShortcourseTimeslot4 = p4;

            if (!string.IsNullOrEmpty(p5) && p5 != facility.ShortcourseTimeslot5)
                facility.ShortcourseTimeslot5 = p5;

            if (!string.IsNullOrEmpty(p6) && p6 != facility.ShortcourseTimeslot6)
                facility.ShortcourseTimeslot6 = p6;

            if (!string.IsNullOrEmpty(p7) && p7 != facility.ShortcourseTimeslot7)
                facility.ShortcourseTimeslot7 = p7;

            if (!string.IsNullOrEmpty(p8) && p8 != facility.ShortcourseTimeslot8)
                facility.ShortcourseTimeslot8 = p8;

            facility.SmartSave();
        }

        /// <summary>
        /// ok is never set to true, so reaching the end without a complete drug name, packing
        /// choice and route gives false with no message.
        /// </summary>
        private bool validateData()
        {
            bool ok = false;

            // A shortcourse needs both dates set, meaning a year above NULL_YEAR. For example, a
            // start of today with an end still at NULL_YEAR is rejected here.
            if (pShortcourse.Checked)
            {
                if (pStartDate.Value.Year <= AdminFrequency.NULL_YEAR || pEndDate.Value.Year <= AdminFrequency.NULL_YEAR)
                {
                    xpMain.SelectedPage = xpAdditionalPack;
                    MessageBox.Show("You must set a start date and end date because you have selected shortcourse!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (pShortcourse.Checked && pStartDate.Value > pEndDate.Value)
            {
                MessageBox.Show("The end date can not be earlier than today!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // A frequency index above zero needs a start date. An index of 0 or -1 means no
            // frequency and then forbids a start date, so the two settings must be given together.
            if (pFrequency.SelectedIndex > 0)
            {
                if (pStartDate.Value.Year <= AdminFrequency.NULL_YEAR)
                {
                    MessageBox.Show("You must set a start date because you have selected a frequency!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (pFrequency.SelectedIndex <= 0)
            {
                if (pStartDate.Value.Year > AdminFrequency.NULL_YEAR)
                {
                    MessageBox.Show("You must select a frequency because you have set a start date !", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // A start after the end is rejected only when the end date is set. A NULL_YEAR end
            // date means open-ended.
            if (pStartDate.Value > pEndDate.Value)
            {
                if (pEndDate.Value.Year > AdminFrequency.NULL_YEAR)
                {
                    MessageBox.Show("The start date cannot be later than the end date!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (pStartDate.Value.Year == AdminFrequency.NULL_YEAR)
            {
                if (pEndDate.Value.Year > AdminFrequency.NULL_YEAR)
                {
                    MessageBox.Show("You must set a start date because you have set the end date!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // Facilities connected to iCare need a frequency even when no start date is set.
            if (foil.Patient.Facility.IsConnectedToiCare && pFrequency.SelectedIndex <= 0)
            {
                xpMain.SelectedPage = xpAdditionalPack;
                MessageBox.Show("You must select a frequency because this facility is using iCareHealth Medication Management Solution!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Own-bag doses are parsed with Utils.toD, and any value above zero needs its matching
            // time combo to have a selection.
            if (Utils.toD(pOwnBagDose1.Text) > 0 && pOwnBagTime1.SelectedIndex == -1) {
                MessageBox.Show("You must select a dose time for ownbag!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                pOwnBagTime1.Focus();
                return false;
            }
            if (Utils.toD(pOwnBagDose2.Text) > 0 && pOwnBagTime2.SelectedIndex == -1) {
                MessageBox.Show("You must select a dose time for ownbag!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                pOwnBagTime2.Focus();
                return false;
            }

            if (pDrug.Text.Length > 0 && pPacking.SelectedIndex >= 0 && pRoute.SelectedIndex >= 0)
                return true;

            return ok;
        }



        #endregion

        #region Events

        /// <summary>
        /// Cancelling still stores any edits to an unknown drug's details and clears the update
        /// flag, but it does not save ps.
        /// </summary>
        private void bnCancel_Click(object sender, System.EventArgs e)
        {
            hasMedicationProfileUpdated = false;

            if (pCode.Text.StartsWith(Consts.UNKNOWN_DRUG_CODE + "_"))
            {

                Drug d = Drug.FindByCode2(pCode.Text);

                if (d != null)
                {
                    d.Direction = pDirection.Text;
                    d.Colour = pColour.Text;
                    d.Marking = pMarking.Text;
                    d.Shape = pShape.Text;
                    d.Genname = pGeneric.Text;
                    d.Type = pDrugType.Text;

                    d.SmartSave();

                }
            }

            // The pack type is restored from the snapshot so the prescription held in memory keeps
            // its original value after cancel.
            if (!isNew && old_ps != null)
                ps.PackType = old_ps.PackType;

            Close();
        }

        private void pDirection_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// For a new item there is nothing stored to delete, so the form just closes.
        /// </summary>
        private void bnDelete_Click(object sender, System.EventArgs e)
        {
            if (!isNew)
            {
                if (MessageBox.Show("Are you sure to delete it?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    NorviDor.Models.MedProfileComment comment = new NorviDor.Models.MedProfileComment();
                    // As with saving, cancelling the required comment dialog leaves the
                    // prescription in place.
                    if (fmPPP.userSettings.CybeLixConfigurations.RequireCommentWhenChangeMedication)
                    {
                        NorviDor.Forms.fmMedProfileComment f = new NorviDor.Forms.fmMedProfileComment(ps);
                        DialogResult dr = f.ShowDialog();
                        if (dr == DialogResult.OK)
                            comment = f.Comment;
                        f.Dispose();

                        if (dr != DialogResult.OK)
                        {
                            MessageBox.Show("Prescription is not deleted because a comment is missing", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }

                    hasMedicationProfileUpdated = true;

                    // The history entry is written before the delete so that both snapshots are
                    // still available.
                    MedChangeHistory.Save(old_ps, ps, "D", comment.Comments, fmPPP.userSettings.CurrentUser);

                    // do not use ps.Remove(), which does a cascading delete
                    ps.Delete();

                    // The item is also removed from its foil's in-memory list, and the patient is
                    // marked dirty so that SmartSave writes the change.
                    ps.Foil.Prescriptions.Remove(ps);

                    foil.Patient.IsDirty = true;
                    foil.Patient.SmartSave();

                    Close();
                }
            }
            else
                Close();
        }

        private void pName_TextChanged(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region Drug search

        /// <summary>
        /// Searches only the external drug list by name prefix and lists the matches with their
        /// generic name, code and pack size.
        /// </summary>
        private void doSearchDrug()
        {
            // The length test counts the added %, so "ab" becomes "ab%" and passes, while "a"
            // becomes "a%" and returns. At least two characters must be typed.
            string query = string.Format("{0}%", pKey.Text);

            if (query.Length < 3)
                return;

            try
            {
                colDateDispensed.Width = 0;
                Cursor = Cursors.WaitCursor;
                DrugData[] drugs = null;
                // Single quotes are doubled so the text stays inside a SQL string literal.
                drugs = Drug.FindByNameFredDrugsOnly(query.Replace("'", "''"));
                // The list is cleared only when results come back, so a null result leaves the
                // previous matches showing.
                if (drugs != null)
                {
                    lvDrugs.Items.Clear();

                    foreach (DrugData d in drugs)
                    {
                        ListViewItem lvi = new ListViewItem();
                        lvi.Text = d.NameWithCode;
                        lvi.SubItems.Add(d.Genname);
                        lvi.SubItems.Add(d.Code);
                        // The empty fourth cell keeps pack size in the fifth column. Pack size is
                        // added only when it is above zero.
                        lvi.SubItems.Add("");
                        if (d.PackSize > 0)
                            lvi.SubItems.Add(d.PackSize.ToString());
                        lvi.Tag = d;

                        // Pharmacist-to-insert items show light blue, which takes precedence over
                        // the green used for authorised medicines.
                        if (d.IsPharmacistToInsert)
                            lvi.BackColor = Color.LightBlue;
                        else
                        if (d.AuthorisedMedicine)
                            lvi.BackColor = Color.FromArgb(156, 253, 111);
                        else
                            lvi.BackColor = Color.White;

                        lvDrugs.Items.Add(lvi);
                    }
                }
            }
            finally
            {
                // The wait cursor is reset in finally so that a failed search does not leave it
                // showing.
                Cursor = Cursors.Default;
            }
        }

        private void pName_TextChanged_1(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region Preferred Brand listing

        private void clearPreferredBrand()
        {
            listPreferredBrands.Items.Clear();
        }


        /// <summary>
        /// Rebuilds the preferred-brand list, with up to three entries, from the brand codes on the
        /// selected drug. Any failed lookup ends in the catch below, which shows the error, and
        /// entries already added remain.
        /// </summary>
        private void lvDrugs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvDrugs.SelectedItems.Count == 0) return;

            ListViewItem lvi = lvDrugs.SelectedItems[0];

            try
            {
                DrugData dd = (DrugData)lvi.Tag;

                populdateDrugOntoControls(dd);

                listPreferredBrands.Items.Clear();

                Drug d = Drug.FindByCode2(dd.Code);
                if (!string.IsNullOrEmpty(d.PreferredBrandCode1))
                {
                    Drug d1 = Drug.FindByCode2(d.PreferredBrandCode1);
                    ListViewItem lv = new ListViewItem(d1.Code);
                    lv.SubItems.Add(d1.cuiDrugName);
                    lv.SubItems.Add(Utils.ToZ(d1.PackSize));
                    // The highlight follows the selected search result, not the brand drug itself.
                    if (dd.IsPharmacistToInsert)
                        lv.BackColor = Color.LightBlue;
                    listPreferredBrands.Items.Add(lv);
                }

                if (!string.IsNullOrEmpty(d.PreferredBrandCode2))
                {
                    Drug d2 = Drug.FindByCode2(d.PreferredBrandCode2);
                    ListViewItem lv = new ListViewItem(d2.Code);
                    lv.SubItems.Add(d2.cuiDrugName);
                    lv.SubItems.Add(Utils.ToZ(d2.PackSize));
                    if (dd.IsPharmacistToInsert)
                        lv.BackColor = Color.LightBlue;
                    listPreferredBrands.Items.Add(lv);
                }

                if (!string.IsNullOrEmpty(d.PreferredBrandCode3))
                {
                    Drug d3 = Drug.FindByCode2(d.PreferredBrandCode3);
                    ListViewItem lv = new ListViewItem(d3.Code);
                    lv.SubItems.Add(d3.cuiDrugName);
                    lv.SubItems.Add(Utils.ToZ(d3.PackSize));
                    if (dd.IsPharmacistToInsert)
                        lv.BackColor = Color.LightBlue;
                    listPreferredBrands.Items.Add(lv);
                }

            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        /// <summary>
        /// Fills the form from a search result. Drugs missing from the drug table are refused with
        /// a warning, and the controls are left unchanged.
        /// </summary>
        private void populdateDrugOntoControls(DrugData d2)
        {
            Drug d = Drug.FindByCode2(d2.Code);

            if (d == null)
            {
                MessageBox.Show("Only drug in the current drug database can be used!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Schedule 8 drugs tick the S8 option. Others only clear the label here, but the tick
            // is set from the drug further down anyway.
            if (d.IsSchedule8)
            {
                pSchedule48.Text = "Schedule 8";
                pS8Drug.Checked = true;
            }
            else
                pSchedule48.Text = "";

            // Items with IsFredScript take code, name and generic name from the search result and
            // adopt the table's Id. The sig replaces the direction only when ps has no direction
            // yet.
            if (d2.IsFredScript)
            {
                d2.Id = d.Id;
                pCode.Text = d2.Code;
                pDrug.Text = d2.Name;
                pGeneric.Text = d2.Genname;

                if (d2.Sigs != null && d2.Sigs.Trim().Length > 0 && ps.IsEmptyDirection)
                {
                    pDirection.Text = d2.Sigs;
                }
            }
            else
            {
                // Other items take their names from the drug table. The direction comes from the
                // sig, or else from the drug's stored direction, again only when ps has none.
                // Dispensing details are copied only when they hold real values.
                pCode.Text = d.Code;
                pDrug.Text = d.Name;
                pGeneric.Text = d.Genname;
                if (d2.Sigs != null && d2.Sigs.Length > 0 && ps.IsEmptyDirection)
                {
                    pDirection.Text = d2.Sigs;
                }
                else if (d.Direction != null && d.Direction.Trim().Length > 0 && ps.IsEmptyDirection)
                {
                    pDirection.Text = d.Direction;
                }

                pScript.Text = d2.ScriptNumber;

                if (d2.DateDispensed.Year > Consts.NULL_YEAR)
                    pDateDisp.Value = d2.DateDispensed;

                if (d2.ExpiryDate.Year > Consts.NULL_YEAR)
                    pDateExpiry.Value = d2.ExpiryDate;

                if (d2.Quantity > 0)
                    pQtyDisp.Text = string.Format("{0}", d2.Quantity);
            }

            // Descriptive fields and the do-not-crush, cytotoxic and S8 flags always come from the
            // drug table, which overrides any manual edits to them.
            pColour.Text = d.Colour;
            pShape.Text = d.Shape;
            pMarking.Text = d.Marking;
            pWarning.Text = d.Warning;
            pAltBrands.Text = d.AltBrands;
            pDrugType.Text = d.Type;
            pDoNotCrush.Checked = d.DoNotCrush == 1;
            pCytotoxic.Checked = d.IsCytotoxic;
            pS8Drug.Checked = d.IsSchedule8;

            pPhoto.Image = null;

            if (d.Image != null)
            {
                // Images of 100 bytes or fewer are skipped. Copying into a new Bitmap detaches the
                // picture from the stream, since GDI+ needs the source stream for the life of an
                // image loaded from it, and this lets the stream be closed.
                if (d.Image.Length > 100)
                {
                    try
                    {
                        var ms = new System.IO.MemoryStream();
                        ms.Write(d.Image, 0, d.Image.Length);
                        ms.Position = 0;
                        Image img;
                        using (Image src = Image.FromStream(ms))
                            img = new Bitmap(src);
                        ms.Close();
                        pPhoto.Image = img;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // A direction already used for the same drug on this foil replaces all of the above.
            // The first non-empty match wins.
            foreach (Prescription p in foil.Prescriptions)
            {
                if (p.DrugCode == d.Code && p.Dir != "")
                {
                    pDirection.Text = p.Dir;
                    break;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Enter runs the search and empties the preferred brands left over from the previous
        /// selection.
        /// </summary>
        private void pKey_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                clearPreferredBrand();
                doSearchDrug();
            }
        }

        private void pInsulin_CheckedChanged(object sender, EventArgs e)
        {
            setPackType();
        }

        private void pShortcourse_CheckedChanged(object sender, EventArgs e)
        {
            setPackType();
        }

        private void pWarfarin_CheckedChanged(object sender, EventArgs e)
        {
            setPackType();
        }

        /// <summary>
        /// The second check runs last, so a shortcourse or Sinemet item that is also insulin gets
        /// index 0. Unticking a flag does not change the packing back.
        /// </summary>
        private void setPackType()
        {
            if (pInsulin.Checked)
                pPacking.SelectedIndex = 2;

            if (pShortcourse.Checked || pSinemet.Checked)
                pPacking.SelectedIndex = 0;
        }

        private void pSinemet_CheckedChanged(object sender, EventArgs e)
        {
            setPackType();
        }

        #endregion

        #region Date range

        private void pStartDate_ValueChanged(object sender, EventArgs e)
        {
            setNoStartEndDateCheck();
        }

        /// <summary>
        /// Ticking sets the date to the NULL_YEAR value that validation reads as no start date.
        /// Unticking enables the picker and moves a null date to now.
        /// </summary>
        private void pNoStartDate_CheckedChanged(object sender, EventArgs e)
        {
            if (pNoStartDate.Checked)
                pStartDate.Value = new DateTime(AdminFrequency.NULL_YEAR, AdminFrequency.NULL_MONTH, AdminFrequency.NULL_DAY);
            else
            {
                pStartDate.Enabled = true;

                if (pStartDate.Value.Year == AdminFrequency.NULL_YEAR)
                    pStartDate.Value = DateTime.Now;
            }
        }

        #endregion

    }
}
