namespace NorviDor.UserControls {
    partial class uPrintPMP {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uPrintPMP));
            this.panel5 = new System.Windows.Forms.Panel();
            this.pPatients = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lnEditProfile = new System.Windows.Forms.LinkLabel();
            this.pPrintWeek = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cbFacilities = new System.Windows.Forms.ComboBox();
            this.ckSelectAll = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.nmCopy = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.bnProperties = new System.Windows.Forms.Button();
            this.ckCollated = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bEditProfile = new System.Windows.Forms.Button();
            this.pPortrait = new System.Windows.Forms.CheckBox();
            this.pPatMedSumByType = new System.Windows.Forms.RadioButton();
            this.p6 = new System.Windows.Forms.RadioButton();
            this.p5 = new System.Windows.Forms.RadioButton();
            this.p2 = new System.Windows.Forms.RadioButton();
            this.pPreview = new System.Windows.Forms.CheckBox();
            this.pPrintDate = new System.Windows.Forms.DateTimePicker();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pPortraitMode = new System.Windows.Forms.CheckBox();
            this.currentWeek1 = new NorviDor.Reports.CurrentWeek();
            this.bnPrint = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.panel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmCopy)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.pPatients);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 109);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(557, 269);
            this.panel5.TabIndex = 63;
            // 
            // pPatients
            // 
            this.pPatients.CheckBoxes = true;
            this.pPatients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.pPatients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPatients.FullRowSelect = true;
            this.pPatients.Location = new System.Drawing.Point(0, 0);
            this.pPatients.Name = "pPatients";
            this.pPatients.Size = new System.Drawing.Size(557, 269);
            this.pPatients.TabIndex = 60;
            this.pPatients.UseCompatibleStateImageBehavior = false;
            this.pPatients.View = System.Windows.Forms.View.Details;
            this.pPatients.SelectedIndexChanged += new System.EventHandler(this.pPatients_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "First Name";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Last Name";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Foil";
            this.columnHeader3.Width = 50;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(563, 381);
            this.groupBox1.TabIndex = 62;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Patients";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.lnEditProfile);
            this.panel4.Controls.Add(this.pPrintWeek);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.cbFacilities);
            this.panel4.Controls.Add(this.ckSelectAll);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(557, 92);
            this.panel4.TabIndex = 59;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(301, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(251, 15);
            this.label3.TabIndex = 61;
            this.label3.Text = "* indicates the patient has no finalised PMP";
            this.label3.Visible = false;
            // 
            // lnEditProfile
            // 
            this.lnEditProfile.AutoSize = true;
            this.lnEditProfile.Location = new System.Drawing.Point(16, 69);
            this.lnEditProfile.Name = "lnEditProfile";
            this.lnEditProfile.Size = new System.Drawing.Size(64, 15);
            this.lnEditProfile.TabIndex = 60;
            this.lnEditProfile.TabStop = true;
            this.lnEditProfile.Text = "linkLabel1";
            this.lnEditProfile.Visible = false;
            this.lnEditProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnEditProfile_LinkClicked);
            // 
            // pPrintWeek
            // 
            this.pPrintWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pPrintWeek.FormattingEnabled = true;
            this.pPrintWeek.Items.AddRange(new object[] {
            "Odd Week",
            "Even Week"});
            this.pPrintWeek.Location = new System.Drawing.Point(84, 40);
            this.pPrintWeek.Name = "pPrintWeek";
            this.pPrintWeek.Size = new System.Drawing.Size(140, 23);
            this.pPrintWeek.TabIndex = 59;
            this.pPrintWeek.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(5, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 58;
            this.label2.Text = "Print Week";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(19, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 15);
            this.label14.TabIndex = 54;
            this.label14.Text = "Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new System.Drawing.Point(84, 9);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new System.Drawing.Size(356, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 55;
            this.cbFacilities.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // ckSelectAll
            // 
            this.ckSelectAll.AutoSize = true;
            this.ckSelectAll.Location = new System.Drawing.Point(304, 43);
            this.ckSelectAll.Name = "ckSelectAll";
            this.ckSelectAll.Size = new System.Drawing.Size(75, 19);
            this.ckSelectAll.TabIndex = 57;
            this.ckSelectAll.Text = "Select All";
            this.ckSelectAll.UseVisualStyleBackColor = true;
            this.ckSelectAll.CheckedChanged += new System.EventHandler(this.ckSelectAll_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 77);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(563, 381);
            this.panel3.TabIndex = 76;
            // 
            // nmCopy
            // 
            this.nmCopy.Location = new System.Drawing.Point(141, 18);
            this.nmCopy.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmCopy.Name = "nmCopy";
            this.nmCopy.Size = new System.Drawing.Size(62, 21);
            this.nmCopy.TabIndex = 66;
            this.nmCopy.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(7, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 15);
            this.label4.TabIndex = 65;
            this.label4.Text = "Number of copies";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbPrinters);
            this.panel1.Controls.Add(this.bnProperties);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(563, 77);
            this.panel1.TabIndex = 74;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(3, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(284, 27);
            this.label7.TabIndex = 62;
            this.label7.Text = "Patient Medication Profile";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Printers";
            // 
            // cbPrinters
            // 
            this.cbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinters.FormattingEnabled = true;
            this.cbPrinters.Location = new System.Drawing.Point(77, 42);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new System.Drawing.Size(367, 23);
            this.cbPrinters.TabIndex = 60;
            // 
            // bnProperties
            // 
            this.bnProperties.Location = new System.Drawing.Point(470, 42);
            this.bnProperties.Name = "bnProperties";
            this.bnProperties.Size = new System.Drawing.Size(87, 27);
            this.bnProperties.TabIndex = 61;
            this.bnProperties.Text = "Properties";
            this.bnProperties.UseVisualStyleBackColor = true;
            // 
            // ckCollated
            // 
            this.ckCollated.AutoSize = true;
            this.ckCollated.Checked = true;
            this.ckCollated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckCollated.Location = new System.Drawing.Point(10, 50);
            this.ckCollated.Name = "ckCollated";
            this.ckCollated.Size = new System.Drawing.Size(115, 19);
            this.ckCollated.TabIndex = 3;
            this.ckCollated.Text = "Collated Copies";
            this.ckCollated.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.bEditProfile);
            this.groupBox2.Controls.Add(this.pPortrait);
            this.groupBox2.Controls.Add(this.pPatMedSumByType);
            this.groupBox2.Controls.Add(this.p6);
            this.groupBox2.Controls.Add(this.p5);
            this.groupBox2.Controls.Add(this.p2);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.groupBox2.Location = new System.Drawing.Point(18, 436);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(267, 154);
            this.groupBox2.TabIndex = 76;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Report Type";
            this.groupBox2.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::NorviDor.Properties.Resources.belbevexlogo_small;
            this.pictureBox1.Location = new System.Drawing.Point(106, 287);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(148, 77);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 64;
            this.pictureBox1.TabStop = false;
            // 
            // bEditProfile
            // 
            this.bEditProfile.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.bEditProfile.Location = new System.Drawing.Point(13, 37);
            this.bEditProfile.Name = "bEditProfile";
            this.bEditProfile.Size = new System.Drawing.Size(68, 23);
            this.bEditProfile.TabIndex = 11;
            this.bEditProfile.Text = "Edit";
            this.bEditProfile.UseVisualStyleBackColor = true;
            this.bEditProfile.Click += new System.EventHandler(this.bEditProfile_Click);
            // 
            // pPortrait
            // 
            this.pPortrait.AutoSize = true;
            this.pPortrait.Font = new System.Drawing.Font("Arial", 12F);
            this.pPortrait.Location = new System.Drawing.Point(147, 67);
            this.pPortrait.Name = "pPortrait";
            this.pPortrait.Size = new System.Drawing.Size(78, 22);
            this.pPortrait.TabIndex = 10;
            this.pPortrait.Text = "Portrait";
            this.pPortrait.UseVisualStyleBackColor = true;
            // 
            // pPatMedSumByType
            // 
            this.pPatMedSumByType.AutoSize = true;
            this.pPatMedSumByType.Location = new System.Drawing.Point(40, 237);
            this.pPatMedSumByType.Name = "pPatMedSumByType";
            this.pPatMedSumByType.Size = new System.Drawing.Size(89, 23);
            this.pPatMedSumByType.TabIndex = 9;
            this.pPatMedSumByType.TabStop = true;
            this.pPatMedSumByType.Text = "By Type";
            this.pPatMedSumByType.UseVisualStyleBackColor = true;
            // 
            // p6
            // 
            this.p6.AutoSize = true;
            this.p6.Location = new System.Drawing.Point(13, 203);
            this.p6.Name = "p6";
            this.p6.Size = new System.Drawing.Size(193, 23);
            this.p6.TabIndex = 5;
            this.p6.TabStop = true;
            this.p6.Text = "Patient Med Summary";
            this.p6.UseVisualStyleBackColor = true;
            // 
            // p5
            // 
            this.p5.AutoSize = true;
            this.p5.Location = new System.Drawing.Point(13, 96);
            this.p5.Name = "p5";
            this.p5.Size = new System.Drawing.Size(98, 23);
            this.p5.TabIndex = 4;
            this.p5.TabStop = true;
            this.p5.Text = "Patient Id";
            this.p5.UseVisualStyleBackColor = true;
            // 
            // p2
            // 
            this.p2.AutoSize = true;
            this.p2.Location = new System.Drawing.Point(13, 66);
            this.p2.Name = "p2";
            this.p2.Size = new System.Drawing.Size(89, 23);
            this.p2.TabIndex = 1;
            this.p2.TabStop = true;
            this.p2.Text = "Patients";
            this.p2.UseVisualStyleBackColor = true;
            // 
            // pPreview
            // 
            this.pPreview.AutoSize = true;
            this.pPreview.Checked = true;
            this.pPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pPreview.Location = new System.Drawing.Point(18, 171);
            this.pPreview.Name = "pPreview";
            this.pPreview.Size = new System.Drawing.Size(69, 19);
            this.pPreview.TabIndex = 73;
            this.pPreview.Text = "Preview";
            this.pPreview.UseVisualStyleBackColor = true;
            // 
            // pPrintDate
            // 
            this.pPrintDate.Location = new System.Drawing.Point(15, 409);
            this.pPrintDate.Name = "pPrintDate";
            this.pPrintDate.Size = new System.Drawing.Size(249, 21);
            this.pPrintDate.TabIndex = 67;
            this.pPrintDate.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.pPortraitMode);
            this.panel2.Controls.Add(this.currentWeek1);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.pPreview);
            this.panel2.Controls.Add(this.bnPrint);
            this.panel2.Controls.Add(this.pPrintDate);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(563, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(285, 458);
            this.panel2.TabIndex = 75;
            // 
            // pPortraitMode
            // 
            this.pPortraitMode.AutoSize = true;
            this.pPortraitMode.Location = new System.Drawing.Point(18, 58);
            this.pPortraitMode.Name = "pPortraitMode";
            this.pPortraitMode.Size = new System.Drawing.Size(65, 19);
            this.pPortraitMode.TabIndex = 78;
            this.pPortraitMode.Text = "Portrait";
            this.pPortraitMode.UseVisualStyleBackColor = true;
            // 
            // currentWeek1
            // 
            this.currentWeek1.BackColor = System.Drawing.Color.White;
            this.currentWeek1.Font = new System.Drawing.Font("Arial", 9F);
            this.currentWeek1.Location = new System.Drawing.Point(18, 94);
            this.currentWeek1.Name = "currentWeek1";
            this.currentWeek1.Size = new System.Drawing.Size(143, 21);
            this.currentWeek1.TabIndex = 77;
            // 
            // bnPrint
            // 
            this.bnPrint.Image = global::NorviDor.Properties.Resources.Print24;
            this.bnPrint.Location = new System.Drawing.Point(18, 121);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(119, 44);
            this.bnPrint.TabIndex = 69;
            this.bnPrint.Text = "Print";
            this.bnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(11, 385);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 15);
            this.label5.TabIndex = 66;
            this.label5.Text = "Print Date";
            this.label5.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.nmCopy);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.ckCollated);
            this.groupBox3.Location = new System.Drawing.Point(15, 315);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(267, 84);
            this.groupBox3.TabIndex = 65;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Copies";
            this.groupBox3.Visible = false;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.ShowIcon = false;
            this.printPreviewDialog1.Visible = false;
            // 
            // uPrintPMP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "uPrintPMP";
            this.Size = new System.Drawing.Size(848, 458);
            this.panel5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nmCopy)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ListView pPatients;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox pPrintWeek;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbFacilities;
        private System.Windows.Forms.CheckBox ckSelectAll;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.NumericUpDown nmCopy;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPrinters;
        private System.Windows.Forms.Button bnProperties;
        private System.Windows.Forms.CheckBox ckCollated;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private Reports.CurrentWeek currentWeek1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox pPortrait;
        private System.Windows.Forms.RadioButton pPatMedSumByType;
        private System.Windows.Forms.RadioButton p6;
        private System.Windows.Forms.RadioButton p5;
        private System.Windows.Forms.RadioButton p2;
        private System.Windows.Forms.CheckBox pPreview;
        private System.Windows.Forms.Button bnPrint;
        private System.Windows.Forms.DateTimePicker pPrintDate;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Button bEditProfile;
        private System.Windows.Forms.LinkLabel lnEditProfile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox pPortraitMode;
    }
}
