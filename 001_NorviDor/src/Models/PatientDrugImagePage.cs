using System.Collections.Generic;
using System.Drawing;

namespace NorviDor.Models
{
    /// <summary>
    /// A page of up to MAX_LABEL patient labels, stacked vertically when printed.
    /// </summary>
    public class PatientDrugImagePage
    {
        const int MAX_LABEL = 4; // currently any page have four parts
        const int LABEL_GAP = 70; //each drug label will have a 70 gap
        public List<PatientDrugImageLabel> Labels { get; set; }
        public PatientDrugImagePage()
        {
            Labels = new List<PatientDrugImageLabel>();
        }
        public void AddLabel(PatientDrugImageLabel label)
        {
            Labels.Add(label);
        }
        /// <summary>
        /// return a totally new label
        /// </summary>
        public PatientDrugImageLabel NewLabel
        {
            // Each read of NewLabel adds another empty label to the page, so reading it only to
            // inspect it still grows Labels.
            get
            {
                PatientDrugImageLabel l = new PatientDrugImageLabel();
                Labels.Add(l);
                return l;
            }
        }

        public PatientDrugImageLabel CurrentLabel
        {
            // Returns the last label, or appends a fresh one when the page is empty or the last
            // label is full. Reading this property can therefore add labels.
            get
            {
                if (Labels.Count == 0) // add one for first time
                {
                    PatientDrugImageLabel l = new PatientDrugImageLabel();
                    Labels.Add(l);
                }

                // Need to get the last label, check if this is full
                PatientDrugImageLabel label = Labels[Labels.Count - 1];

                if (label.IsLabelFull)
                {
                    PatientDrugImageLabel l2 = new PatientDrugImageLabel();
                    Labels.Add(l2);

                    label = Labels[Labels.Count - 1];
                }
                return label;
            }

        }

        // the page is full once it holds the maximum number of labels
        public bool IsPageFull
        {
            get
            {
                // IsPageFull counts empty labels too, so labels created by CurrentLabel or
                // NewLabel fill the page even if they never print.
                if (Labels.Count >= MAX_LABEL)
                    return true;
                return false;
            }
        }

        public void Print(System.Drawing.Graphics g, float x, float y)
        {
            int labelCount = 0;
            // Empty labels are skipped without advancing labelCount, so the printed labels stay
            // packed with no gaps. The offsets are 75, 70 and 75 before the second, third and
            // fourth printed label.
            foreach (var l in Labels)
            {
                if (l.Prescriptions.Count == 0) // no prescription, ignore it
                    continue;

                // each label moving 70 or 75px
                if (labelCount == 1)
                    y += LABEL_GAP+5;
                else if (labelCount == 2)
                    y += LABEL_GAP;
                else if (labelCount == 3)
                    y += LABEL_GAP+5;

                l.Print(g, x, y);
                labelCount++;
            }
        }

    }
}
