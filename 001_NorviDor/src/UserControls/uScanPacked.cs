/*
 * Drives a packing-check screen. A facility search fills the patient grid. Clicking a patient
 * loads that patient's current prescriptions into three grids: normal packed, separately packed,
 * and warfarin/S8. Each drug is then picked by barcode scan or by click. checkPrescription
 * proposes a quantity over the weeks ahead, and confirming adds a cloned prescription to the
 * pending pPacked list, where a double click removes it. Recording writes each pending entry as a
 * negative VPB_History transaction, updates the patient's VPB_Balance and marks the patient row.
 * Init must run before use, and a search must come before choosing a patient.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NorviDor.Forms;

#endregion

namespace NorviDor.UserControls
{
    public partial class uScanPacked : UserControl
    {
        private bool mon;
        private bool tue;
        private bool wed;
        private bool thur;
        private bool fri;
        private bool sat;
        private bool sun;
        /// <summary>
        /// Facility chosen by the last search. Cell painting reads it for the unit-dose check, and
        /// the non-scanned report reads it for the facility name.
        /// </summary>
        private Facility selectedFacility;
        /// <summary>
        /// Patient loaded by the last patient-row click. Cell painting uses its Id for the history
        /// and pending lookups.
        /// </summary>
        private Patient patient;

        public uScanPacked()
        {
            InitializeComponent();
            // Clears the designer's placeholder text so no warning shows until a scan fails.
            pWarning.Text = "";
        }

        /// <summary>
        /// Fills the facility list and adds the hidden bound columns and the pPacked headers.
        /// Columns and headers are added without clearing first, so each call appends another set.
        /// </summary>
        public void Init()
        {
            cbFacilities.Items.Clear();

            var fc = Facility.FindAll();
            foreach (Facility f in fc)
            {
                cbFacilities.Items.Add(f);
            }

            // Prescription property names for the extra hidden columns. Some entries carry line
            // breaks, which the Trim below removes before the name is used.
            string[] l = "Patient,FontBlue,FontGreen,FontRed,FontColor,Route,SameAs\r\n,DateDispensed\r\n,DateExpiry\r\n,ShortcourseStart\r\n,ShortcourseEnd\r\n,QtyDispensed\r\n,ScriptNum\r\n,AltBrands\r\n,DrugType\r\n,Id\r\n,Number\r\n,PackType\r\n,zPackType\r\n,DrugCode\r\n,zDrugName\r\n,cuiDrugName\r\n,Colour\r\n,Shape,Marking\r\n,Warning,Prescriber,Direction,Dose1,Dose2,Dose3,Dose4,ShortCourseDose,SinemetDose, Foil\r\n,FoilNumber,Mon,Tue,Wed,Thur,Fri,Sat,Sun,Shortcourse,Sinemet,Warfarin,Insulin,NoStartDate,NoEndDate,Freq\r\n,DoNotCrush,ShortDrugName\r\n,Appearance1,Appearance2,SpecificDoseTime,zSun,zMon,zTue,zWed,zThur,zFri,zSat,zKey,LogEntry,doNotCrush".Split(
                    ',');
            // With auto generation off, binding creates no columns of its own. Only the designer
            // columns and the hidden ones added below show bound values.
            pMed.AutoGenerateColumns = false;
            pMed2.AutoGenerateColumns = false;
            pMed3.AutoGenerateColumns = false;


            foreach (string c in l)
            {
                string colName = c.Trim();
                if (c.Length == 0)
                    continue;
                // Three separate column objects are built because a DataGridViewColumn can belong
                // to only one grid.
                var column = new DataGridViewColumn();
                var dgvCell = new DataGridViewTextBoxCell();
                column.CellTemplate = dgvCell;
                column.HeaderText = colName;
                column.Name = colName;
                column.DataPropertyName = colName;
                column.Visible = false;
                var column2 = new DataGridViewColumn();
                var dgvCell2 = new DataGridViewTextBoxCell();
                column2.CellTemplate = dgvCell2;
                column2.HeaderText = colName;
                column2.Name = colName;
                column2.DataPropertyName = colName;
                column2.Visible = false;

                var column3 = new DataGridViewColumn();
                var dgvCell3 = new DataGridViewTextBoxCell();
                column3.CellTemplate = dgvCell3;
                column3.HeaderText = colName;
                column3.Name = colName;
                column3.DataPropertyName = colName;
                column3.Visible = false;

                pMed.Columns.Add(column);
                pMed2.Columns.Add(column2);
                pMed3.Columns.Add(column3);
            }

            // Header order matches the order in which bConfirmPackedQty_Click adds subitems:
            // patient, code, drug name, quantity, timeslot.
            pPacked.Columns.Add(new ColumnHeader {Text = @"Patient", Name = "PatientName", Width = 150});
            pPacked.Columns.Add(new ColumnHeader {Text = @"Code", Name = "DrugCode",Width = 80});
            pPacked.Columns.Add(new ColumnHeader() { Text = @"Drug Name", Name = "DrugName", Width = 300 });
            pPacked.Columns.Add(new ColumnHeader { Text = @"Qty Packed", Name = "QtyPacked",Width = 80});
            pPacked.Columns.Add(new ColumnHeader { Text = @"Timeslot", Name = "Timeslot", Width = 80 });
        }


        /// <summary>
        /// Loads the patient grid for the chosen facility, optionally filtered by the typed patient
        /// name. Pending entries and the drug grids are cleared first.
        /// </summary>
        private void bPackingSearch_Click(object sender, EventArgs e)
        {
            resetFields();

            // With no facility chosen, the screen stays cleared and the patient grid is unchanged.
            if (cbFacilities.SelectedIndex == -1)
                return;

            Facility f = cbFacilities.SelectedItem as Facility;

            selectedFacility = f;
            // Unit-dose mode is fixed here for each search, before any patient is clicked.
            // pPatients_CellClick only fills the timeslot combo when the combo is already visible.
            setUnitDoseDisplay(f);

            // Keeps the lookups in one session; with FlushAction.Never nothing is flushed
            // automatically when the scope closes.
            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // Reloads the facility by Id inside the scope instead of using the combo's
                    // instance.
                    f = Facility.FindById(f.Id);

                    PatientData[] ps = null;

                    // An empty or blank name box lists every patient of the facility. Otherwise
                    // the trimmed text is passed as a filter.
                    if (pPatName.Text.Trim().Length == 0)
                        ps = Patient.FindFacilityPatientData(f.Id, fmPPP.userSettings.IsSortPatientByRoom);
                    else
                        ps = Patient.FindFacilityPatientData(false, f.Id, pPatName.Text.Trim(), fmPPP.userSettings.IsSortPatientByRoom);

                    // When the user setting sorts by room, the returned array is also sorted in
                    // place before binding.
                    if (fmPPP.userSettings.IsSortPatientByRoom)
                        Array.Sort(ps);

                    pPatients.DataSource = ps;
                }
                finally
                {
                    // Restored in finally so an exception during loading does not leave the wait
                    // cursor showing.
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Clears the scan inputs, unbinds all three drug grids and drops pending entries.
        /// pDrugPacked.Tag and the selected patient are left as they were.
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
        /// Shared CellPainting handler for all three drug grids. A cell is green when the drug is
        /// already in history or pending in pPacked, yellow when just scanned (SameAs "C"), and
        /// white otherwise.
        /// </summary>
        private void pMed_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            DataGridViewRow row = null;

            // The row comes from the grid of the visible tab, not from sender. The row-count
            // checks guard against a row index that the visible grid does not have.
            if (tabControl1.SelectedIndex == 0)
            {
                if (e.RowIndex >= pMed.Rows.Count)
                    return;
                row = pMed.Rows[e.RowIndex];
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                if (e.RowIndex >= pMed2.Rows.Count)
                    return;
                row = pMed2.Rows[e.RowIndex];
            }
            else
            {
                if (e.RowIndex >= pMed3.Rows.Count)
                    return;
                row = pMed3.Rows[e.RowIndex];
            }

            Prescription p = (Prescription) row.DataBoundItem;

            // -1 means no timeslot. 9 marks a unit-dose cell outside the dose columns, and 0–7 are
            // the eight dose columns in order.
            short timeslot = -1; // no timeslot given

            if (selectedFacility.IsMonthlyUnitDose || selectedFacility.IsWeeklyUnitDose)
            {
                timeslot = 9;
                // Only the first and third tabs map columns to slots. On the second tab, every
                // cell in unit-dose mode keeps 9.
                if (tabControl1.SelectedIndex == 0)
                {
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose1")
                        timeslot = 0;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose2")
                        timeslot = 1;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose3")
                        timeslot = 2;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose4")
                        timeslot = 3;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose5")
                        timeslot = 4;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose6")
                        timeslot = 5;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose7")
                        timeslot = 6;
                    if (pMed.Columns[e.ColumnIndex].Name == "Dose8")
                        timeslot = 7;
                }
                else if (tabControl1.SelectedIndex == 2)
                {
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose1")
                        timeslot = 0;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose2")
                        timeslot = 1;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose3")
                        timeslot = 2;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose4")
                        timeslot = 3;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose5")
                        timeslot = 4;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose6")
                        timeslot = 5;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose7")
                        timeslot = 6;
                    if (pMed3.Columns[e.ColumnIndex].Name == "wDose8")
                        timeslot = 7;
                }
            }

            // PRN and short-course drugs are matched without a timeslot.
            if (p.IsPRN || p.Shortcourse)
                timeslot = -1;

            // timeslot is passed by ref, so the history lookup may change it before IsInConfirmed
            // reads it. Because of the short-circuit, IsInConfirmed runs only when the history
            // lookup returns false.
            if (VPB_History.IsInHistory(patient.Id, p.DrugCode, pPackStartDate.Value, ref timeslot) ||
                IsInConfirmed(patient.Id, p.DrugCode, timeslot))
            {
                e.CellStyle.BackColor = Color.LightGreen;
            }
            else if (p.SameAs == "C")
            {
                e.CellStyle.BackColor = Color.Yellow;
            }
            else
            {
                e.CellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Reports whether pPacked already holds an entry for this patient and drug code. PRN and
        /// short-course entries match on patient and code alone; others must also have the same
        /// PackedTimeslot. Only timeslots -1 to 3 are searched, so a cell with timeslot 5 or 9 is
        /// never coloured from pending entries.
        /// </summary>
        private bool IsInConfirmed(int patientId, string drugcode, short timeslot)
        {
            bool found = false;

            if (timeslot >= -1 && timeslot <= 3)
            {
                foreach (ListViewItem item in pPacked.Items)
                {
                    Prescription p = (Prescription) item.Tag;
                    if (p.IsPRN || p.Shortcourse)
                    {
                        if (p.Patient.Id != patientId)
                            continue;
                        if (p.DrugCode != drugcode)
                            continue;

                        found = true;
                        break;
                    }
                    if (p.Patient.Id == patientId && p.DrugCode == drugcode && timeslot == p.PackedTimeslot)
                    {
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Enter in the APN box looks the scanned code up in the visible tab's prescriptions and
        /// selects every match as the drug being packed.
        /// </summary>
        private void pAPN_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            pWarning.Text = "";

            if (pAPN.Text.Trim().Length == 0)
                return;

            bool found = false;

            List<Prescription> list = null;
            if (tabControl1.SelectedIndex == 0)
                list = (List<Prescription>) pMed.DataSource;
            else if (tabControl1.SelectedIndex == 1)
                list = (List<Prescription>) pMed2.DataSource;
            else
                list = (List<Prescription>) pMed3.DataSource;

            // The list is null when no patient has been loaded since the last reset.
            if (list == null)
                return;

            var l2 = new List<Prescription>();

            // The dashes make the substring search match whole codes only. Scanning 12345 finds
            // "-12345-" inside a BatchNum, but not inside "-112345-".
            string scan = string.Format("-{0}-", pAPN.Text.Trim());

            foreach (Prescription d in list)
            {
                // Each match may raise its own separate-packing prompt. Cancelling that prompt
                // skips only that prescription.
                if (d.BatchNum.IndexOf(scan) >= 0 && checkIfWarningRequired(d))
                {
                    l2.Add(d);
                    pDrugPacked.Text = d.cuiDrugName;
                    // Marks the row as scanned, so painting turns it yellow until it is confirmed
                    // or found in history.
                    d.SameAs = "C";
                    if (tabControl1.SelectedIndex == 0)
                        pMed.Refresh();
                    else if (tabControl1.SelectedIndex == 1)
                        pMed2.Refresh();
                    else
                        pMed3.Refresh();
                    found = true;
                }
            }

            if (found)
            {
                pAPN.Text = "";
                // The matched list stays in the Tag until bConfirmPackedQty_Click reads it.
                pDrugPacked.Tag = l2;
                checkPrescription(l2);
            }
            else
            {
                // Reached when nothing matched, including when every match was cancelled at the
                // prompt. The box is then cleared for a rescan.
                pWarning.Text = "Unable to find matched drug!";

                MessageBox.Show("WARNING - Unable to find matche drug.\n(the drug scanned is not matching the drug in the patient profile)",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            
                pAPN.Text = "";
                pAPN.Focus();
            }
        }

        /// <summary>
        /// Picks a normal-packed row by click as the drug to pack. It has the same effect as a scan
        /// but sets no SameAs marker.
        /// </summary>
        private void pMed_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            pWarning.Text = "";

            var p = (Prescription) pMed.Rows[e.RowIndex].DataBoundItem;

            if (!checkIfWarningRequired(p))
                return;

            // Only this grid warns about prescriptions not packed daily, and the click still
            // proceeds.
            if (!p.IsPackedDaily)
                MessageBox.Show("This medication is not packed daily!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            pDrugPacked.Text = p.cuiDrugName;

            // The Tag holds the same list object, so it sees the item added just after.
            var l = new List<Prescription>();
            pDrugPacked.Tag = l;
            l.Add(p);

            checkPrescription(l);
        }

        /// <summary>
        /// Click selection for the separately packed grid. Same flow as pMed_CellClick, without the
        /// daily-packing warning.
        /// </summary>
        private void pMed2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            pWarning.Text = "";

            var p = (Prescription) pMed2.Rows[e.RowIndex].DataBoundItem;

            if (!checkIfWarningRequired(p))
                return;

            pDrugPacked.Text = p.cuiDrugName;

            var l = new List<Prescription>();
            pDrugPacked.Tag = l;
            l.Add(p);

            checkPrescription(l);
        }

        /// <summary>
        /// Click selection for the warfarin/S8 grid, with the same flow as pMed2_CellClick.
        /// </summary>
        private void pMed3_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            pWarning.Text = "";

            var p = (Prescription) pMed3.Rows[e.RowIndex].DataBoundItem;

            if (!checkIfWarningRequired(p))
                return;

            pDrugPacked.Text = p.cuiDrugName;

            var l = new List<Prescription>();
            pDrugPacked.Tag = l;
            l.Add(p);

            checkPrescription(l);
        }

        /// <summary>
        /// Returns false only when the drug is packed separately and the user presses Cancel.
        /// Separate drugs are S8, insulin, warfarin, PRN pack type, short course or Sinemet; all
        /// other drugs pass without a prompt.
        /// </summary>
        private bool checkIfWarningRequired(Prescription p)
        {
            var ret = true;
            if (p.IsS8Drug || p.Insulin || p.Warfarin || p.PackType == Consts.PRN || p.Shortcourse || p.Sinemet)
            {
                if (MessageBox.Show("This drug to be separately packed-refer to label for instructions.\nClick on OK to proceed or Cancel to cancel it.",
                    "confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Proposes the quantity to pack over 7 × pNumWeek days from the pack start date; pNumWeek
        /// is limited to 1–4. It writes the result to pQtyPacked with two decimals and moves focus
        /// there for confirmation.
        /// </summary>
        private void checkPrescription(List<Prescription> packed)
        {
            int numWeekAhead = Utils.ToI(pNumWeek.Value);
            double qty = 0;

            foreach (Prescription p in packed)
            {
                // A PRN prescription is sized as Dose1 per day for 28 days per week ahead, with no
                // per-day check. For example, Dose1 of 2 over two weeks gives 2 × 7 × 4 × 2 = 112.
                // The value is assigned, not added.
                if (p.PackType == Consts.PRN)
                {
                    qty = (p.Dose1 * 7 * 4 * numWeekAhead);
                    continue;
                }

                // Day 1 is the start date itself, hence AddDays(date - 1). A day counts only if
                // the prescription is given on it.
                for (int date = 1; date <= 7 * numWeekAhead; date++)
                {
                    if (p.IsOnThisDay(pPackStartDate.Value.AddDays(date - 1)))
                    {
                        if (p.Shortcourse || p.Sinemet)
                        {
                            // Non-empty timeslot strings count as doses per day. Two filled slots
                            // with a short-course dose of 1.5 add 3 for each day taken.
                            int noOfTimeslot = 0;
                            if (p.Timeslot1 != "") noOfTimeslot++;
                            if (p.Timeslot2 != "") noOfTimeslot++;
                            if (p.Timeslot3 != "") noOfTimeslot++;
                            if (p.Timeslot4 != "") noOfTimeslot++;
                            if (p.Timeslot5 != "") noOfTimeslot++;
                            if (p.Timeslot6 != "") noOfTimeslot++;
                            if (p.Timeslot7 != "") noOfTimeslot++;
                            if (p.Timeslot8 != "") noOfTimeslot++;

                            if (p.Shortcourse)
                                qty += p.ShortCourseDose*noOfTimeslot;
                            else if (p.Sinemet)
                                qty += p.SinemetDose*noOfTimeslot;
                        }
                        else
                        {
                            // In unit-dose mode only the dose of the selected timeslot is added.
                            // With no slot selected (-1), nothing is added.
                            if (OnUnitDose)
                            {
                                if (selectedTimeslot == 0)
                                    qty += p.Dose1;
                                else if (selectedTimeslot == 1)
                                    qty += p.Dose2;
                                else if (selectedTimeslot == 2)
                                    qty += p.Dose3;
                                else if (selectedTimeslot == 3)
                                    qty += p.Dose4;
                                else if (selectedTimeslot == 4)
                                    qty += p.Dose5;
                                else if (selectedTimeslot == 5)
                                    qty += p.Dose6;
                                else if (selectedTimeslot == 6)
                                    qty += p.Dose7;
                                else if (selectedTimeslot == 7)
                                    qty += p.Dose8;
                            }
                            else
                            {
                                // Otherwise all eight doses are summed for each day. Doses of 1
                                // and 0.5 taken on all seven days of one week give 10.50.
                                qty += p.Dose1 + p.Dose2 + p.Dose3 + p.Dose4 + p.Dose5 + p.Dose6 + p.Dose7 + p.Dose8;

                            }
                        }
                    }
                }
            }

            pQtyPacked.Text = string.Format("{0:0.00}", qty);
            pQtyPacked.Focus();
        }

        /// <summary>
        /// Loads the clicked patient: notes, photo, foil headings, unit-dose timeslot choices and
        /// the three drug lists. The lists are built from active foils and from prescriptions that
        /// have not expired or ceased.
        /// </summary>
        private void pPatients_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            resetFields();

            pWarning.Text = "";

            var p = (PatientData) pPatients.Rows[e.RowIndex].DataBoundItem;
            pSelectedPatientName.Text = p.ToString();

            try
            {
                Cursor = Cursors.WaitCursor;

                var l1 = new List<Prescription>();
                var l2 = new List<Prescription>();
                var l3 = new List<Prescription>();

                using (new SessionScope(FlushAction.Never))
                {
                    patient = Patient.FindById(p.Id);


                    pNote.Text = patient.Notes;

                    // Clears the previous patient's photo first, so a patient without one shows
                    // none.
                    pPhoto.Image = null;
                    if (patient.Photo != null)
                    {
                        var ms = new MemoryStream();
                        ms.Write(patient.Photo, 0, patient.Photo.Length);

                        Image returnImage;
                        // Copies the image into a new Bitmap, because an image made by
                        // Image.FromStream needs its stream for its whole life. The copy lets both
                        // the stream and the first image be released.
                        using (var streamImage = Image.FromStream(ms))
                            returnImage = new Bitmap(streamImage);

                        pPhoto.Image = returnImage;
                        ms.Dispose();
                    }

                    // Stored for bConfirmPackedQty_Click, which refuses to add entries when no
                    // patient is set.
                    pSelectedPatientName.Tag = patient;


                    if (OnUnitDose)
                    {
                        pUnitDoseTimeslot.Items.Clear();
                    }

                    // Dose column headings and the unit-dose timeslot choices come from the first
                    // foil only. The eight choices map by index to Dose1–Dose8.
                    if (patient.Foils.Count > 0)
                    {
                        var foil = (Foil) patient.Foils[0];
                        pMed.Columns["Dose1"].HeaderText = foil.Heading1;
                        pMed.Columns["Dose2"].HeaderText = foil.Heading2;
                        pMed.Columns["Dose3"].HeaderText = foil.Heading3;
                        pMed.Columns["Dose4"].HeaderText = foil.Heading4;
                        pMed.Columns["Dose5"].HeaderText = foil.Heading5;
                        pMed.Columns["Dose6"].HeaderText = foil.Heading6;
                        pMed.Columns["Dose7"].HeaderText = foil.Heading7;
                        pMed.Columns["Dose8"].HeaderText = foil.Heading8;

                        if (OnUnitDose)
                        {
                            pUnitDoseTimeslot.Items.Add(Utils.ToZ(foil.Heading1));
                            pUnitDoseTimeslot.Items.Add(Utils.ToZ(foil.Heading2));
                            pUnitDoseTimeslot.Items.Add(Utils.ToZ(foil.Heading3));
                            pUnitDoseTimeslot.Items.Add(Utils.ToZ(foil.Heading4));
                            pUnitDoseTimeslot.Items.Add(Utils.ToZ(foil.Heading5));
                            pUnitDoseTimeslot.Items.Add(Utils.ToZ(foil.Heading6));
                            pUnitDoseTimeslot.Items.Add(Utils.ToZ(foil.Heading7));
                            pUnitDoseTimeslot.Items.Add(Utils.ToZ(foil.Heading8));

                            // Selecting the first slot raises
                            // pUnitDoseTimeslot_SelectedIndexChanged, which resets the quantity
                            // box to 0.00.
                            pUnitDoseTimeslot.SelectedIndex = 0;
                        }
                    }

                    foreach (Foil f in patient.Foils)
                    {
                        if (!f.Status)
                            continue;

                        foreach (Prescription r in f.Prescriptions)
                        {
                            if (r.hasExpiredOrCeased)
                                continue;

                            // The start date is copied at load time. Changing the date picker
                            // later does not update these prescriptions until the patient is
                            // clicked again.
                            r.PackStartDate = pPackStartDate.Value;
                            // Short course, Sinemet and PRN prescriptions go to the second grid
                            // whatever their pack type. Other prescriptions reach a grid only when
                            // their pack type is PACKED.
                            if (r.Shortcourse || r.Sinemet || r.IsPRN)
                            {
                                Drug drug = Drug.FindByCode2(r.DrugCode);
                                if (drug != null)
                                {
                                    // BatchNum receives the drug's APN list, which pAPN_KeyUp
                                    // searches for scanned codes.
                                    r.BatchNum = drug.APNList;
                                    if (drug.Image != null)
                                    {
                                        var ms = new MemoryStream();
                                        ms.Write(drug.Image, 0, drug.Image.Length);
                                        using (var streamImage = Image.FromStream(ms))
                                            r.DrugPhoto = new Bitmap(streamImage);
                                        ms.Dispose();
                                    }
                                }

                                // Resets the scan marker so no row starts yellow.
                                r.SameAs = "";
                                r.Route = f.Label;

                                // PRN rows show a single "PRN/dose" entry in the first timeslot
                                // column and blank the rest.
                                if (r.IsPRN)
                                {
                                    r.Timeslot1 = string.Format("PRN/{0}", r.Dose1z); 
                                    r.Timeslot2 = "";
                                    r.Timeslot3 = "";
                                    r.Timeslot4 = "";
                                    r.Timeslot5 = "";
                                    r.Timeslot6 = "";
                                    r.Timeslot7 = "";
                                    r.Timeslot8 = "";
                                }
                                else if (r.Shortcourse || r.Sinemet)
                                {
                                    // Each non-empty timeslot label gets the course dose appended,
                                    // and empty ones stay empty. checkPrescription counts filled
                                    // slots this way.
                                    r.Timeslot1 = _timeslotString(r.Timeslot1,r.Shortcourse ? r.ShortCourseDose :  r.SinemetDose);
                                    r.Timeslot2 = _timeslotString(r.Timeslot2, r.Shortcourse ? r.ShortCourseDose : r.SinemetDose);
                                    r.Timeslot3 = _timeslotString(r.Timeslot3, r.Shortcourse ? r.ShortCourseDose : r.SinemetDose);
                                    r.Timeslot4 = _timeslotString(r.Timeslot4, r.Shortcourse ? r.ShortCourseDose : r.SinemetDose);
                                    r.Timeslot5 = _timeslotString(r.Timeslot5, r.Shortcourse ? r.ShortCourseDose : r.SinemetDose);
                                    r.Timeslot6 = _timeslotString(r.Timeslot6, r.Shortcourse ? r.ShortCourseDose : r.SinemetDose);
                                    r.Timeslot7 = _timeslotString(r.Timeslot7, r.Shortcourse ? r.ShortCourseDose : r.SinemetDose);
                                    r.Timeslot8 = _timeslotString(r.Timeslot8, r.Shortcourse ? r.ShortCourseDose : r.SinemetDose);
                                }

                                l2.Add(r);
                            }
                            else if (r.PackType == Consts.PACKED)
                            {
                                Drug drug = Drug.FindByCode2(r.DrugCode);
                                if (drug != null)
                                {
                                    r.BatchNum = drug.APNList;
                                    if (drug.Image != null)
                                    {
                                        var ms = new MemoryStream();
                                        ms.Write(drug.Image, 0, drug.Image.Length);
                                        using (var streamImage = Image.FromStream(ms))
                                            r.DrugPhoto = new Bitmap(streamImage);
                                        ms.Dispose();
                                    }
                                }

                                r.SameAs = "";
                                r.Route = f.Label;
                                // Warfarin and S8 drugs go to the third grid; the remaining packed
                                // drugs go to the first.
                                if (r.Warfarin || r.IsS8Drug)
                                {
                                    l3.Add(r);
                                }
                                else
                                {

                                    l1.Add(r);
                                }
                            }

                        }
                    }
                }

                // The lists are bound after the session scope has closed, so painting and the scan
                // handlers work on these loaded objects.
                pMed.DataSource = l1;
                pMed2.DataSource = l2;
                pMed3.DataSource = l3;

                pAPN.Focus();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns "" for an empty or blank slot label. Otherwise it joins the label and the
        /// formatted dose with a slash.
        /// </summary>
        private string _timeslotString(string timeslotStr, double dose)
        {
            if (timeslotStr.Trim().Length == 0)
                return "";

            return string.Format("{0}/{1}", timeslotStr, Prescription.doseStr(dose));
        }

        /// <summary>
        /// Paints every cell of a patient row green once its hidden Action value converts to 1.
        /// bRecordPacked_Click sets that value after recording the patient; a null value converts
        /// to 0 and paints white.
        /// </summary>
        private void pPatients_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            DataGridViewRow row = pPatients.Rows[e.RowIndex];

            int action = Convert.ToInt32(row.Cells["Action"].Value);

            if (action == 1)
            {
                e.CellStyle.BackColor = Color.LightGreen;
            }
            else
            {
                e.CellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Adds the drugs held in pDrugPacked.Tag to the pending list, giving each prescription in
        /// the list the same typed quantity.
        /// </summary>
        private void bConfirmPackedQty_Click(object sender, EventArgs e)
        {
            if (pDrugPacked.Tag == null)
            {
                pAPN.Focus();
                return;
            }

            // A quantity that converts to zero is ignored. Text longer than eight characters is
            // discarded.
            if (Utils.toD(pQtyPacked.Text) == 0)
            {
                pAPN.Focus();
                return;
            }

            if (pQtyPacked.Text.Length > 8)
            {
                pQtyPacked.Text = "";
                pAPN.Focus();
                return;
            }


            var l = (List<Prescription>) pDrugPacked.Tag;

            Patient p = (Patient) pSelectedPatientName.Tag;

            if (p == null)
            {
                pPatients.Focus();
                return;
            }

            foreach (Prescription s in l)
            {
                // A prescription already pending for the same drug and doses is skipped, and in
                // unit-dose mode the slot must match too. Pressing Enter twice therefore adds no
                // duplicate.
                if (alreadyPacked(s))
                    continue;

                // The clone goes into the pending list, so quantity, slot and patient are set
                // without touching the bound row.
                Prescription s2 = s.Clone();

                s2.QtyDispensed = Utils.toD(pQtyPacked.Text);

                // SelectedIndex is -1 when the combo is hidden by setUnitDoseDisplay.
                // bRecordPacked_Click later stores this value as the history timeslot.
                s2.PackedTimeslot = pUnitDoseTimeslot.SelectedIndex;
                
                if (s.IsPRN || s.Shortcourse)
                {
                    s2.zPackedTimeslot = "N/A";
                }
                else
                {
                    s2.zPackedTimeslot = pUnitDoseTimeslot.Text;
                }

                s2.Patient = p;
                var item = new ListViewItem();
                item.Tag = s2;
                item.Text = p.Fullname;
                item.SubItems.Add(s2.DrugCode);
                item.SubItems.Add(s2.cuiDrugName);
                item.SubItems.Add(string.Format("{0:0.00}", s2.QtyDispensed));
                // The fifth column shows the slot name only in unit-dose mode. It shows "N/A" for
                // PRN, short course, or outside unit dose.
                if (pUnitDoseTimeslot.Visible)
                {
                    if (s.IsPRN || s.Shortcourse)
                    {
                        item.SubItems.Add("N/A");
                    }
                    else
                    {
                        item.SubItems.Add(pUnitDoseTimeslot.Text);
                    }

                    // In unit-dose mode the original row's scan marker is cleared. Painting then
                    // falls back to the per-slot pending check for each column.
                    if (s.SameAs == "C")
                        s.SameAs = "";
                }
                else
                {
                    item.SubItems.Add("N/A");
                }
                pPacked.Items.Add(item);
                // Marks the pending clone, not the bound row.
                s2.SameAs = "Y";
            }
            pMed.Refresh();
            pMed2.Refresh();
            pMed3.Refresh();
            pAPN.Focus();
        }

        /// <summary>
        /// Reports whether pPacked holds an entry with the same drug code, name and first four
        /// doses. In unit-dose mode, an entry for another slot does not count: one packed for slot
        /// 0 while slot 1 is selected is not a duplicate. With no slot selected, any match counts.
        /// </summary>
        private bool alreadyPacked(Prescription p)
        {
            bool found = false;
            foreach (ListViewItem item in pPacked.Items)
            {
                Prescription p2 = (Prescription) item.Tag;

                if (p2.DrugCode == p.DrugCode && p2.DrugName == p.DrugName &&  p2.Dose1 == p.Dose1 &&
                    p2.Dose2 == p.Dose2 && p2.Dose3 == p.Dose3 && p2.Dose4 == p.Dose4)
                {
                    if (p2.PackedTimeslot != pUnitDoseTimeslot.SelectedIndex && pUnitDoseTimeslot.SelectedIndex != -1)
                        continue;
                    found = true;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Removes the selected pending entry. It also clears the scan marker on visible-tab rows
        /// with the same code and name, so they repaint.
        /// </summary>
        private void pPacked_DoubleClick(object sender, EventArgs e)
        {
            if (pPacked.SelectedItems.Count == 0)
                return;

            var p = (Prescription) pPacked.SelectedItems[0].Tag;

            List<Prescription> list = null;
            if (tabControl1.SelectedIndex == 0)
                list = (List<Prescription>) pMed.DataSource;
            else if (tabControl1.SelectedIndex == 1)
                list = (List<Prescription>) pMed2.DataSource;
            else
                list = (List<Prescription>) pMed3.DataSource;

            foreach (Prescription pr in list)
            {
                if (pr.DrugCode == p.DrugCode && pr.DrugName == p.DrugName)
                {
                    pr.SameAs = "";
                }
            }

            pPacked.Items.Remove(pPacked.SelectedItems[0]);

            pMed.Refresh();
            pMed2.Refresh();
            pMed3.Refresh();
        }

        /// <summary>
        /// After a yes/no confirmation, writes each pending entry as a history transaction and
        /// updates the running balance for that drug.
        /// </summary>
        private void bRecordPacked_Click(object sender, EventArgs e)
        {
            if (pPacked.Items.Count == 0)
                return;

            if (MessageBox.Show("Are you sure you want to record the packing data into TorlarixCount?", "Confirmation", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            var patients = (PatientData[]) pPatients.DataSource;

            foreach (ListViewItem item in pPacked.Items)
            {
                var p = (Prescription) item.Tag;

                var v = new VPB_History();
                v.DrugCode = p.DrugCode;
                v.DrugName = p.DrugName;
                v.FirstName = p.Patient.Firstname;
                v.FredPatientNumber = p.Patient.FredPatientId;
                v.GenericName = p.AltName;
                v.LastName = p.Patient.Lastname;
                v.PatientNumber = p.Patient.Id;
                v.RecordedDate = DateTime.Now;
                v.ScriptNumber = "";
                v.TransactionDate = pPackStartDate.Value;
                v.TransType = Consts.VPB_PACKING;
                // Packing is recorded as a negative quantity, so 56 packed is stored as -56.
                v.Qty = (p.QtyDispensed)*-1;
                // PackedTimeslot holds -1 outside unit dose, or 0–7 for the slot.
                v.Timeslot = (short)p.PackedTimeslot;
                v.zTimeslot = p.zPackedTimeslot;

                // Each entry is saved on its own as it is processed.
                v.SmartSave();

                int patientId = v.PatientNumber;

                // When MasterPatientID is greater than 0, the balance is kept against that master
                // patient instead of the entry's own patient.
                if (p.Patient.MasterPatientID > 0)
                    patientId = p.Patient.MasterPatientID;

                VPB_Balance[] balances = null;

                // For the unknown-drug code, the drug name is also passed, so the lookup matches
                // by name as well.
                if (v.DrugCode == Consts.UNKNOWN_DRUG_CODE)
                    balances = VPB_Balance.FindByPatientNumberDrugCode(patientId, v.DrugCode, v.DrugName);
                else
                    balances = VPB_Balance.FindByPatientNumberDrugCode(patientId, v.DrugCode);

                // A new balance starts at the packed quantity. Packing 56 gives Balance -56 and
                // WeeklyQty 56, and since -56 ≤ 56 a new script is flagged at once.
                if (balances.Length == 0)
                {
                    var b = new VPB_Balance();
                    b.PatientNumber = patientId;
                    b.DrugCode = v.DrugCode;
                    b.DrugName = v.DrugName;
                    b.GenericName = v.GenericName;
                    b.Balance = v.Qty;
                    b.NewScriptNeeded = 0;
                    b.WeeklyQty = Math.Abs(v.Qty);

                    if (b.Balance <= b.WeeklyQty)
                        b.NewScriptNeeded = 1;

                    b.SmartSave();
                }
                else
                {
                    // Only the first matching balance is updated. 100 on hand less 56 packed gives
                    // 44, and 44 ≤ 56 sets the new-script flag. Here the flag is only ever set,
                    // never cleared.
                    VPB_Balance b = balances[0];
                    b.Balance += v.Qty;
                    b.WeeklyQty = Math.Abs(v.Qty);

                    if (b.Balance <= b.WeeklyQty)
                        b.NewScriptNeeded = 1;

                    b.SmartSave();
                }

                // Marks the patient's entry in the bound array, so pPatients_CellPainting shows
                // the row green.
                foreach (PatientData pd in patients)
                {
                    if (pd.Id == p.Patient.Id)
                        pd.Action = "1";
                }
                pPatients.Refresh();
            }

            // Pending entries are cleared once all of them have been saved.
            pPacked.Items.Clear();
            pMed.Refresh();

            MessageBox.Show("Packing data is saved succesfully!", "Information", MessageBoxButtons.OK,
                MessageBoxIcon.Information);

            pAPN.Text = "";
            pDrugPacked.Text = "";
            pQtyPacked.Text = "";
        }

        /// <summary>
        /// Enter in the quantity box confirms, the same as the Confirm button.
        /// </summary>
        private void pQtyPacked_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bConfirmPackedQty_Click(null, null);
            }
        }

        /// <summary>
        /// Enter in the patient name box runs the search.
        /// </summary>
        private void pPatName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            bPackingSearch_Click(null, null);
        }


        private void pPacked_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the timeslot chooser for monthly or weekly unit-dose facilities. Otherwise it
        /// hides the chooser and resets its selection to -1, so OnUnitDose is false and no slot is
        /// selected.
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
        /// The combo's visibility is the unit-dose mode flag that checkPrescription and
        /// pPatients_CellClick read.
        /// </summary>
        private bool OnUnitDose
        {
            get
            {
                return pUnitDoseTimeslot.Visible;
            }
        }

        /// <summary>
        /// Index of the chosen slot: 0–7 match Dose1–Dose8, and -1 means none.
        /// </summary>
        private int selectedTimeslot
        {
            get
            {
                return pUnitDoseTimeslot.SelectedIndex;
            }
        }

        /// <summary>
        /// Changing slot resets the proposed quantity to 0.00, which confirmation ignores. The drug
        /// must be picked again to compute a quantity for the new slot.
        /// </summary>
        private void pUnitDoseTimeslot_SelectedIndexChanged(object sender, EventArgs e)
        {
            pQtyPacked.Text = string.Format("{0:0.00}", 0);
        }

        /// <summary>
        /// Builds a report of every packed or PRN prescription of the listed patients that has no
        /// history entry for the pack start date. It then previews the report, or says that nothing
        /// is missing.
        /// </summary>
        private void bnPrintNonScannedDrugs_Click(object sender, EventArgs e)
        {
            if (cbFacilities.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a facility first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DateTime startDate = pPackStartDate.Value.Date;
            // Declared once and passed by ref to every lookup, so whatever value one lookup leaves
            // behind carries into the next call.
            short timeslot = -1;

            dsDrugScript ds = new dsDrugScript();

            using (var ss = new SessionScope(FlushAction.Never))
            {
                // Walks the rows currently shown in the patient grid and reloads each patient by
                // Id.
                foreach (DataGridViewRow row in pPatients.Rows)
                {
                    PatientData pd = (PatientData)row.DataBoundItem;
                    Patient p = Patient.FindById(pd.Id);
                    foreach (Foil f in p.Foils)
                    {
                        foreach (Prescription drug in f.Prescriptions)
                        {
                            if (drug.hasExpiredOrCeased)
                                continue;

                            if (!drug.IsPackedOrPRN)
                                continue;

                            if (!VPB_History.IsInHistory(p.Id, drug.DrugCode, startDate, ref timeslot))
                            {
                                var s = ds.History.NewHistoryRow();
                                s.DrugCode = drug.DrugCode;
                                s.DrugName = drug.DrugName;
                                s.FacilityName = selectedFacility.Name;
                                s.FirstName = p.Firstname;
                                s.LastName = p.Lastname;
                                s.FullName = p.Fullname;
                                // The date is written as day/month/year text.
                                s.TransDate = startDate.ToString("dd/MM/yyyy");
                                ds.History.Rows.Add(s);
                            }
                        
                        }
                    }
                }
            }

            if (ds.History.Rows.Count > 0)
            {
                var frm = new fmPreview(ds);
                frm.ShowDialog();
                return;
            }

            MessageBox.Show("There's no record for drugs not scanned.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

    }
}
