/*
 * Lets a user pick a facility, list its patients and load one patient's active prescriptions into
 * three grids. The user then confirms each drug by scanning its APN or clicking its row, accepts
 * or edits a suggested quantity, and records the confirmed list as history and balance rows. Data
 * flows from bPackingSearch_Click into pPatients, then from pPatients_CellClick into pMed, pMed2
 * and pMed3. The matched prescriptions go into pDrugPacked.Tag and through checkPrescription, then
 * bConfirmPackedQty_Click turns them into pPacked items and bRecordPacked_Click saves them. State
 * is shared through each bound prescription's SameAs string ("C" scanned, "Y" confirmed, ""
 * otherwise), the Tag slots of pSelectedPatientName and pDrugPacked, and the visibility of
 * pUnitDoseTimeslot, which doubles as the unit-dose flag. Init must run before a search, because
 * the grids and pPacked depend on the columns it adds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Castle.ActiveRecord;

namespace NorviDor.UserControls
{
    public partial class uScanPackedTouch : UserControl
    {
        private bool mon, tue, wed, thur, fri, sat, sun;
        /// <summary>
        /// Set by each search and read by pMed_CellPainting for the unit-dose checks. The grids are
        /// only bound from a patient in a list produced by a search, so it is set by the time rows
        /// are painted.
        /// </summary>
        private Facility selectedFacility;

        public uScanPackedTouch()
        {
            InitializeComponent();
            // The designer text is "?", so the warning label starts blank here and is then written
            // only by pAPN_KeyUp.
            pWarning.Text = "";
        }

        /// <summary>
        /// Fills the facility drop-down and adds hidden bound columns to all three medication
        /// grids. It also adds the five pPacked columns that the confirm handler fills in order.
        /// </summary>
        public void Init()
        {
            cbFacilities.Items.Clear();
            Facility[] f = Facility.FindAll();
            foreach (Facility a in f)
            {
                cbFacilities.Items.Add(a);
            }

            // Comma-separated Prescription property names; every piece becomes a hidden column
            // whose Name and DataPropertyName are that name.
            string strHeading = "Patient,FontBlue,FontGreen,FontRed,FontColor,Route,SameAs\r\n" +
                ",DateDispensed\r\n" +
                ",DateExpiry\r\n" +
                ",ShortcourseStart\r\n" +
                ",ShortcourseEnd\r\n" +
                ",QtyDispensed\r\n" +
                ",ScriptNum\r\n" +
                ",AltBrands\r\n" +
                ",DrugType\r\n" +
                ",Id\r\n" +
                ",Number\r\n" +
                ",PackType\r\n" +
                ",zPackType\r\n" +
                ",DrugCode\r\n" +
                ",zDrugName\r\n" +
                ",cuiDrugName\r\n" +
                ",Colour\r\n" +
                ",Shape,Marking\r\n" +
                ",Warning,Prescriber,Direction,Dose1,Dose2,Dose3,Dose4,ShortCourseDose,SinemetDose, Foil\r\n" +
                ",FoilNumber,Mon,Tue,Wed,Thur,Fri,Sat,Sun,Shortcourse,Sinemet,Warfarin,Insulin,NoStartDate,NoEndDate,Freq\r\n" +
                ",DoNotCrush,ShortDrugName\r\n" +
                ",Appearance1,Appearance2,SpecificDoseTime,zSun,zMon,zTue,zWed,zThur,zFri,zSat,zKey,LogEntry,doNotCrush";

            // With auto-generation off, binding a List<Prescription> shows only the designer
            // columns and the hidden ones added below, not every public property.
            pMed.AutoGenerateColumns = false;
            pMed2.AutoGenerateColumns = false;
            pMed3.AutoGenerateColumns = false;
            // The line breaks stay attached to the pieces after the split (for example
            // "SameAs\r\n"), so each piece is trimmed before use. A leading space, as in " Foil",
            // is trimmed the same way.
            var s = strHeading.Split(',');
            foreach (string h in s)
            {
                string header = h.Trim();
                if (h.Length > 0)
                {
                    // Three separate column objects are built because a DataGridViewColumn can
                    // belong to only one grid at a time.
                    var dataGridViewTextBoxColumn2 = new DataGridViewColumn();
                    var dataGridViewTextBoxCell2 = new DataGridViewTextBoxCell();
                    dataGridViewTextBoxColumn2.CellTemplate = dataGridViewTextBoxCell2;
                    dataGridViewTextBoxColumn2.HeaderText = header;
                    dataGridViewTextBoxColumn2.Name = header;
                    dataGridViewTextBoxColumn2.DataPropertyName = header;
                    dataGridViewTextBoxColumn2.Visible = false;

                    var dataGridViewTextBoxColumn4 = new DataGridViewColumn();
                    var dataGridViewTextBoxCell4 = new DataGridViewTextBoxCell();
                    dataGridViewTextBoxColumn4.CellTemplate = dataGridViewTextBoxCell4;
                    dataGridViewTextBoxColumn4.HeaderText = header;
                    dataGridViewTextBoxColumn4.Name = header;
                    dataGridViewTextBoxColumn4.DataPropertyName = header;
                    dataGridViewTextBoxColumn4.Visible = false;


                    var dataGridViewTextBoxColumn20 = new DataGridViewColumn();
                    var dataGridViewTextBoxCell20 = new DataGridViewTextBoxCell();
                    dataGridViewTextBoxColumn20.CellTemplate = dataGridViewTextBoxCell20;
                    dataGridViewTextBoxColumn20.HeaderText = header;
                    dataGridViewTextBoxColumn20.Name = header;
                    dataGridViewTextBoxColumn20.DataPropertyName = header;
                    dataGridViewTextBoxColumn20.Visible = false;

                    pMed.Columns.Add(dataGridViewTextBoxColumn2);
                    pMed2.Columns.Add(dataGridViewTextBoxColumn4);
                    pMed3.Columns.Add(dataGridViewTextBoxColumn20);

                }
            }
            //packed
            pPacked.Columns.Add(new ColumnHeader()
            {
                Text = "Patient",
                Name = "PatientName",
                Width = 150
            });
            // The column order of patient, code, drug name, quantity and timeslot must match the
            // order in which bConfirmPackedQty_Click adds the item text and its four sub-items.
            pPacked.Columns.Add(new ColumnHeader()
            {
                Text = "Code",
                Name = "DrugCode",
                Width = 80
            });
            pPacked.Columns.Add(new ColumnHeader()
            {
                Text = "Drug Name",
                Name = "DrugName",
                Width = 450
            });

            pPacked.Columns.Add(new ColumnHeader()
            {
                Text = "Qty Packed",
                Name = "QtyPacked",
                Width = 120
            });

            pPacked.Columns.Add(new ColumnHeader()
            {
                Text = "Timeslot",
                Name = "Timeslot",
                Width = 100
            });
        }

        /// <summary>
        /// Also runs on Enter in the patient name box, with null arguments.
        /// </summary>
        private void bPackingSearch_Click(object sender, EventArgs e)
        {
            // The reset runs before the facility check, so pressing Search with no facility still
            // clears the grids and any unrecorded pPacked entries.
            resetFields();

            if (cbFacilities.SelectedIndex == -1) return;
            Facility fac = cbFacilities.SelectedItem as Facility;
            // The combo item itself is kept, not the copy reloaded below, and later code reads its
            // unit-dose flags.
            selectedFacility = fac;

            //if the facility is on unit dose, show a combo box to pick timeslot packing
            setUnitDoseDisplay(fac);

            //get patients by faclity
            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The facility is fetched again inside the session scope, and only its Id is
                    // used for the patient query.
                    fac = Facility.FindById(fac.Id);
                    PatientData[] p = null;
                    // An empty or blank name box uses the facility-only overload. Otherwise the
                    // trimmed text is passed as a filter.
                    if (pPatName.Text.Trim().Length == 0)
                    {
                        p = Patient.FindFacilityPatientData(fac.Id, fmPPP.userSettings.IsSortPatientByRoom);
                    }
                    else
                    {
                        p = Patient.FindFacilityPatientData(false, fac.Id, pPatName.Text.Trim(), fmPPP.userSettings.IsSortPatientByRoom);
                    }

                    if (fmPPP.userSettings.IsSortPatientByRoom)
                    {
                        // Sorting uses PatientData's own default comparison, and only runs when
                        // the room-sort setting is on.
                        Array.Sort(p);
                    }

                    pPatients.DataSource = p;
                }
                finally
                {
                    // The cursor is restored in finally, so a failed query still leaves the normal
                    // pointer.
                    this.Cursor = Cursors.Default;
                }


            }
        }

        /// <summary>
        /// The timeslot combo's visibility is the unit-dose flag read by OnUnitDose. Hiding it also
        /// sets its index to -1, which alreadyPacked and bConfirmPackedQty_Click treat as no
        /// timeslot chosen. Its items are filled later, per patient, in pPatients_CellClick.
        /// </summary>
        private void setUnitDoseDisplay(Facility fac)
        {
            if (fac.IsMonthlyUnitDose || fac.IsWeeklyUnitDose)
            {
                pUnitDoseLabel.Visible = true;
                pUnitDoseTimeslot.Visible = true;
            }
            else
            {
                pUnitDoseLabel.Visible = false;
                pUnitDoseTimeslot.Visible = false;
                pUnitDoseTimeslot.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Clears the scan inputs, unbinds all three grids and drops unrecorded pPacked entries. It
        /// leaves pWarning, the patient name, the note and the photo as they are.
        /// </summary>
        private void resetFields()
        {
            pAPN.Text = "";
            pDrugPacked.Text = "";
            pQtyPacked.Text = "";
            pMed.DataSource = null;
            pMed2.DataSource = null;
            pMed3.DataSource = null;
            pPacked.Items.Clear();
        }

        /// <summary>
        /// Shared by all three grids. Cells turn light green when the drug is found in history for
        /// the pack start date or among the pPacked entries, yellow when SameAs is "C", and white
        /// otherwise.
        /// </summary>
        private void pMed_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1) return;
            DataGridViewRow dgvr = null;
            // The row comes from the grid on the selected tab, not from sender. The count checks
            // keep a row index from one grid from running past the end of another.
            if (tabControl1.SelectedIndex == 0)
            {
                if (e.RowIndex >= pMed.Rows.Count) return;
                dgvr = pMed.Rows[e.RowIndex];
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                if (e.RowIndex >= pMed2.Rows.Count) return;
                dgvr = pMed2.Rows[e.RowIndex];

            }
            else
            {
                if (e.RowIndex >= pMed3.Rows.Count) return;
                dgvr = pMed3.Rows[e.RowIndex];

            }
            // This is the Patient that pPatients_CellClick stored in the label's Tag.
            Patient p = (Patient)pSelectedPatientName.Tag;
            Prescription m = (Prescription)dgvr.DataBoundItem;

            //for unit dose, specific timeslot (monthly and weekly units)
            short timeslot = -1;
            // The timeslot is -1 when the facility is not on unit dose. On unit dose it is 9 for a
            // column that is not a dose column, or 0 to 7 for Dose1 to Dose8 on tab 0 and wDose1
            // to wDose8 on tab 2. Tab 1 always keeps 9. For example, a "Dose3" cell on tab 0 gives
            // 2.
            if (selectedFacility.IsMonthlyUnitDose || selectedFacility.IsWeeklyUnitDose)
            {
                timeslot = 9;
                if (tabControl1.SelectedIndex == 0)
                {
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose1") timeslot = 0;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose2") timeslot = 1;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose3") timeslot = 2;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose4") timeslot = 3;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose5") timeslot = 4;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose6") timeslot = 5;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose7") timeslot = 6;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose8") timeslot = 7;
                }
                else if (tabControl1.SelectedIndex == 2)
                {
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose1") timeslot = 0;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose2") timeslot = 1;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose3") timeslot = 2;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose4") timeslot = 3;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose5") timeslot = 4;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose6") timeslot = 5;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose7") timeslot = 6;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose8") timeslot = 7;
                }
                // PRN and short-course drugs are not tied to a timeslot, so they fall back to -1
                // like a facility without unit dose.
                if (m.IsPRN || m.Shortcourse) timeslot = -1;
            }

            //from history, the drug has been packed several days ago as of Date Picker
            if (VPB_History.IsInHistory(p.Id, m.DrugCode, pPackStartDate.Value, ref timeslot) || IsInConfirmed(p.Id, m.DrugCode, timeslot))
            {
                //green
                e.CellStyle.BackColor = Color.LightGreen;
                // The timeslot is passed by ref and IsInHistory is evaluated first. So
                // IsInConfirmed sees whatever value IsInHistory left in it.
                return;
            }

            //if the drug name matched or same as missing scan, set to yellow
            if (m.SameAs == "C")
            {
                // "C" is set by a scan match and replaced with "Y" on confirmation. Yellow
                // therefore marks a row that was scanned but not yet confirmed.
                e.CellStyle.BackColor = Color.Yellow;
                return;
            }
            e.CellStyle.BackColor = Color.White;
        }


        /// <summary>
        /// Only timeslots -1 to 3 are checked, so 4 to 7 and 9 always return false. PRN and
        /// short-course entries match on patient and drug alone. Other entries also need
        /// PackedTimeslot to equal the timeslot. Without unit dose both sides are -1, so a matching
        /// drug counts.
        /// </summary>
        private bool IsInConfirmed(int patientId, string drugcode, short timeslot)
        {
            if (timeslot >= -1 && timeslot <= 3)
            {
                foreach (ListViewItem l in pPacked.Items)
                {
                    Prescription p = (Prescription)l.Tag;
                    if (p.IsPRN || p.Shortcourse)
                    {
                        if (p.Patient.Id == patientId && p.DrugCode == drugcode)
                        {
                            return true;
                        }
                    }
                    else if (p.Patient.Id == patientId && p.DrugCode == drugcode && timeslot == p.PackedTimeslot)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// On Enter, every prescription on the current tab whose BatchNum contains the scanned APN
        /// is marked "C" and collected, after the user accepts any separate-packing prompt. The
        /// collected list goes to checkPrescription. If nothing matches, the user gets a warning
        /// and the box is cleared for the next scan.
        /// </summary>
        private void pAPN_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                pWarning.Text = "";
                if (pAPN.Text.Trim().Length == 0)
                {
                    return;
                }

                bool found = false;
                List<Prescription> dgv = null;
                if (tabControl1.SelectedIndex == 0)
                {
                    dgv = (List<Prescription>)pMed.DataSource;
                }
                else if (tabControl1.SelectedIndex == 1)
                {
                    dgv = (List<Prescription>)pMed2.DataSource;
                }
                else
                {
                    dgv = (List<Prescription>)pMed3.DataSource;
                }

                // A grid can have no data source, for example after resetFields, and then the scan
                // is ignored.
                if (dgv == null) return;
                List<Prescription> matchedPrescriptions = new List<Prescription>();
                foreach (Prescription dgvr in dgv)
                {
                    // The APN is wrapped in hyphens so only a whole entry matches. For example,
                    // "-12345-" is found in "-999-12345-" but not in "-123456-".
                    string APN = string.Format("-{0}-", pAPN.Text.Trim());
                    if (dgvr.BatchNum.IndexOf(APN) >= 0)
                    {
                        // Cancelling the prompt skips only this prescription; other matches are
                        // still collected.
                        if (checkIfWarningRequired(dgvr))
                        {
                            matchedPrescriptions.Add(dgvr);

                            // When several prescriptions match, the box shows the name of the last
                            // one, but the quantity covers all of them.
                            pDrugPacked.Text = dgvr.cuiDrugName;

                            dgvr.SameAs = "C";
                            if (tabControl1.SelectedIndex == 0)
                            {
                                pMed.Refresh();
                            }
                            else if (tabControl1.SelectedIndex == 1)
                            {
                                pMed2.Refresh();
                            }
                            else
                            {
                                pMed3.Refresh();
                            }
                            found = true;
                        }
                    }
                }
                if (found == true)
                {
                    pAPN.Text = "";
                    // The Tag holds the whole matched list, which bConfirmPackedQty_Click reads.
                    pDrugPacked.Tag = matchedPrescriptions;
                    checkPrescription(matchedPrescriptions);

                }
                else
                {
                    pWarning.Text = "Unable to find matched drug!";
                    MessageBox.Show("WARNING - Unable to find matche drug.\n(the drug scanned is not matching the drug in the patient profile)", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    pAPN.Text = "";
                    pAPN.Focus();

                }


            }
        }

        /// <summary>
        /// A click on any cell of a normal-packing row selects that one prescription. Unlike a
        /// scan, this does not set SameAs to "C", so the row is not painted yellow.
        /// </summary>
        private void pMed_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            pWarning.Text = "";

            Prescription dgvr = (Prescription)pMed.Rows[e.RowIndex].DataBoundItem;

            if (!checkIfWarningRequired(dgvr))
            {
                return;
            }
            // The not-packed-daily message is only a notice; the selection goes ahead either way.
            if (!dgvr.IsPackedDaily)
            {
                MessageBox.Show("This medication is not packed daily!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            pDrugPacked.Text = dgvr.cuiDrugName;
            //alway set 1 prescription in pDrugPacked to reuse checkPrescription function
            List<Prescription> matchedPrescriptions = new List<Prescription>();
            // The Tag and the local variable refer to the same list, so adding after assigning
            // still reaches bConfirmPackedQty_Click.
            pDrugPacked.Tag = matchedPrescriptions;
            matchedPrescriptions.Add(dgvr);
            checkPrescription(matchedPrescriptions);
        }

        /// <summary>
        /// Same flow as pMed_CellClick for the separately-packed tab, without the daily-packing
        /// notice.
        /// </summary>
        private void pMed2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            pWarning.Text = "";

            Prescription dgvr = (Prescription)pMed2.Rows[e.RowIndex].DataBoundItem;
            if (!checkIfWarningRequired(dgvr))
            {
                return;
            }
            pDrugPacked.Text = dgvr.cuiDrugName;
            //alway set 1 prescription in pDrugPacked to reuse checkPrescription function
            List<Prescription> matchedPrescriptions = new List<Prescription>();
            pDrugPacked.Tag = matchedPrescriptions;
            matchedPrescriptions.Add(dgvr);
            checkPrescription(matchedPrescriptions);
        }
        /// <summary>
        /// Same flow as pMed_CellClick for the third tab, without the daily-packing notice.
        /// </summary>
        private void pMed3_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            pWarning.Text = "";

            Prescription dgvr = (Prescription)pMed3.Rows[e.RowIndex].DataBoundItem;
            if (!checkIfWarningRequired(dgvr))
            {
                return;
            }
            pDrugPacked.Text = dgvr.cuiDrugName;
            //alway set 1 prescription in pDrugPacked to reuse checkPrescription function
            List<Prescription> matchedPrescriptions = new List<Prescription>();
            pDrugPacked.Tag = matchedPrescriptions;
            matchedPrescriptions.Add(dgvr);
            checkPrescription(matchedPrescriptions);
        }

        /// <summary>
        /// Returns true when the drug has none of the listed flags, or when the user presses OK. It
        /// returns false only when the user cancels the prompt for a flagged drug (S8, insulin,
        /// warfarin, PRN pack type, short course or Sinemet).
        /// </summary>
        private bool checkIfWarningRequired(Prescription p)
        {
            bool retVal = true;
            if (p.IsS8Drug ||
                p.Insulin ||
                p.Warfarin ||
                p.PackType == Consts.PRN ||
                p.Shortcourse ||
                p.Sinemet)
            {
                if (MessageBox.Show("This drug to be separately packed-refer to label for instructions.\nClick on OK to proceed or Cancel to cancel it.",
                    "confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    retVal = false;

                }
            }
            return retVal;
        }

        /// <summary>
        /// Works out a suggested quantity over pNumWeek weeks, starting from the pack start date,
        /// and writes it with two decimals into pQtyPacked. Focus then moves there, so pressing
        /// Enter confirms it.
        /// </summary>
        private void checkPrescription(List<Prescription> packed)
        {
            // The designer limits pNumWeek to 1 through 4, so the day loop below runs 7 to 28
            // times.
            int numWeeks = Utils.ToI(pNumWeek.Value);
            
            double d = 0;
            foreach (Prescription v in packed)
            {
                if (v.PackType == Consts.PRN)
                {
                    // For example, a PRN with Dose1 of 2 over 2 weeks gives 2 × 28 × 2 = 112. The
                    // day-by-day schedule is not consulted.
                    d = v.Dose1 * 28 * numWeeks;
                }
                else
                {
                    // Day n is the start date plus n - 1 days. With 1 week starting on a Monday,
                    // the loop checks Monday through Sunday.
                    for (int n = 1; n <= (7 * numWeeks); ++n)
                    {
                        //on this date and according to pack start date
                        if (v.IsOnThisDay(pPackStartDate.Value.AddDays(n - 1)))
                        {
                            // These Timeslot strings were rewritten by pPatients_CellClick to
                            // "slot/dose" or "", so each non-empty one counts as one dose time.
                            if (v.Shortcourse || v.Sinemet)
                            {
                                //if timeslot contains something
                                int numOfTimeslot = 0;
                                if (v.Timeslot1 != "") numOfTimeslot++;
                                if (v.Timeslot2 != "") numOfTimeslot++;
                                if (v.Timeslot3 != "") numOfTimeslot++;
                                if (v.Timeslot4 != "") numOfTimeslot++;
                                if (v.Timeslot5 != "") numOfTimeslot++;
                                if (v.Timeslot6 != "") numOfTimeslot++;
                                if (v.Timeslot7 != "") numOfTimeslot++;
                                if (v.Timeslot8 != "") numOfTimeslot++;
                                if (v.Shortcourse)
                                {
                                    // For example, a short-course dose of 1 in 3 filled timeslots,
                                    // given every day for 1 week, adds 1 × 3 × 7 = 21.
                                    d += v.ShortCourseDose * numOfTimeslot;
                                }
                                else //sinemet
                                {
                                    d += v.SinemetDose * numOfTimeslot;
                                }
                            }
                            else if (OnUnitDose)
                            {
                                // Only the selected timeslot's dose counts. For example, Dose3 of
                                // 2 with index 2 selected, given daily for 2 weeks, gives 28. An
                                // index of -1 adds nothing.
                                if (selectedTimeslot == 0) d += v.Dose1;
                                else if (selectedTimeslot == 1) d += v.Dose2;
                                else if (selectedTimeslot == 2) d += v.Dose3;
                                else if (selectedTimeslot == 3) d += v.Dose4;
                                else if (selectedTimeslot == 4) d += v.Dose5;
                                else if (selectedTimeslot == 5) d += v.Dose6;
                                else if (selectedTimeslot == 6) d += v.Dose7;
                                else if (selectedTimeslot == 7) d += v.Dose8;
                            }
                            else
                            {
                                // Without unit dose, the whole day's doses are added. For example,
                                // Dose1 1 plus Dose3 2, daily for 1 week, gives 21.
                                d += v.Dose1 + v.Dose2 + v.Dose3 + v.Dose4 + v.Dose5 + v.Dose6 + v.Dose7 + v.Dose8;
                            }
                        }
                    }
                }
            }

            pQtyPacked.Text = string.Format("{0:0.00}", d);
            pQtyPacked.Focus();
        }

        /// <summary>
        /// Loads the clicked patient, shows their note and photo, and sorts their active
        /// prescriptions into the three grids. It also rebuilds the unit-dose timeslot list from
        /// the first foil's headings.
        /// </summary>
        private void pPatients_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            resetFields();
            pWarning.Text = "";

            PatientData patientData = (PatientData)pPatients.Rows[e.RowIndex].DataBoundItem;
            pSelectedPatientName.Text = patientData.ToString();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                List<Prescription> m = new List<Prescription>();
                List<Prescription> m2 = new List<Prescription>();
                List<Prescription> m3 = new List<Prescription>();

                using (new SessionScope(FlushAction.Never))
                {
                    Patient p = Patient.FindById(patientData.Id);
                    pNote.Text = p.Notes;
                    pPhoto.Image = null;
                    // The bytes are copied into a new Bitmap, so the image no longer depends on
                    // the stream and the stream can be disposed.
                    if (p.Photo != null)
                    {
                        var stream = new MemoryStream();
                        stream.Write(p.Photo, 0, p.Photo.Length);
                        stream.Position = 0;
                        using (Image img = Image.FromStream(stream))
                        {
                            pPhoto.Image = new Bitmap(img);
                        }
                        stream.Dispose();
                    }

                    // pSelectedPatientName.Tag is the patient store that painting, confirming and
                    // recording all read.
                    pSelectedPatientName.Tag = p;

                    // The timeslot items are cleared first so the headings of the previously
                    // picked patient do not stay in the list.
                    if (OnUnitDose)
                    {
                        //reset timeslot, so that we can add headers
                        pUnitDoseTimeslot.Items.Clear();
                    }

                    // Only the first foil supplies the pMed dose headings and the timeslot names.
                    // Their order, Heading1 to Heading8, makes combo index 0 to 7 line up with
                    // Dose1 to Dose8.
                    if (p.Foils.Count > 0)
                    {
                        Foil f = (Foil)p.Foils[0];
                        pMed.Columns["Dose1"].HeaderText = f.Heading1;
                        pMed.Columns["Dose2"].HeaderText = f.Heading2;
                        pMed.Columns["Dose3"].HeaderText = f.Heading3;
                        pMed.Columns["Dose4"].HeaderText = f.Heading4;
                        pMed.Columns["Dose5"].HeaderText = f.Heading5;
                        pMed.Columns["Dose6"].HeaderText = f.Heading6;
                        pMed.Columns["Dose7"].HeaderText = f.Heading7;
                        pMed.Columns["Dose8"].HeaderText = f.Heading8;

                        if (OnUnitDose)
                        {
                            //since we only have single patient to go, there is no need to clear, or check if they are the same first.
                            pUnitDoseTimeslot.Items.Add(f.Heading1);
                            pUnitDoseTimeslot.Items.Add(f.Heading2);
                            pUnitDoseTimeslot.Items.Add(f.Heading3);
                            pUnitDoseTimeslot.Items.Add(f.Heading4);
                            pUnitDoseTimeslot.Items.Add(f.Heading5);
                            pUnitDoseTimeslot.Items.Add(f.Heading6);
                            pUnitDoseTimeslot.Items.Add(f.Heading7);
                            pUnitDoseTimeslot.Items.Add(f.Heading8);
                            // Selecting index 0 raises SelectedIndexChanged, which resets
                            // pQtyPacked to 0.00.
                            pUnitDoseTimeslot.SelectedIndex = 0;
                        }
                    }
                    foreach (Foil foil in p.Foils)
                    {
                        // Only foils with a true Status contribute, and within them only
                        // prescriptions that have not expired or been ceased.
                        if (foil.Status == true)
                        {
                            foreach (Prescription v in foil.Prescriptions)
                            {
                                if (v.hasExpiredOrCeased == false)
                                {
                                    // The start date is copied from the picker when the patient is
                                    // loaded. A later change to the picker is not copied onto
                                    // these rows.
                                    v.PackStartDate = pPackStartDate.Value;
                                    // PRN, short-course and Sinemet drugs go to the
                                    // separately-packed grid whatever their pack type.
                                    if (v.Shortcourse || v.Sinemet || v.IsPRN)
                                    {
                                        Drug drug = Drug.FindByCode2(v.DrugCode);
                                        if (drug != null)
                                        {
                                            // The drug's APN list becomes BatchNum, which
                                            // pAPN_KeyUp searches. If no drug is found, BatchNum
                                            // keeps whatever the prescription already had.
                                            v.BatchNum = drug.APNList;
                                            if (drug.Image != null)
                                            {
                                                var stream1 = new MemoryStream();
                                                stream1.Write(drug.Image, 0, drug.Image.Length);
                                                stream1.Position = 0;
                                                using (Image src = Image.FromStream(stream1))
                                                {
                                                    v.DrugPhoto = new Bitmap(src);
                                                }
                                                stream1.Dispose();
                                            }
                                        }
                                        // SameAs starts empty so each row begins unscanned and
                                        // unconfirmed for allDrugsConfirmed.
                                        v.SameAs = "";
                                        // The grids' "Foil" columns are bound to Route, so they
                                        // show the foil's label.
                                        v.Route = foil.Label;
                                        if (v.IsPRN)
                                        {
                                            v.Timeslot1 = string.Format("PRN/{0}", v.Dose1z);
                                            v.Timeslot2 = "";
                                            v.Timeslot3 = "";
                                            v.Timeslot4 = "";
                                            v.Timeslot5 = "";
                                            v.Timeslot6 = "";
                                            v.Timeslot7 = "";
                                            v.Timeslot8 = "";
                                        }
                                        else if (v.Shortcourse || v.Sinemet)
                                        {
                                            // Each non-blank timeslot gets "/dose" appended, using
                                            // the short-course dose or the Sinemet dose as the
                                            // flag dictates.
                                            v.Timeslot1 = _timeslotString(v.Timeslot1, v.Shortcourse ? v.ShortCourseDose : v.SinemetDose);
                                            v.Timeslot2 = _timeslotString(v.Timeslot2, v.Shortcourse ? v.ShortCourseDose : v.SinemetDose);
                                            v.Timeslot3 = _timeslotString(v.Timeslot3, v.Shortcourse ? v.ShortCourseDose : v.SinemetDose);
                                            v.Timeslot4 = _timeslotString(v.Timeslot4, v.Shortcourse ? v.ShortCourseDose : v.SinemetDose);
                                            v.Timeslot5 = _timeslotString(v.Timeslot5, v.Shortcourse ? v.ShortCourseDose : v.SinemetDose);
                                            v.Timeslot6 = _timeslotString(v.Timeslot6, v.Shortcourse ? v.ShortCourseDose : v.SinemetDose);
                                            v.Timeslot7 = _timeslotString(v.Timeslot7, v.Shortcourse ? v.ShortCourseDose : v.SinemetDose);
                                            v.Timeslot8 = _timeslotString(v.Timeslot8, v.Shortcourse ? v.ShortCourseDose : v.SinemetDose);
                                        }

                                        m2.Add(v);
                                    }
                                    else if (v.PackType == Consts.PACKED)
                                    {
                                        Drug drug = Drug.FindByCode2(v.DrugCode);
                                        if (drug != null)
                                        {
                                            v.BatchNum = drug.APNList;
                                            if (drug.Image != null)
                                            {
                                                var stream1 = new MemoryStream();
                                                stream1.Write(drug.Image, 0, drug.Image.Length);
                                                stream1.Position = 0;
                                                using (Image src = Image.FromStream(stream1))
                                                {
                                                    v.DrugPhoto = new Bitmap(src);
                                                }
                                                stream1.Dispose();
                                            }
                                        }

                                        v.SameAs = "";
                                        v.Route = foil.Label;
                                        if (v.Warfarin || v.IsS8Drug)
                                        {
                                            m3.Add(v);
                                        }
                                        else m.Add(v);
                                    }
                                }
                            }
                        }
                    }
                }
                // The grids are bound after the session scope ends, using the prescription objects
                // loaded inside it.
                pMed.DataSource = m;
                pMed2.DataSource = m2;
                pMed3.DataSource = m3;

                pAPN.Focus();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns "" for a blank or whitespace-only timeslot, so checkPrescription does not count
        /// it. Otherwise it returns "slot/dose", using Prescription.doseStr for the dose part.
        /// </summary>
        private string _timeslotString(string timeslotStr, double dose)
        {
            if (timeslotStr.Trim().Length == 0)
            {
                return "";
            }

            return string.Format("{0}/{1}", timeslotStr, Prescription.doseStr(dose));
        }

        /// <summary>
        /// Reads the hidden Action column. A value that converts to 1 paints the row light green;
        /// anything else paints it white. bRecordPacked_Click sets Action to "1" for recorded
        /// patients.
        /// </summary>
        private void pPatients_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1) return;
            DataGridViewRow dgvr = pPatients.Rows[e.RowIndex];

            int action = Convert.ToInt32(dgvr.Cells["Action"].Value);
            if (action == 1)
            {
                e.CellStyle.BackColor = Color.LightGreen;
                return;
            }
            e.CellStyle.BackColor = Color.White;
        }

        /// <summary>
        /// Turns the selected prescriptions into pPacked entries with the typed quantity, then
        /// repaints the grids so confirmed drugs show green through IsInConfirmed.
        /// </summary>
        private void bConfirmPackedQty_Click(object sender, EventArgs e)
        {
            if (pDrugPacked.Tag == null)
            {
                pAPN.Focus();
                return;
            }
            // A quantity that converts to 0 is refused, so a recorded entry never carries a zero
            // quantity.
            if (Utils.toD(pQtyPacked.Text) == 0)
            {
                pAPN.Focus();
                return;
            }
            // Text longer than 8 characters is cleared and refused.
            if (pQtyPacked.Text.Length > 8)
            {
                pQtyPacked.Text = "";
                pAPN.Focus();
                return;
            }
            List<Prescription> ms = (List<Prescription>)pDrugPacked.Tag;
            Patient p = (Patient)pSelectedPatientName.Tag;
            if (p == null)
            {
                pPatients.Focus();
                return;
            }
            foreach (Prescription d in ms)
            {
                //add qty and timeslot packed, then put into listview.
                if (alreadyPacked(d) == false)
                {
                    // The entry is a clone, so its quantity, timeslot and patient are set on the
                    // copy. The grid row keeps only its SameAs mark.
                    Prescription m = d.Clone();
                    m.QtyDispensed = Utils.toD(pQtyPacked.Text);
                    // The index is -1 when the combo is hidden. IsInConfirmed and alreadyPacked
                    // compare against this value.
                    m.PackedTimeslot = pUnitDoseTimeslot.SelectedIndex;
                    if (d.IsPRN || d.Shortcourse)
                    {
                        // PRN and short-course entries store "N/A" in place of a timeslot name,
                        // which matches how pMed_CellPainting ignores the timeslot for them.
                        m.zPackedTimeslot = "N/A";
                    }
                    else
                    {
                        m.zPackedTimeslot = pUnitDoseTimeslot.Text;
                    }
                    m.Patient = p;

                    ListViewItem lvi = new ListViewItem();

                    lvi.Tag = m;
                    lvi.Text = p.Fullname;
                    lvi.SubItems.Add(m.DrugCode);
                    lvi.SubItems.Add(m.cuiDrugName);
                    lvi.SubItems.Add(string.Format("{0:0.00}", m.QtyDispensed));
                    // The fifth column shows the timeslot name only for unit-dose facilities.
                    // Otherwise it is always "N/A".
                    if (pUnitDoseTimeslot.Visible)
                    {
                        if (d.IsPRN || d.Shortcourse)
                        {
                            lvi.SubItems.Add("N/A");
                        }
                        else
                        {
                            lvi.SubItems.Add(pUnitDoseTimeslot.Text);
                        }
                        if (d.SameAs == "C")
                        {
                            d.SameAs = "";
                        }
                    }
                    else
                    {
                        lvi.SubItems.Add("N/A");
                    }
                    pPacked.Items.Add(lvi);
                    // "Y" is set on the grid row d, whose SameAs value allDrugsConfirmed reads.
                    d.SameAs = "Y";
                }
            }
            pMed.Refresh();
            pMed2.Refresh();
            pMed3.Refresh();
            pAPN.Focus();
        }

        /// <summary>
        /// Decides whether pPacked already holds this drug, matching on code, name and Dose1 to
        /// Dose4; Dose5 to Dose8 are not compared. For example, with timeslot 0 already packed,
        /// picking timeslot 2 allows a new entry, but picking 0 again does not. With no timeslot
        /// selected, any match counts.
        /// </summary>
        private bool alreadyPacked(Prescription p)
        {
            bool found = false;
            foreach (ListViewItem l in pPacked.Items)
            {
                Prescription pacphp = (Prescription)l.Tag;
                if (pacphp.DrugCode == p.DrugCode && pacphp.DrugName == p.DrugName &&
                    pacphp.Dose1 == p.Dose1 &&
                    pacphp.Dose2 == p.Dose2 &&
                    pacphp.Dose3 == p.Dose3 &&
                    pacphp.Dose4 == p.Dose4)
                {
                    // When a unit-dose timeslot is selected, the same drug packed in a different
                    // timeslot is not a duplicate, and the search moves on to later entries for
                    // the same drug.
                    if (pacphp.PackedTimeslot != pUnitDoseTimeslot.SelectedIndex && pUnitDoseTimeslot.SelectedIndex != -1)
                    {
                        continue;
                    }
                    else
                    {
                        found = true;
                        break;
                    }


                }
            }
            return found;
        }

        /// <summary>
        /// Removes the selected pPacked entry. It clears SameAs on every row in the current tab's
        /// grid with the same drug code and name, so those rows leave the confirmed state. Rows on
        /// other tabs keep their marks.
        /// </summary>
        private void pPacked_DoubleClick(object sender, EventArgs e)
        {
            if (pPacked.SelectedItems.Count == 0) return;
            Prescription ph = (Prescription)pPacked.SelectedItems[0].Tag;

            List<Prescription> dgv = null;
            if (tabControl1.SelectedIndex == 0)
            {
                dgv = (List<Prescription>)pMed.DataSource;
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                dgv = (List<Prescription>)pMed2.DataSource;
            }
            else
            {
                dgv = (List<Prescription>)pMed3.DataSource;
            }

            foreach (Prescription pv in dgv)
            {
                if (pv.DrugCode == ph.DrugCode && pv.DrugName == ph.DrugName)
                {
                    pv.SameAs = "";
                }
            }
            pPacked.Items.Remove(pPacked.SelectedItems[0]);

            pMed.Refresh();
            pMed2.Refresh();
            pMed3.Refresh();
        }

        /// <summary>
        /// Saves every pPacked entry as a history row and adjusts that drug's balance. It then
        /// marks the patient as done in the patient list and clears the pending list.
        /// </summary>
        private void bRecordPacked_Click(object sender, EventArgs e)
        {
            if (pPacked.Items.Count == 0) return;
            // If any row in the three grids lacks "Y", the user is asked whether to record anyway.
            // Otherwise a plain confirmation is asked.
            if (!allDrugsConfirmed())
            {
                if (MessageBox.Show("Not all medications have been confirmed. Do you still want to record packed?",
                  "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            else if (MessageBox.Show("Are you sure you want to record the packing data into TorlarixCount?",
                         "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            PatientData[] ps = (PatientData[])pPatients.DataSource;
            foreach (ListViewItem l in pPacked.Items)
            {
                Prescription p = (Prescription)l.Tag;
                VPB_History h = new VPB_History();
                h.DrugCode = p.DrugCode;
                h.DrugName = p.DrugName;
                h.FirstName = p.Patient.Firstname;
                h.FredPatientNumber = p.Patient.FredPatientId;
                h.GenericName = p.AltName;
                h.LastName = p.Patient.Lastname;
                h.PatientNumber = p.Patient.Id;
                h.RecordedDate = DateTime.Now;
                h.ScriptNumber = "";
                h.TransactionDate = pPackStartDate.Value;
                h.TransType = Consts.VPB_PACKING;
                // The packed quantity is stored as a negative value. For example, 21 packed is
                // saved as -21.
                h.Qty = p.QtyDispensed * -1;
                // PackedTimeslot is cast to short, so -1 is saved when no unit-dose timeslot was
                // chosen.
                h.Timeslot = (short)p.PackedTimeslot;
                h.zTimeslot = p.zPackedTimeslot;
                h.SmartSave();

                //balance
                int patientId = p.Patient.Id;
                // When a master patient id is set, the balance is kept under that id instead of
                // the patient's own.
                if (p.Patient.MasterPatientID > 0)
                {
                    patientId = p.Patient.MasterPatientID;
                }

                VPB_Balance[] bals = null;
                // Entries carrying the unknown drug code are looked up by code and name; all
                // others are looked up by code alone.
                if (h.DrugCode == Consts.UNKNOWN_DRUG_CODE) {
                    bals = VPB_Balance.FindByPatientNumberDrugCode(patientId, h.DrugCode, h.DrugName);
                } else {
                    bals = VPB_Balance.FindByPatientNumberDrugCode(patientId, h.DrugCode);
                }
                
                // A new balance starts at the negative quantity with WeeklyQty set to its size.
                // For example, -21 against 21 always meets the condition, so NewScriptNeeded
                // becomes 1.
                if (bals.Length == 0)
                {
                    VPB_Balance ba = new VPB_Balance();
                    ba.PatientNumber = patientId;

                    ba.DrugCode = h.DrugCode;
                    ba.DrugName = h.DrugName;
                    ba.GenericName = h.GenericName;
                    ba.Balance = h.Qty;
                    ba.NewScriptNeeded = 0;
                    ba.WeeklyQty = Math.Abs(h.Qty);
                    if (ba.Balance <= ba.WeeklyQty)
                    {
                        ba.NewScriptNeeded = 1;
                    }
                    ba.SmartSave();
                }
                else
                {
                    // Only the first matching balance is changed. For example, 50 - 21 = 29, which
                    // is above 21, so the flag is not set here; but 40 - 21 = 19 is at or below
                    // 21, so it is set to 1.
                    VPB_Balance ba = bals[0];
                    ba.Balance += h.Qty;
                    ba.WeeklyQty = Math.Abs(h.Qty);
                    if (ba.Balance <= ba.WeeklyQty)
                    {
                        ba.NewScriptNeeded = 1;
                    }
                    ba.SmartSave();
                }

                // The patient list's data items are changed directly, and the following Refresh
                // repaints them green through pPatients_CellPainting.
                foreach (PatientData pt in ps)
                {
                    if (pt.Id == p.Patient.Id)
                    {
                        pt.Action = "1";
                    }
                }

                pPatients.Refresh();

            }
            pPacked.Items.Clear();
            pMed.Refresh();
            MessageBox.Show("Packing data is saved succesfully!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            pAPN.Text = "";
            pDrugPacked.Text = "";
            pQtyPacked.Text = "";

        }

        /// <summary>
        /// Returns true only when every row in all three grids has SameAs "Y"; a row with "C" or ""
        /// counts as unconfirmed. Empty grids pass. For example, if pMed is all "Y" and one pMed2
        /// row has "C", the result is false.
        /// </summary>
        private bool allDrugsConfirmed()
        {
            bool retVal = true;
            foreach (DataGridViewRow dgvr in pMed.Rows)
            {
                Prescription p = (Prescription)dgvr.DataBoundItem;
                if (p.SameAs != "Y")
                {
                    retVal = false;
                    break;
                }
            }
            foreach (DataGridViewRow dgvr in pMed2.Rows)
            {
                Prescription p = (Prescription)dgvr.DataBoundItem;
                if (p.SameAs != "Y")
                {
                    retVal = false;
                    break;
                }
            }

            foreach (DataGridViewRow dgvr in pMed3.Rows)
            {
                Prescription p = (Prescription)dgvr.DataBoundItem;
                if (p.SameAs != "Y")
                {
                    retVal = false;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Enter in the quantity box works the same as pressing Packed. The handler ignores the
        /// null arguments it is given.
        /// </summary>
        private void pQtyPacked_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bConfirmPackedQty_Click(null, null);
            }
        }

        /// <summary>
        /// Enter in the name box runs the same search as the Search button.
        /// </summary>
        private void pPatName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bPackingSearch_Click(null, null);
            }
        }

        private void pPacked_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sizes the designer columns of all three grids from pMed's width, since the grids share
        /// one tab area. Each set of fractions adds up to 1.00. For example, a width of 1116 gives
        /// Foil 89.28 and DrugName 200.88, which Convert.ToInt32 rounds to 89 and 201.
        /// </summary>
        private void pMed_Resize(object sender, EventArgs e)
        {
            int total = pMed.Width;
            Foil.Width = Convert.ToInt32(total * 0.08);
            DrugName.Width = Convert.ToInt32(total * 0.18);
            Photo.Width = Convert.ToInt32(total * 0.06);
            PackType.Width = Convert.ToInt32(total * 0.08);
            Direction.Width = Convert.ToInt32(total * 0.16);
            Dose1.Width = Convert.ToInt32(total * 0.04);
            Dose2.Width = Convert.ToInt32(total * 0.04);
            Dose3.Width = Convert.ToInt32(total * 0.04);
            Dose4.Width = Convert.ToInt32(total * 0.04);
            Dose5.Width = Convert.ToInt32(total * 0.04);
            Dose6.Width = Convert.ToInt32(total * 0.04);
            Dose7.Width = Convert.ToInt32(total * 0.04);
            Dose8.Width = Convert.ToInt32(total * 0.04);
            PackingDays.Width = Convert.ToInt32(total * 0.12);

            sFoil.Width = Convert.ToInt32(total * 0.06);
            sDrugName.Width = Convert.ToInt32(total * 0.18);
            sPhoto.Width = Convert.ToInt32(total * 0.06);
            sPackType.Width = Convert.ToInt32(total * 0.06);
            sAppearance.Width = Convert.ToInt32(total * 0.12);
            sDirection.Width = Convert.ToInt32(total * 0.12);
            sDose1.Width = Convert.ToInt32(total * 0.05);
            sDose2.Width = Convert.ToInt32(total * 0.05);
            sDose3.Width = Convert.ToInt32(total * 0.05);
            sDose4.Width = Convert.ToInt32(total * 0.05);
            sDose5.Width = Convert.ToInt32(total * 0.05);
            sDose6.Width = Convert.ToInt32(total * 0.05);
            sDose7.Width = Convert.ToInt32(total * 0.05);
            sDose8.Width = Convert.ToInt32(total * 0.05);

            wFoil.Width = Convert.ToInt32(total * 0.08);
            wDrugName.Width = Convert.ToInt32(total * 0.18);
            wPhoto.Width = Convert.ToInt32(total * 0.06);
            wPackType.Width = Convert.ToInt32(total * 0.08);
            wAppearance.Width = Convert.ToInt32(total * 0.14);
            wDirection.Width = Convert.ToInt32(total * 0.14);
            wDose1.Width = Convert.ToInt32(total * 0.04);
            wDose2.Width = Convert.ToInt32(total * 0.04);
            wDose3.Width = Convert.ToInt32(total * 0.04);
            wDose4.Width = Convert.ToInt32(total * 0.04);
            wDose5.Width = Convert.ToInt32(total * 0.04);
            wDose6.Width = Convert.ToInt32(total * 0.04);
            wDose7.Width = Convert.ToInt32(total * 0.04);
            wDose8.Width = Convert.ToInt32(total * 0.04);

        }

        /// <summary>
        /// These buttons only set the week count. The suggested quantity is not worked out again
        /// until a drug is selected again.
        /// </summary>
        private void bnOne_Click(object sender, EventArgs e)
        {
            pNumWeek.Value = 1;
        }

        private void bnTwo_Click(object sender, EventArgs e)
        {
            pNumWeek.Value = 2;
        }

        private void bnThree_Click(object sender, EventArgs e)
        {
            pNumWeek.Value = 3;
        }

        private void bnFour_Click(object sender, EventArgs e)
        {
            pNumWeek.Value = 4;
        }

        /// <summary>
        /// Follows the visibility that setUnitDoseDisplay last set from the searched facility.
        /// </summary>
        private bool OnUnitDose
        {
            //if the facility is on unit dose, show a combo box to pick timeslot packing
            get
            {
                return pUnitDoseTimeslot.Visible;
            }
        }
        /// <summary>
        /// Indexes 0 to 7 match Dose1 to Dose8, in the order pPatients_CellClick fills the
        /// headings; -1 means none is chosen.
        /// </summary>
        private int selectedTimeslot
        {
            get
            {
                return pUnitDoseTimeslot.SelectedIndex;
            }
        }

        /// <summary>
        /// A change of timeslot makes the shown quantity stale, so it is reset to 0.00. Selecting
        /// the drug again works out the quantity for the new slot.
        /// </summary>
        private void pUnitDoseTimeslot_SelectedIndexChanged(object sender, EventArgs e)
        {
            //reset quanity
            pQtyPacked.Text = string.Format("{0:0.00}", 0);
        }


    }
}
