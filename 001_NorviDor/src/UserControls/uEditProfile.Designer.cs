namespace NorviDor.UserControls
{
    partial class uEditProfile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pComment = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lbDates = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbFinalised = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.bPrint = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.bSaveProfile = new System.Windows.Forms.Button();
            this.bnDeleteProfile = new System.Windows.Forms.Button();
            this.lbPMP = new System.Windows.Forms.Label();
            this.cbProfile = new System.Windows.Forms.ComboBox();
            this.bnNew = new System.Windows.Forms.Button();
            this.lbEditState = new System.Windows.Forms.Label();
            this.bDown = new System.Windows.Forms.Button();
            this.bUp = new System.Windows.Forms.Button();
            this.bDeleteRow = new System.Windows.Forms.Button();
            this.bAddFoil = new System.Windows.Forms.Button();
            this.cbFoil = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dvProfile = new System.Windows.Forms.DataGridView();
            this.drugname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.altname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugphoto = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dose1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dose2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dose3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dose4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FoilId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvProfile)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pComment);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lbDates);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lbFinalised);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.bPrint);
            this.panel1.Controls.Add(this.bCancel);
            this.panel1.Controls.Add(this.bSaveProfile);
            this.panel1.Controls.Add(this.bnDeleteProfile);
            this.panel1.Controls.Add(this.lbPMP);
            this.panel1.Controls.Add(this.cbProfile);
            this.panel1.Controls.Add(this.bnNew);
            this.panel1.Controls.Add(this.lbEditState);
            this.panel1.Controls.Add(this.bDown);
            this.panel1.Controls.Add(this.bUp);
            this.panel1.Controls.Add(this.bDeleteRow);
            this.panel1.Controls.Add(this.bAddFoil);
            this.panel1.Controls.Add(this.cbFoil);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(816, 156);
            this.panel1.TabIndex = 0;
            // 
            // pComment
            // 
            this.pComment.Location = new System.Drawing.Point(350, 89);
            this.pComment.MaxLength = 512;
            this.pComment.Multiline = true;
            this.pComment.Name = "pComment";
            this.pComment.Size = new System.Drawing.Size(340, 60);
            this.pComment.TabIndex = 21;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(347, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(154, 15);
            this.label5.TabIndex = 20;
            this.label5.Text = "Comment (max 512 chars)";
            // 
            // lbDates
            // 
            this.lbDates.AutoSize = true;
            this.lbDates.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDates.ForeColor = System.Drawing.Color.Blue;
            this.lbDates.Location = new System.Drawing.Point(61, 114);
            this.lbDates.Name = "lbDates";
            this.lbDates.Size = new System.Drawing.Size(39, 15);
            this.lbDates.TabIndex = 19;
            this.lbDates.Text = "dates";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 15);
            this.label4.TabIndex = 18;
            this.label4.Text = "PMP #:";
            // 
            // lbFinalised
            // 
            this.lbFinalised.AutoSize = true;
            this.lbFinalised.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFinalised.ForeColor = System.Drawing.Color.Red;
            this.lbFinalised.Location = new System.Drawing.Point(58, 96);
            this.lbFinalised.Name = "lbFinalised";
            this.lbFinalised.Size = new System.Drawing.Size(69, 15);
            this.lbFinalised.TabIndex = 17;
            this.lbFinalised.Text = "is-finalised";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 15);
            this.label3.TabIndex = 16;
            this.label3.Text = "Profiles";
            // 
            // bPrint
            // 
            this.bPrint.Image = global::NorviDor.Properties.Resources.Print24;
            this.bPrint.Location = new System.Drawing.Point(573, 45);
            this.bPrint.Name = "bPrint";
            this.bPrint.Size = new System.Drawing.Size(117, 38);
            this.bPrint.TabIndex = 14;
            this.bPrint.Text = "Print";
            this.bPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bPrint.UseVisualStyleBackColor = true;
            this.bPrint.Click += new System.EventHandler(this.bPrint_Click);
            // 
            // bCancel
            // 
            this.bCancel.Image = global::NorviDor.Properties.Resources.Back24;
            this.bCancel.Location = new System.Drawing.Point(696, 5);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(118, 37);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Close";
            this.bCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bSaveProfile
            // 
            this.bSaveProfile.Image = global::NorviDor.Properties.Resources.Save24;
            this.bSaveProfile.Location = new System.Drawing.Point(573, 5);
            this.bSaveProfile.Name = "bSaveProfile";
            this.bSaveProfile.Size = new System.Drawing.Size(117, 37);
            this.bSaveProfile.TabIndex = 3;
            this.bSaveProfile.Text = "Save";
            this.bSaveProfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bSaveProfile.UseVisualStyleBackColor = true;
            this.bSaveProfile.Click += new System.EventHandler(this.bSaveProfile_Click);
            // 
            // bnDeleteProfile
            // 
            this.bnDeleteProfile.Image = global::NorviDor.Properties.Resources.Cut24;
            this.bnDeleteProfile.Location = new System.Drawing.Point(696, 45);
            this.bnDeleteProfile.Name = "bnDeleteProfile";
            this.bnDeleteProfile.Size = new System.Drawing.Size(117, 39);
            this.bnDeleteProfile.TabIndex = 13;
            this.bnDeleteProfile.Text = "Delete Profile";
            this.bnDeleteProfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bnDeleteProfile.UseVisualStyleBackColor = true;
            this.bnDeleteProfile.Click += new System.EventHandler(this.bnDeleteProfile_Click);
            // 
            // lbPMP
            // 
            this.lbPMP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPMP.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPMP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lbPMP.Location = new System.Drawing.Point(61, 130);
            this.lbPMP.Name = "lbPMP";
            this.lbPMP.Size = new System.Drawing.Size(119, 19);
            this.lbPMP.TabIndex = 12;
            this.lbPMP.Text = "*";
            // 
            // cbProfile
            // 
            this.cbProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfile.FormattingEnabled = true;
            this.cbProfile.Location = new System.Drawing.Point(61, 41);
            this.cbProfile.Name = "cbProfile";
            this.cbProfile.Size = new System.Drawing.Size(320, 23);
            this.cbProfile.TabIndex = 11;
            this.cbProfile.SelectedIndexChanged += new System.EventHandler(this.cbProfile_SelectedIndexChanged);
            // 
            // bnNew
            // 
            this.bnNew.Image = global::NorviDor.Properties.Resources.Copy24;
            this.bnNew.Location = new System.Drawing.Point(450, 4);
            this.bnNew.Name = "bnNew";
            this.bnNew.Size = new System.Drawing.Size(117, 39);
            this.bnNew.TabIndex = 10;
            this.bnNew.Text = "New Profile";
            this.bnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bnNew.UseVisualStyleBackColor = true;
            this.bnNew.Click += new System.EventHandler(this.bnNew_Click);
            // 
            // lbEditState
            // 
            this.lbEditState.AutoSize = true;
            this.lbEditState.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEditState.ForeColor = System.Drawing.Color.Blue;
            this.lbEditState.Location = new System.Drawing.Point(186, 96);
            this.lbEditState.Name = "lbEditState";
            this.lbEditState.Size = new System.Drawing.Size(95, 15);
            this.lbEditState.TabIndex = 9;
            this.lbEditState.Text = "profile modified";
            // 
            // bDown
            // 
            this.bDown.Location = new System.Drawing.Point(201, 5);
            this.bDown.Name = "bDown";
            this.bDown.Size = new System.Drawing.Size(53, 27);
            this.bDown.TabIndex = 8;
            this.bDown.Text = "Down";
            this.bDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bDown.UseVisualStyleBackColor = true;
            this.bDown.Visible = false;
            // 
            // bUp
            // 
            this.bUp.Location = new System.Drawing.Point(135, 5);
            this.bUp.Name = "bUp";
            this.bUp.Size = new System.Drawing.Size(53, 27);
            this.bUp.TabIndex = 7;
            this.bUp.Text = "Up";
            this.bUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bUp.UseVisualStyleBackColor = true;
            this.bUp.Visible = false;
            this.bUp.Click += new System.EventHandler(this.bUp_Click);
            // 
            // bDeleteRow
            // 
            this.bDeleteRow.Image = global::NorviDor.Properties.Resources.Cut24;
            this.bDeleteRow.Location = new System.Drawing.Point(704, 103);
            this.bDeleteRow.Name = "bDeleteRow";
            this.bDeleteRow.Size = new System.Drawing.Size(112, 39);
            this.bDeleteRow.TabIndex = 6;
            this.bDeleteRow.Text = "Delete Drug";
            this.bDeleteRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bDeleteRow.UseVisualStyleBackColor = true;
            this.bDeleteRow.Visible = false;
            this.bDeleteRow.Click += new System.EventHandler(this.bnDeleteRow_Click);
            // 
            // bAddFoil
            // 
            this.bAddFoil.Location = new System.Drawing.Point(252, 69);
            this.bAddFoil.Name = "bAddFoil";
            this.bAddFoil.Size = new System.Drawing.Size(75, 23);
            this.bAddFoil.TabIndex = 5;
            this.bAddFoil.Text = "Add Foil";
            this.bAddFoil.UseVisualStyleBackColor = true;
            this.bAddFoil.Click += new System.EventHandler(this.bAddFoil_Click);
            // 
            // cbFoil
            // 
            this.cbFoil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFoil.FormattingEnabled = true;
            this.cbFoil.Location = new System.Drawing.Point(61, 70);
            this.cbFoil.Name = "cbFoil";
            this.cbFoil.Size = new System.Drawing.Size(185, 23);
            this.cbFoil.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Foils";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dvProfile);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 156);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(816, 338);
            this.panel2.TabIndex = 2;
            // 
            // dvProfile
            // 
            this.dvProfile.AllowUserToAddRows = false;
            this.dvProfile.AllowUserToOrderColumns = true;
            this.dvProfile.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dvProfile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvProfile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.drugname,
            this.altname,
            this.drugphoto,
            this.Column4,
            this.Column5,
            this.Column1,
            this.Column2,
            this.Column3,
            this.dose1,
            this.dose2,
            this.dose3,
            this.dose4,
            this.Column7,
            this.Column8,
            this.Column6,
            this.Column11,
            this.Column9,
            this.FoilId,
            this.Column10,
            this.Column12,
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column16,
            this.Column17,
            this.Column18,
            this.Column19,
            this.Column20});
            this.dvProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvProfile.Location = new System.Drawing.Point(0, 0);
            this.dvProfile.Name = "dvProfile";
            this.dvProfile.Size = new System.Drawing.Size(816, 338);
            this.dvProfile.TabIndex = 3;
            // 
            // drugname
            // 
            this.drugname.DataPropertyName = "drugname";
            this.drugname.HeaderText = "Drug Name";
            this.drugname.Name = "drugname";
            this.drugname.Width = 120;
            // 
            // altname
            // 
            this.altname.DataPropertyName = "altname";
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.altname.DefaultCellStyle = dataGridViewCellStyle1;
            this.altname.HeaderText = "Generic Name";
            this.altname.Name = "altname";
            this.altname.Width = 120;
            // 
            // drugphoto
            // 
            this.drugphoto.DataPropertyName = "drugphoto";
            this.drugphoto.HeaderText = "Photo";
            this.drugphoto.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.drugphoto.Name = "drugphoto";
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "direction";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column4.HeaderText = "Directions";
            this.Column4.Name = "Column4";
            this.Column4.Width = 200;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "indications";
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column5.HeaderText = "Indications";
            this.Column5.Name = "Column5";
            this.Column5.Width = 200;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "colour";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column1.HeaderText = "Colour";
            this.Column1.Name = "Column1";
            this.Column1.Width = 60;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "shape";
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column2.HeaderText = "Shape";
            this.Column2.Name = "Column2";
            this.Column2.Width = 60;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "marking";
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column3.HeaderText = "Marking";
            this.Column3.Name = "Column3";
            this.Column3.Width = 60;
            // 
            // dose1
            // 
            this.dose1.DataPropertyName = "timeslot1";
            this.dose1.HeaderText = "B'fast";
            this.dose1.Name = "dose1";
            this.dose1.Width = 50;
            // 
            // dose2
            // 
            this.dose2.DataPropertyName = "timeslot2";
            this.dose2.HeaderText = "Lunch";
            this.dose2.Name = "dose2";
            this.dose2.Width = 50;
            // 
            // dose3
            // 
            this.dose3.DataPropertyName = "timeslot3";
            this.dose3.HeaderText = "Dinner";
            this.dose3.Name = "dose3";
            this.dose3.Width = 50;
            // 
            // dose4
            // 
            this.dose4.DataPropertyName = "timeslot4";
            this.dose4.HeaderText = "Bedtime";
            this.dose4.Name = "dose4";
            this.dose4.Width = 50;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "PatId";
            this.Column7.HeaderText = "PatId";
            this.Column7.Name = "Column7";
            this.Column7.Visible = false;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "DrugCode";
            this.Column8.HeaderText = "DrugCode";
            this.Column8.Name = "Column8";
            this.Column8.Visible = false;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "altbrands";
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column6.HeaderText = "Alt Brand";
            this.Column6.Name = "Column6";
            // 
            // Column11
            // 
            this.Column11.DataPropertyName = "prescriber";
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column11.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column11.HeaderText = "Prescriber";
            this.Column11.Name = "Column11";
            this.Column11.Width = 60;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "RowId";
            this.Column9.HeaderText = "RowId";
            this.Column9.Name = "Column9";
            this.Column9.Visible = false;
            // 
            // FoilId
            // 
            this.FoilId.DataPropertyName = "FoilId";
            this.FoilId.HeaderText = "FoilId";
            this.FoilId.Name = "FoilId";
            this.FoilId.Visible = false;
            // 
            // Column10
            // 
            this.Column10.DataPropertyName = "FoilName";
            this.Column10.HeaderText = "FoilName";
            this.Column10.Name = "Column10";
            this.Column10.Visible = false;
            // 
            // Column12
            // 
            this.Column12.DataPropertyName = "hasPhoto";
            this.Column12.HeaderText = "hasPhoto";
            this.Column12.Name = "Column12";
            this.Column12.Visible = false;
            // 
            // Column13
            // 
            this.Column13.DataPropertyName = "PackType";
            this.Column13.HeaderText = "PackType";
            this.Column13.Name = "Column13";
            this.Column13.Visible = false;
            // 
            // Column14
            // 
            this.Column14.DataPropertyName = "AdverseReactions";
            this.Column14.HeaderText = "AdverseReactions";
            this.Column14.Name = "Column14";
            this.Column14.Visible = false;
            // 
            // Column15
            // 
            this.Column15.DataPropertyName = "PackTypeOrder";
            this.Column15.HeaderText = "PackTypeOrder";
            this.Column15.Name = "Column15";
            this.Column15.Visible = false;
            // 
            // Column16
            // 
            this.Column16.DataPropertyName = "dz1";
            this.Column16.HeaderText = "dz1";
            this.Column16.Name = "Column16";
            this.Column16.Visible = false;
            // 
            // Column17
            // 
            this.Column17.DataPropertyName = "dz2";
            this.Column17.HeaderText = "dz2";
            this.Column17.Name = "Column17";
            this.Column17.Visible = false;
            // 
            // Column18
            // 
            this.Column18.DataPropertyName = "dz3";
            this.Column18.HeaderText = "dz3";
            this.Column18.Name = "Column18";
            this.Column18.Visible = false;
            // 
            // Column19
            // 
            this.Column19.DataPropertyName = "dz4";
            this.Column19.HeaderText = "dz4";
            this.Column19.Name = "Column19";
            this.Column19.Visible = false;
            // 
            // Column20
            // 
            this.Column20.DataPropertyName = "pmp_num";
            this.Column20.HeaderText = "pmp_num";
            this.Column20.Name = "Column20";
            this.Column20.Visible = false;
            // 
            // uEditProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uEditProfile";
            this.Size = new System.Drawing.Size(816, 494);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvProfile)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.ComboBox cbFoil;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bAddFoil;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dvProfile;
        private System.Windows.Forms.Button bDeleteRow;
        private System.Windows.Forms.Button bDown;
        private System.Windows.Forms.Button bUp;
        private System.Windows.Forms.Label lbEditState;
        private System.Windows.Forms.Button bSaveProfile;
        private System.Windows.Forms.Button bnNew;
        private System.Windows.Forms.ComboBox cbProfile;
        private System.Windows.Forms.Label lbPMP;
        private System.Windows.Forms.Button bnDeleteProfile;
        private System.Windows.Forms.Button bPrint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbFinalised;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbDates;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox pComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugname;
        private System.Windows.Forms.DataGridViewTextBoxColumn altname;
        private System.Windows.Forms.DataGridViewImageColumn drugphoto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dose1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dose2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dose3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dose4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn FoilId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column20;
    }
}
