/*
 * Shows the Lots drug's details, lists local drugs matched by name and generic name, and returns
 * the one the user picks. The constructor fills the list straight away from the Lots names, and
 * Search runs it again with only the typed text. Select, or a double-click on the list, loads the
 * full Drug by the row's Id and closes with OK. Skip closes with Cancel.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// Lets the user pick the local drug for a Lots drug that matched none by AUSTR, barcode or
    /// saved mapping. SelectedDrug stays null when the user skips.
    /// </summary>
    public class fmSelectDrug : MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbLotsDrug;
        private TextBox pKey;
        private Button bSearch;
        private ListView lvDrugs;
        private ColumnHeader colName;
        private ColumnHeader colGeneric;
        private ColumnHeader colStrength;
        private ColumnHeader colCode;
        private Button bSelect;
        private Button bSkip;

        public Drug SelectedDrug { get; private set; }

        public fmSelectDrug(string drugName, string genName, string austr, string apnCode, string strength)
        {
            InitializeComponent();
            lbLotsDrug.Text = string.Format("Lots drug: {0} ({1})  Strength: {2}  AUSTR: {3}  APN: {4}", drugName, genName, strength, austr, apnCode);
            pKey.Text = drugName;
            search(drugName, genName);
        }

        private void search(string name, string genName)
        {
            lvDrugs.Items.Clear();
            // With both names empty, no search runs and the list stays cleared.
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(genName))
                return;
            foreach (DrugData d in Drug.FindByNames(name, genName))
            {
                ListViewItem li = new ListViewItem(d.Name);
                li.SubItems.Add(d.Genname);
                li.SubItems.Add(d.Strength);
                li.SubItems.Add(d.Code);
                // The row keeps its DrugData so that Select can read its Id.
                li.Tag = d;
                lvDrugs.Items.Add(li);
            }
        }

        private void bSearch_Click(object sender, EventArgs e)
        {
            // A manual search passes an empty generic name, so the generic name given to the
            // constructor no longer takes part.
            search(pKey.Text.Trim(), "");
        }

        private void bSelect_Click(object sender, EventArgs e)
        {
            // With nothing selected, the form stays open and SelectedDrug keeps its current value.
            if (lvDrugs.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please select a drug.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SelectedDrug = Drug.FindById(((DrugData)lvDrugs.SelectedItems[0].Tag).Id);
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is bSearch, so Enter runs a search rather than a selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbLotsDrug = new System.Windows.Forms.Label();
            this.pKey = new System.Windows.Forms.TextBox();
            this.bSearch = new System.Windows.Forms.Button();
            this.lvDrugs = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colGeneric = new System.Windows.Forms.ColumnHeader();
            this.colStrength = new System.Windows.Forms.ColumnHeader();
            this.colCode = new System.Windows.Forms.ColumnHeader();
            this.bSelect = new System.Windows.Forms.Button();
            this.bSkip = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbLotsDrug
            // 
            this.lbLotsDrug.Location = new System.Drawing.Point(12, 12);
            this.lbLotsDrug.Name = "lbLotsDrug";
            this.lbLotsDrug.Size = new System.Drawing.Size(600, 34);
            this.lbLotsDrug.TabIndex = 0;
            // 
            // pKey
            // 
            this.pKey.Location = new System.Drawing.Point(15, 52);
            this.pKey.Name = "pKey";
            this.pKey.Size = new System.Drawing.Size(480, 20);
            this.pKey.TabIndex = 1;
            // 
            // bSearch
            // 
            this.bSearch.Location = new System.Drawing.Point(505, 48);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new System.Drawing.Size(107, 28);
            this.bSearch.TabIndex = 2;
            this.bSearch.Text = "Search";
            this.bSearch.UseVisualStyleBackColor = true;
            this.bSearch.Click += new System.EventHandler(this.bSearch_Click);
            // 
            // colName
            // 
            this.colName.Text = "Drug Name";
            this.colName.Width = 240;
            // 
            // colGeneric
            // 
            this.colGeneric.Text = "Generic Name";
            this.colGeneric.Width = 180;
            // 
            // colStrength
            // 
            this.colStrength.Text = "Strength";
            this.colStrength.Width = 90;
            // 
            // colCode
            // 
            this.colCode.Text = "Code";
            this.colCode.Width = 80;
            // 
            // lvDrugs
            // 
            this.lvDrugs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colGeneric,
            this.colStrength,
            this.colCode});
            this.lvDrugs.FullRowSelect = true;
            this.lvDrugs.HideSelection = false;
            this.lvDrugs.Location = new System.Drawing.Point(15, 84);
            this.lvDrugs.MultiSelect = false;
            this.lvDrugs.Name = "lvDrugs";
            this.lvDrugs.Size = new System.Drawing.Size(597, 300);
            this.lvDrugs.TabIndex = 3;
            this.lvDrugs.UseCompatibleStateImageBehavior = false;
            this.lvDrugs.View = System.Windows.Forms.View.Details;
            this.lvDrugs.DoubleClick += new System.EventHandler(this.bSelect_Click);
            // 
            // bSelect
            // 
            this.bSelect.Location = new System.Drawing.Point(412, 394);
            this.bSelect.Name = "bSelect";
            this.bSelect.Size = new System.Drawing.Size(97, 30);
            this.bSelect.TabIndex = 4;
            this.bSelect.Text = "Select";
            this.bSelect.UseVisualStyleBackColor = true;
            this.bSelect.Click += new System.EventHandler(this.bSelect_Click);
            // 
            // bSkip
            // 
            this.bSkip.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bSkip.Location = new System.Drawing.Point(515, 394);
            this.bSkip.Name = "bSkip";
            this.bSkip.Size = new System.Drawing.Size(97, 30);
            this.bSkip.TabIndex = 5;
            this.bSkip.Text = "Skip";
            this.bSkip.UseVisualStyleBackColor = true;
            // 
            // fmSelectDrug
            // 
            this.AcceptButton = this.bSearch;
            this.CancelButton = this.bSkip;
            this.ClientSize = new System.Drawing.Size(627, 436);
            this.Controls.Add(this.lbLotsDrug);
            this.Controls.Add(this.pKey);
            this.Controls.Add(this.bSearch);
            this.Controls.Add(this.lvDrugs);
            this.Controls.Add(this.bSelect);
            this.Controls.Add(this.bSkip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmSelectDrug";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Drug";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
