/*
 * Reads the current prescriptions of the given foils, merges them into one entry per patient, then
 * steps through those patients one page at a time in a checked list. Setting FoilIds builds the
 * patient list. Each NextPatient call first copies the ticked rows of the shown page into
 * PrescriptionIds through shownIds, then loads the next patient. Before the first call, current is
 * -1 and the list is empty, so the first call only loads patient one. bnNext_Click ends the dialog
 * with OK once current has moved past the last patient.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Castle.ActiveRecord;

namespace NorviDor.Forms
{
    /// <summary>
    /// Lets the user pick, one patient at a time, the drugs of the chosen foils that go on the
    /// interim signing sheet. NextPatient keeps the ticks of the patient shown and shows the next
    /// one; after the last patient the dialog closes with OK.
    /// </summary>
    public class fmInterimSigningSheetDrugSelection : Form
    {
        /// <summary>
        /// One patient's page: Ids[i] is the prescription shown as Texts[i], so both lists must
        /// keep the same length and order.
        /// </summary>
        private class PatientDrugs
        {
            public int PatientId;
            public string Name;
            public List<int> Ids = new List<int>();
            public List<string> Texts = new List<string>();
        }

        /// <summary>
        /// Patients in the order their first foil appears; current indexes into this list.
        /// </summary>
        private List<PatientDrugs> patients = new List<PatientDrugs>();
        private List<int> prescriptionIds = new List<int>();
        /// <summary>
        /// Prescription ids of the rows now in pDrugs, index for index, so checked row positions
        /// can be turned back into ids.
        /// </summary>
        private List<int> shownIds = new List<int>();
        /// <summary>
        /// -1 before the first NextPatient call, and patients.Count once every patient has been
        /// shown.
        /// </summary>
        private int current = -1;

        private Label lbPatient;
        private CheckedListBox pDrugs;
        private Button bnNext;
        private Button bnCancel;

        public fmInterimSigningSheetDrugSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The foils to choose from. Their current prescriptions are read at once and grouped by
        /// patient, in the order the foils are given.
        /// </summary>
        public List<int> FoilIds
        {
            set
            {
                patients.Clear();
                // One session serves all the lookups, and FlushAction.Never keeps it from flushing
                // on its own.
                using (new SessionScope(FlushAction.Never))
                {
                    foreach (int foilId in value)
                    {
                        Foil foil = Foil.FindById(foilId);
                        // Unknown foil ids are skipped without a message.
                        if (foil == null)
                            continue;
                        // Foils of the same patient share one page; for example, foils 7 and 9 of
                        // patient 3 give one page listing both foils' drugs, each tagged with its
                        // foil label.
                        PatientDrugs pd = patients.Find(x => x.PatientId == foil.Patient.Id);
                        if (pd == null)
                        {
                            pd = new PatientDrugs { PatientId = foil.Patient.Id, Name = foil.Patient.Fullname };
                            patients.Add(pd);
                        }
                        foreach (Prescription p in foil.Prescriptions)
                        {
                            if (p.hasExpiredOrCeased)
                                continue;
                            pd.Ids.Add(p.Id);
                            pd.Texts.Add(string.Format("{0} - {1}  [{2}]", p.DrugName, p.Dir, foil.Label));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The prescriptions ticked so far, over all patients shown.
        /// </summary>
        public List<int> PrescriptionIds
        {
            get { return prescriptionIds; }
        }

        public void NextPatient()
        {
            // CheckedIndices are positions in the current list, so they are read before the list
            // and shownIds are cleared below.
            foreach (int index in pDrugs.CheckedIndices)
            {
                prescriptionIds.Add(shownIds[index]);
            }
            pDrugs.Items.Clear();
            shownIds.Clear();
            current++;
            // Past the last patient the page stays empty, so a further call collects nothing;
            // bnNext_Click checks for this state.
            if (current >= patients.Count)
            {
                lbPatient.Text = "";
                return;
            }
            PatientDrugs pd = patients[current];
            lbPatient.Text = string.Format("Patient {0} of {1}: {2}", current + 1, patients.Count, pd.Name);
            shownIds.AddRange(pd.Ids);
            pDrugs.Items.AddRange(pd.Texts.ToArray());
            // With 3 patients, current 0 and 1 show "Next" and current 2 shows "OK".
            bnNext.Text = current < patients.Count - 1 ? "Next" : "OK";
        }

        private void bnNext_Click(object sender, EventArgs e)
        {
            NextPatient();
            // This runs after NextPatient, so the last patient's ticks are already saved when the
            // dialog closes.
            if (current >= patients.Count)
                this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbPatient = new Label();
            this.pDrugs = new CheckedListBox();
            this.bnNext = new Button();
            this.bnCancel = new Button();
            this.SuspendLayout();
            // 
            // lbPatient
            // 
            this.lbPatient.Location = new Point(12, 12);
            this.lbPatient.Name = "lbPatient";
            this.lbPatient.Size = new Size(456, 20);
            this.lbPatient.TabIndex = 0;
            // 
            // pDrugs
            // 
            this.pDrugs.CheckOnClick = true;
            this.pDrugs.Location = new Point(12, 36);
            this.pDrugs.Name = "pDrugs";
            this.pDrugs.Size = new Size(456, 260);
            this.pDrugs.TabIndex = 1;
            // 
            // bnNext
            // 
            this.bnNext.Location = new Point(300, 306);
            this.bnNext.Name = "bnNext";
            this.bnNext.Size = new Size(80, 26);
            this.bnNext.TabIndex = 2;
            this.bnNext.Text = "OK";
            this.bnNext.Click += new EventHandler(this.bnNext_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = DialogResult.Cancel;
            this.bnCancel.Location = new Point(388, 306);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(80, 26);
            this.bnCancel.TabIndex = 3;
            this.bnCancel.Text = "Cancel";
            // 
            // fmInterimSigningSheetDrugSelection
            // 
            this.CancelButton = this.bnCancel;
            this.ClientSize = new Size(480, 344);
            this.Controls.Add(this.lbPatient);
            this.Controls.Add(this.pDrugs);
            this.Controls.Add(this.bnNext);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmInterimSigningSheetDrugSelection";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Interim Signing Sheet - Select Drugs";
            this.ResumeLayout(false);
        }
    }
}
