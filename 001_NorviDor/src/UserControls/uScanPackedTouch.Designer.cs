namespace NorviDor.UserControls
{
    partial class uScanPackedTouch
    {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel3 = new System.Windows.Forms.Panel();
            this.bnFour = new System.Windows.Forms.Button();
            this.bnThree = new System.Windows.Forms.Button();
            this.bnTwo = new System.Windows.Forms.Button();
            this.bnOne = new System.Windows.Forms.Button();
            this.pNumWeek = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.bPackingSearch = new System.Windows.Forms.Button();
            this.pPatName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbFacilities = new System.Windows.Forms.ComboBox();
            this.pAPN = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pPatients = new System.Windows.Forms.DataGridView();
            this.LastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FacilityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Room = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Telephone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Action = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CompareKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InHospital = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Deceased = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pMed = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pMed2 = new System.Windows.Forms.DataGridView();
            this.sFoil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDrugName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sPhoto = new System.Windows.Forms.DataGridViewImageColumn();
            this.sPackType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sAppearance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDose1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDose2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDose3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDose4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDose5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDose6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDose7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sDose8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pMed3 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pDrugPacked = new System.Windows.Forms.TextBox();
            this.bConfirmPackedQty = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.pQtyPacked = new System.Windows.Forms.TextBox();
            this.pWarning = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pUnitDoseTimeslot = new System.Windows.Forms.ComboBox();
            this.pUnitDoseLabel = new System.Windows.Forms.Label();
            this.pNote = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pSelectedPatientName = new System.Windows.Forms.Label();
            this.pPackStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pPhoto = new System.Windows.Forms.PictureBox();
            this.pPacked = new System.Windows.Forms.ListView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.bRecordPacked = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Foil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DrugName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AltName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Photo = new System.Windows.Forms.DataGridViewImageColumn();
            this.PackType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Appearance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Direction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dose1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dose2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dose3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dose4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.APN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dose5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dose6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dose7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dose8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackingDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wFoil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDrugName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wPhoto = new System.Windows.Forms.DataGridViewImageColumn();
            this.wPackType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wAppearance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDose1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDose2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDose3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDose4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDose5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDose6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDose7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDose8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pNumWeek)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pPatients)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMed)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMed2)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMed3)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pPhoto)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.bnFour);
            this.panel3.Controls.Add(this.bnThree);
            this.panel3.Controls.Add(this.bnTwo);
            this.panel3.Controls.Add(this.bnOne);
            this.panel3.Controls.Add(this.pNumWeek);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.bPackingSearch);
            this.panel3.Controls.Add(this.pPatName);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.cbFacilities);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1463, 44);
            this.panel3.TabIndex = 78;
            // 
            // bnFour
            // 
            this.bnFour.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnFour.Location = new System.Drawing.Point(1330, 10);
            this.bnFour.Name = "bnFour";
            this.bnFour.Size = new System.Drawing.Size(40, 27);
            this.bnFour.TabIndex = 71;
            this.bnFour.Text = "4";
            this.bnFour.UseVisualStyleBackColor = true;
            this.bnFour.Click += new System.EventHandler(this.bnFour_Click);
            // 
            // bnThree
            // 
            this.bnThree.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnThree.Location = new System.Drawing.Point(1290, 10);
            this.bnThree.Name = "bnThree";
            this.bnThree.Size = new System.Drawing.Size(40, 27);
            this.bnThree.TabIndex = 70;
            this.bnThree.Text = "3";
            this.bnThree.UseVisualStyleBackColor = true;
            this.bnThree.Click += new System.EventHandler(this.bnThree_Click);
            // 
            // bnTwo
            // 
            this.bnTwo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnTwo.Location = new System.Drawing.Point(1250, 10);
            this.bnTwo.Name = "bnTwo";
            this.bnTwo.Size = new System.Drawing.Size(40, 27);
            this.bnTwo.TabIndex = 69;
            this.bnTwo.Text = "2";
            this.bnTwo.UseVisualStyleBackColor = true;
            this.bnTwo.Click += new System.EventHandler(this.bnTwo_Click);
            // 
            // bnOne
            // 
            this.bnOne.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnOne.Location = new System.Drawing.Point(1210, 10);
            this.bnOne.Name = "bnOne";
            this.bnOne.Size = new System.Drawing.Size(40, 27);
            this.bnOne.TabIndex = 68;
            this.bnOne.Text = "1";
            this.bnOne.UseVisualStyleBackColor = true;
            this.bnOne.Click += new System.EventHandler(this.bnOne_Click);
            // 
            // pNumWeek
            // 
            this.pNumWeek.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pNumWeek.Location = new System.Drawing.Point(1166, 10);
            this.pNumWeek.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.pNumWeek.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pNumWeek.Name = "pNumWeek";
            this.pNumWeek.Size = new System.Drawing.Size(47, 29);
            this.pNumWeek.TabIndex = 67;
            this.pNumWeek.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(901, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(259, 22);
            this.label7.TabIndex = 66;
            this.label7.Text = "Pack number of weeks ahead";
            // 
            // bPackingSearch
            // 
            this.bPackingSearch.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPackingSearch.Location = new System.Drawing.Point(790, 9);
            this.bPackingSearch.Name = "bPackingSearch";
            this.bPackingSearch.Size = new System.Drawing.Size(105, 29);
            this.bPackingSearch.TabIndex = 63;
            this.bPackingSearch.Text = "Search";
            this.bPackingSearch.UseVisualStyleBackColor = true;
            this.bPackingSearch.Click += new System.EventHandler(this.bPackingSearch_Click);
            // 
            // pPatName
            // 
            this.pPatName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pPatName.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPatName.Location = new System.Drawing.Point(606, 9);
            this.pPatName.Name = "pPatName";
            this.pPatName.Size = new System.Drawing.Size(178, 29);
            this.pPatName.TabIndex = 62;
            this.pPatName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pPatName_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(532, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 22);
            this.label3.TabIndex = 61;
            this.label3.Text = "Patient";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 22);
            this.label4.TabIndex = 0;
            this.label4.Text = "Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacilities.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new System.Drawing.Point(76, 9);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new System.Drawing.Size(450, 30);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 60;
            this.cbFacilities.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // pAPN
            // 
            this.pAPN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pAPN.Location = new System.Drawing.Point(55, 12);
            this.pAPN.Name = "pAPN";
            this.pAPN.Size = new System.Drawing.Size(140, 29);
            this.pAPN.TabIndex = 64;
            this.pAPN.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pAPN_KeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(6, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 22);
            this.label5.TabIndex = 62;
            this.label5.Text = "APN";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 44);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pPatients);
            this.splitContainer1.Panel1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1463, 544);
            this.splitContainer1.SplitterDistance = 329;
            this.splitContainer1.TabIndex = 80;
            // 
            // pPatients
            // 
            this.pPatients.AllowUserToAddRows = false;
            this.pPatients.AllowUserToDeleteRows = false;
            this.pPatients.AllowUserToOrderColumns = true;
            this.pPatients.AllowUserToResizeRows = false;
            this.pPatients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pPatients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LastName,
            this.FirstName,
            this.Id,
            this.FacilityName,
            this.Room,
            this.Telephone,
            this.Status,
            this.EventDate,
            this.Action,
            this.Title,
            this.CompareKey,
            this.InHospital,
            this.Deceased});
            this.pPatients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPatients.Location = new System.Drawing.Point(0, 0);
            this.pPatients.Name = "pPatients";
            this.pPatients.ReadOnly = true;
            this.pPatients.RowHeadersVisible = false;
            this.pPatients.RowTemplate.Height = 30;
            this.pPatients.Size = new System.Drawing.Size(329, 544);
            this.pPatients.TabIndex = 0;
            this.pPatients.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.pPatients_CellPainting);
            this.pPatients.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pPatients_CellClick);
            // 
            // LastName
            // 
            this.LastName.DataPropertyName = "LastName";
            this.LastName.HeaderText = "Last Name";
            this.LastName.Name = "LastName";
            this.LastName.ReadOnly = true;
            this.LastName.Width = 120;
            // 
            // FirstName
            // 
            this.FirstName.DataPropertyName = "FirstName";
            this.FirstName.HeaderText = "First Name";
            this.FirstName.Name = "FirstName";
            this.FirstName.ReadOnly = true;
            this.FirstName.Width = 120;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // FacilityName
            // 
            this.FacilityName.DataPropertyName = "FacilityName";
            this.FacilityName.HeaderText = "FacilityName";
            this.FacilityName.Name = "FacilityName";
            this.FacilityName.ReadOnly = true;
            this.FacilityName.Visible = false;
            // 
            // Room
            // 
            this.Room.DataPropertyName = "Room";
            this.Room.HeaderText = "Room";
            this.Room.Name = "Room";
            this.Room.ReadOnly = true;
            // 
            // Telephone
            // 
            this.Telephone.DataPropertyName = "Telephone";
            this.Telephone.HeaderText = "Telephone";
            this.Telephone.Name = "Telephone";
            this.Telephone.ReadOnly = true;
            this.Telephone.Visible = false;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Visible = false;
            // 
            // EventDate
            // 
            this.EventDate.DataPropertyName = "EventDate";
            this.EventDate.HeaderText = "EventDate";
            this.EventDate.Name = "EventDate";
            this.EventDate.ReadOnly = true;
            this.EventDate.Visible = false;
            // 
            // Action
            // 
            this.Action.DataPropertyName = "Action";
            this.Action.HeaderText = "Action";
            this.Action.Name = "Action";
            this.Action.ReadOnly = true;
            this.Action.Visible = false;
            // 
            // Title
            // 
            this.Title.DataPropertyName = "Title";
            this.Title.HeaderText = "Title";
            this.Title.Name = "Title";
            this.Title.ReadOnly = true;
            this.Title.Visible = false;
            // 
            // CompareKey
            // 
            this.CompareKey.DataPropertyName = "CompareKey";
            this.CompareKey.HeaderText = "CompareKey";
            this.CompareKey.Name = "CompareKey";
            this.CompareKey.ReadOnly = true;
            this.CompareKey.Visible = false;
            // 
            // InHospital
            // 
            this.InHospital.DataPropertyName = "InHospital";
            this.InHospital.HeaderText = "InHospital";
            this.InHospital.Name = "InHospital";
            this.InHospital.ReadOnly = true;
            this.InHospital.Visible = false;
            // 
            // Deceased
            // 
            this.Deceased.DataPropertyName = "Deceased";
            this.Deceased.HeaderText = "Deceased";
            this.Deceased.Name = "Deceased";
            this.Deceased.ReadOnly = true;
            this.Deceased.Visible = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.pPacked);
            this.splitContainer2.Panel2.Controls.Add(this.panel4);
            this.splitContainer2.Panel2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer2.Size = new System.Drawing.Size(1130, 544);
            this.splitContainer2.SplitterDistance = 302;
            this.splitContainer2.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 109);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1130, 193);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pMed);
            this.tabPage1.Location = new System.Drawing.Point(4, 31);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1122, 158);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Normal packing";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pMed
            // 
            this.pMed.AllowUserToAddRows = false;
            this.pMed.AllowUserToDeleteRows = false;
            this.pMed.AllowUserToResizeRows = false;
            this.pMed.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.pMed.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pMed.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Foil,
            this.DrugName,
            this.AltName,
            this.Photo,
            this.PackType,
            this.Appearance,
            this.Direction,
            this.Dose1,
            this.Dose2,
            this.Dose3,
            this.Dose4,
            this.APN,
            this.Dose5,
            this.Dose6,
            this.Dose7,
            this.Dose8,
            this.PackingDays});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pMed.DefaultCellStyle = dataGridViewCellStyle1;
            this.pMed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMed.Location = new System.Drawing.Point(3, 3);
            this.pMed.MultiSelect = false;
            this.pMed.Name = "pMed";
            this.pMed.ReadOnly = true;
            this.pMed.RowHeadersVisible = false;
            this.pMed.RowTemplate.Height = 30;
            this.pMed.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.pMed.Size = new System.Drawing.Size(1116, 152);
            this.pMed.TabIndex = 2;
            this.pMed.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.pMed_CellPainting);
            this.pMed.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pMed_CellClick);
            this.pMed.Resize += new System.EventHandler(this.pMed_Resize);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pMed2);
            this.tabPage2.Location = new System.Drawing.Point(4, 31);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1122, 158);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Separately packed (PRN, shortcourse, sinemet)";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pMed2
            // 
            this.pMed2.AllowUserToAddRows = false;
            this.pMed2.AllowUserToDeleteRows = false;
            this.pMed2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.pMed2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pMed2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sFoil,
            this.sDrugName,
            this.dataGridViewTextBoxColumn3,
            this.sPhoto,
            this.sPackType,
            this.sAppearance,
            this.sDirection,
            this.sDose1,
            this.sDose2,
            this.sDose3,
            this.sDose4,
            this.sDose5,
            this.sDose6,
            this.sDose7,
            this.sDose8,
            this.dataGridViewTextBoxColumn11});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pMed2.DefaultCellStyle = dataGridViewCellStyle2;
            this.pMed2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMed2.Location = new System.Drawing.Point(3, 3);
            this.pMed2.MultiSelect = false;
            this.pMed2.Name = "pMed2";
            this.pMed2.ReadOnly = true;
            this.pMed2.RowHeadersVisible = false;
            this.pMed2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.pMed2.Size = new System.Drawing.Size(1116, 152);
            this.pMed2.TabIndex = 3;
            this.pMed2.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.pMed_CellPainting);
            this.pMed2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pMed2_CellClick);
            // 
            // sFoil
            // 
            this.sFoil.DataPropertyName = "Route";
            this.sFoil.HeaderText = "Foil";
            this.sFoil.Name = "sFoil";
            this.sFoil.ReadOnly = true;
            this.sFoil.Width = 70;
            // 
            // sDrugName
            // 
            this.sDrugName.DataPropertyName = "DrugName";
            this.sDrugName.HeaderText = "Drug";
            this.sDrugName.Name = "sDrugName";
            this.sDrugName.ReadOnly = true;
            this.sDrugName.Width = 150;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "AltName";
            this.dataGridViewTextBoxColumn3.HeaderText = "Generic Name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            this.dataGridViewTextBoxColumn3.Width = 130;
            // 
            // sPhoto
            // 
            this.sPhoto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.sPhoto.DataPropertyName = "DrugPhoto";
            this.sPhoto.FillWeight = 80F;
            this.sPhoto.HeaderText = "Photo";
            this.sPhoto.Image = global::NorviDor.Properties.Resources.New24;
            this.sPhoto.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.sPhoto.Name = "sPhoto";
            this.sPhoto.ReadOnly = true;
            this.sPhoto.Width = 66;
            // 
            // sPackType
            // 
            this.sPackType.DataPropertyName = "zPackType";
            this.sPackType.HeaderText = "Pack Type";
            this.sPackType.Name = "sPackType";
            this.sPackType.ReadOnly = true;
            this.sPackType.Width = 70;
            // 
            // sAppearance
            // 
            this.sAppearance.DataPropertyName = "Appearance";
            this.sAppearance.HeaderText = "Appearance";
            this.sAppearance.Name = "sAppearance";
            this.sAppearance.ReadOnly = true;
            this.sAppearance.Width = 120;
            // 
            // sDirection
            // 
            this.sDirection.DataPropertyName = "Dir";
            this.sDirection.HeaderText = "Direction";
            this.sDirection.Name = "sDirection";
            this.sDirection.ReadOnly = true;
            this.sDirection.Width = 110;
            // 
            // sDose1
            // 
            this.sDose1.DataPropertyName = "timeslot1";
            this.sDose1.HeaderText = "TS1";
            this.sDose1.Name = "sDose1";
            this.sDose1.ReadOnly = true;
            this.sDose1.Width = 50;
            // 
            // sDose2
            // 
            this.sDose2.DataPropertyName = "timeslot2";
            this.sDose2.HeaderText = "TS2";
            this.sDose2.Name = "sDose2";
            this.sDose2.ReadOnly = true;
            this.sDose2.Width = 50;
            // 
            // sDose3
            // 
            this.sDose3.DataPropertyName = "timeslot3";
            this.sDose3.HeaderText = "TS3";
            this.sDose3.Name = "sDose3";
            this.sDose3.ReadOnly = true;
            this.sDose3.Width = 50;
            // 
            // sDose4
            // 
            this.sDose4.DataPropertyName = "timeslot4";
            this.sDose4.HeaderText = "TS4";
            this.sDose4.Name = "sDose4";
            this.sDose4.ReadOnly = true;
            this.sDose4.Width = 50;
            // 
            // sDose5
            // 
            this.sDose5.DataPropertyName = "timeslot5";
            this.sDose5.HeaderText = "TS5";
            this.sDose5.Name = "sDose5";
            this.sDose5.ReadOnly = true;
            this.sDose5.Width = 50;
            // 
            // sDose6
            // 
            this.sDose6.DataPropertyName = "timeslot6";
            this.sDose6.HeaderText = "TS6";
            this.sDose6.Name = "sDose6";
            this.sDose6.ReadOnly = true;
            this.sDose6.Width = 50;
            // 
            // sDose7
            // 
            this.sDose7.DataPropertyName = "timeslot7";
            this.sDose7.HeaderText = "TS7";
            this.sDose7.Name = "sDose7";
            this.sDose7.ReadOnly = true;
            this.sDose7.Width = 50;
            // 
            // sDose8
            // 
            this.sDose8.DataPropertyName = "timeslot8";
            this.sDose8.HeaderText = "TS8";
            this.sDose8.Name = "sDose8";
            this.sDose8.ReadOnly = true;
            this.sDose8.Width = 50;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "BatchNum";
            this.dataGridViewTextBoxColumn11.HeaderText = "APN";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Visible = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.pMed3);
            this.tabPage3.Location = new System.Drawing.Point(4, 31);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1122, 158);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "(Warfarin, S8)";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // pMed3
            // 
            this.pMed3.AllowUserToAddRows = false;
            this.pMed3.AllowUserToDeleteRows = false;
            this.pMed3.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.pMed3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pMed3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.wFoil,
            this.wDrugName,
            this.dataGridViewTextBoxColumn14,
            this.wPhoto,
            this.wPackType,
            this.wAppearance,
            this.wDirection,
            this.wDose1,
            this.wDose2,
            this.wDose3,
            this.wDose4,
            this.dataGridViewTextBoxColumn22,
            this.wDose5,
            this.wDose6,
            this.wDose7,
            this.wDose8});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pMed3.DefaultCellStyle = dataGridViewCellStyle3;
            this.pMed3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMed3.Location = new System.Drawing.Point(3, 3);
            this.pMed3.MultiSelect = false;
            this.pMed3.Name = "pMed3";
            this.pMed3.ReadOnly = true;
            this.pMed3.RowHeadersVisible = false;
            this.pMed3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.pMed3.Size = new System.Drawing.Size(1116, 152);
            this.pMed3.TabIndex = 3;
            this.pMed3.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.pMed_CellPainting);
            this.pMed3.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pMed3_CellClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1130, 109);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Khaki;
            this.panel2.Controls.Add(this.pDrugPacked);
            this.panel2.Controls.Add(this.bConfirmPackedQty);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.pQtyPacked);
            this.panel2.Controls.Add(this.pWarning);
            this.panel2.Controls.Add(this.pAPN);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(99, 64);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1031, 45);
            this.panel2.TabIndex = 1;
            // 
            // pDrugPacked
            // 
            this.pDrugPacked.Location = new System.Drawing.Point(202, 12);
            this.pDrugPacked.Name = "pDrugPacked";
            this.pDrugPacked.ReadOnly = true;
            this.pDrugPacked.Size = new System.Drawing.Size(331, 29);
            this.pDrugPacked.TabIndex = 69;
            // 
            // bConfirmPackedQty
            // 
            this.bConfirmPackedQty.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bConfirmPackedQty.Location = new System.Drawing.Point(645, 3);
            this.bConfirmPackedQty.Name = "bConfirmPackedQty";
            this.bConfirmPackedQty.Size = new System.Drawing.Size(169, 43);
            this.bConfirmPackedQty.TabIndex = 68;
            this.bConfirmPackedQty.Text = "Packed";
            this.bConfirmPackedQty.UseVisualStyleBackColor = true;
            this.bConfirmPackedQty.Click += new System.EventHandler(this.bConfirmPackedQty_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(539, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 22);
            this.label6.TabIndex = 67;
            this.label6.Text = "Qty";
            // 
            // pQtyPacked
            // 
            this.pQtyPacked.Location = new System.Drawing.Point(584, 12);
            this.pQtyPacked.Name = "pQtyPacked";
            this.pQtyPacked.Size = new System.Drawing.Size(60, 29);
            this.pQtyPacked.TabIndex = 66;
            this.pQtyPacked.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pQtyPacked_KeyUp);
            // 
            // pWarning
            // 
            this.pWarning.AutoSize = true;
            this.pWarning.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pWarning.ForeColor = System.Drawing.Color.Red;
            this.pWarning.Location = new System.Drawing.Point(820, 18);
            this.pWarning.Name = "pWarning";
            this.pWarning.Size = new System.Drawing.Size(19, 19);
            this.pWarning.TabIndex = 65;
            this.pWarning.Text = "?";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.pUnitDoseTimeslot);
            this.panel6.Controls.Add(this.pUnitDoseLabel);
            this.panel6.Controls.Add(this.pNote);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Controls.Add(this.pSelectedPatientName);
            this.panel6.Controls.Add(this.pPackStartDate);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(99, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1031, 64);
            this.panel6.TabIndex = 7;
            // 
            // pUnitDoseTimeslot
            // 
            this.pUnitDoseTimeslot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pUnitDoseTimeslot.Font = new System.Drawing.Font("Arial", 14F);
            this.pUnitDoseTimeslot.FormattingEnabled = true;
            this.pUnitDoseTimeslot.Location = new System.Drawing.Point(358, 29);
            this.pUnitDoseTimeslot.Name = "pUnitDoseTimeslot";
            this.pUnitDoseTimeslot.Size = new System.Drawing.Size(163, 30);
            this.pUnitDoseTimeslot.TabIndex = 10;
            this.pUnitDoseTimeslot.Visible = false;
            this.pUnitDoseTimeslot.SelectedIndexChanged += new System.EventHandler(this.pUnitDoseTimeslot_SelectedIndexChanged);
            // 
            // pUnitDoseLabel
            // 
            this.pUnitDoseLabel.AutoSize = true;
            this.pUnitDoseLabel.Font = new System.Drawing.Font("Arial", 12F);
            this.pUnitDoseLabel.Location = new System.Drawing.Point(354, 4);
            this.pUnitDoseLabel.Name = "pUnitDoseLabel";
            this.pUnitDoseLabel.Size = new System.Drawing.Size(66, 18);
            this.pUnitDoseLabel.TabIndex = 9;
            this.pUnitDoseLabel.Text = "Timeslot";
            this.pUnitDoseLabel.Visible = false;
            // 
            // pNote
            // 
            this.pNote.Enabled = false;
            this.pNote.Location = new System.Drawing.Point(571, 11);
            this.pNote.Multiline = true;
            this.pNote.Name = "pNote";
            this.pNote.Size = new System.Drawing.Size(262, 44);
            this.pNote.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(519, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 18);
            this.label8.TabIndex = 5;
            this.label8.Text = "Notes";
            // 
            // pSelectedPatientName
            // 
            this.pSelectedPatientName.AutoSize = true;
            this.pSelectedPatientName.BackColor = System.Drawing.Color.Transparent;
            this.pSelectedPatientName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pSelectedPatientName.Location = new System.Drawing.Point(6, 7);
            this.pSelectedPatientName.Name = "pSelectedPatientName";
            this.pSelectedPatientName.Size = new System.Drawing.Size(110, 19);
            this.pSelectedPatientName.TabIndex = 1;
            this.pSelectedPatientName.Text = "Patient Name";
            // 
            // pPackStartDate
            // 
            this.pPackStartDate.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPackStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pPackStartDate.Location = new System.Drawing.Point(202, 29);
            this.pPackStartDate.Name = "pPackStartDate";
            this.pPackStartDate.Size = new System.Drawing.Size(150, 29);
            this.pPackStartDate.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(195, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "Pack Start Date (1st week)";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.pPhoto);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(99, 109);
            this.panel5.TabIndex = 6;
            // 
            // pPhoto
            // 
            this.pPhoto.Location = new System.Drawing.Point(8, 8);
            this.pPhoto.Name = "pPhoto";
            this.pPhoto.Size = new System.Drawing.Size(79, 68);
            this.pPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pPhoto.TabIndex = 5;
            this.pPhoto.TabStop = false;
            // 
            // pPacked
            // 
            this.pPacked.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPacked.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPacked.FullRowSelect = true;
            this.pPacked.Location = new System.Drawing.Point(0, 50);
            this.pPacked.MultiSelect = false;
            this.pPacked.Name = "pPacked";
            this.pPacked.Size = new System.Drawing.Size(1130, 188);
            this.pPacked.TabIndex = 3;
            this.pPacked.UseCompatibleStateImageBehavior = false;
            this.pPacked.View = System.Windows.Forms.View.Details;
            this.pPacked.SelectedIndexChanged += new System.EventHandler(this.pPacked_SelectedIndexChanged);
            this.pPacked.DoubleClick += new System.EventHandler(this.pPacked_DoubleClick);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.bRecordPacked);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1130, 50);
            this.panel4.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(154, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(278, 22);
            this.label2.TabIndex = 1;
            this.label2.Text = "Double click to remove an entry.";
            // 
            // bRecordPacked
            // 
            this.bRecordPacked.Location = new System.Drawing.Point(3, 3);
            this.bRecordPacked.Name = "bRecordPacked";
            this.bRecordPacked.Size = new System.Drawing.Size(140, 33);
            this.bRecordPacked.TabIndex = 0;
            this.bRecordPacked.Text = "Record Packed";
            this.bRecordPacked.UseVisualStyleBackColor = true;
            this.bRecordPacked.Click += new System.EventHandler(this.bRecordPacked_Click);
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewImageColumn3.DataPropertyName = "DrugPhoto";
            this.dataGridViewImageColumn3.FillWeight = 80F;
            this.dataGridViewImageColumn3.HeaderText = "Photo";
            this.dataGridViewImageColumn3.Image = global::NorviDor.Properties.Resources.New24;
            this.dataGridViewImageColumn3.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            // 
            // Foil
            // 
            this.Foil.DataPropertyName = "Route";
            this.Foil.HeaderText = "Foil";
            this.Foil.Name = "Foil";
            this.Foil.ReadOnly = true;
            this.Foil.Width = 80;
            // 
            // DrugName
            // 
            this.DrugName.DataPropertyName = "DrugName";
            this.DrugName.HeaderText = "Drug";
            this.DrugName.Name = "DrugName";
            this.DrugName.ReadOnly = true;
            this.DrugName.Width = 180;
            // 
            // AltName
            // 
            this.AltName.DataPropertyName = "AltName";
            this.AltName.HeaderText = "Generic Name";
            this.AltName.Name = "AltName";
            this.AltName.ReadOnly = true;
            this.AltName.Visible = false;
            this.AltName.Width = 150;
            // 
            // Photo
            // 
            this.Photo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Photo.DataPropertyName = "DrugPhoto";
            this.Photo.FillWeight = 80F;
            this.Photo.HeaderText = "Photo";
            this.Photo.Image = global::NorviDor.Properties.Resources.New24;
            this.Photo.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Photo.Name = "Photo";
            this.Photo.ReadOnly = true;
            this.Photo.Width = 66;
            // 
            // PackType
            // 
            this.PackType.DataPropertyName = "zPackType";
            this.PackType.HeaderText = "Pack Type";
            this.PackType.Name = "PackType";
            this.PackType.ReadOnly = true;
            this.PackType.Width = 80;
            // 
            // Appearance
            // 
            this.Appearance.DataPropertyName = "Appearance";
            this.Appearance.HeaderText = "Appearance";
            this.Appearance.Name = "Appearance";
            this.Appearance.ReadOnly = true;
            this.Appearance.Visible = false;
            this.Appearance.Width = 150;
            // 
            // Direction
            // 
            this.Direction.DataPropertyName = "Dir";
            this.Direction.HeaderText = "Direction";
            this.Direction.Name = "Direction";
            this.Direction.ReadOnly = true;
            this.Direction.Width = 150;
            // 
            // Dose1
            // 
            this.Dose1.DataPropertyName = "Dose1z";
            this.Dose1.HeaderText = "B\'fast";
            this.Dose1.Name = "Dose1";
            this.Dose1.ReadOnly = true;
            this.Dose1.Width = 70;
            // 
            // Dose2
            // 
            this.Dose2.DataPropertyName = "Dose2z";
            this.Dose2.HeaderText = "Lunch";
            this.Dose2.Name = "Dose2";
            this.Dose2.ReadOnly = true;
            this.Dose2.Width = 70;
            // 
            // Dose3
            // 
            this.Dose3.DataPropertyName = "Dose3z";
            this.Dose3.HeaderText = "Dinner";
            this.Dose3.Name = "Dose3";
            this.Dose3.ReadOnly = true;
            this.Dose3.Width = 70;
            // 
            // Dose4
            // 
            this.Dose4.DataPropertyName = "Dose4z";
            this.Dose4.HeaderText = "Bedtime";
            this.Dose4.Name = "Dose4";
            this.Dose4.ReadOnly = true;
            this.Dose4.Width = 70;
            // 
            // APN
            // 
            this.APN.DataPropertyName = "BatchNum";
            this.APN.HeaderText = "APN";
            this.APN.Name = "APN";
            this.APN.ReadOnly = true;
            this.APN.Visible = false;
            // 
            // Dose5
            // 
            this.Dose5.DataPropertyName = "Dose5z";
            this.Dose5.HeaderText = "";
            this.Dose5.Name = "Dose5";
            this.Dose5.ReadOnly = true;
            this.Dose5.Width = 70;
            // 
            // Dose6
            // 
            this.Dose6.DataPropertyName = "Dose6z";
            this.Dose6.HeaderText = "";
            this.Dose6.Name = "Dose6";
            this.Dose6.ReadOnly = true;
            this.Dose6.Width = 70;
            // 
            // Dose7
            // 
            this.Dose7.DataPropertyName = "Dose7z";
            this.Dose7.HeaderText = "";
            this.Dose7.Name = "Dose7";
            this.Dose7.ReadOnly = true;
            this.Dose7.Width = 70;
            // 
            // Dose8
            // 
            this.Dose8.DataPropertyName = "Dose8z";
            this.Dose8.HeaderText = "";
            this.Dose8.Name = "Dose8";
            this.Dose8.ReadOnly = true;
            this.Dose8.Width = 70;
            // 
            // PackingDays
            // 
            this.PackingDays.DataPropertyName = "PackingDays";
            this.PackingDays.HeaderText = "Packing Days";
            this.PackingDays.Name = "PackingDays";
            this.PackingDays.ReadOnly = true;
            // 
            // wFoil
            // 
            this.wFoil.DataPropertyName = "Route";
            this.wFoil.HeaderText = "Foil";
            this.wFoil.Name = "wFoil";
            this.wFoil.ReadOnly = true;
            this.wFoil.Width = 80;
            // 
            // wDrugName
            // 
            this.wDrugName.DataPropertyName = "DrugName";
            this.wDrugName.HeaderText = "Drug";
            this.wDrugName.Name = "wDrugName";
            this.wDrugName.ReadOnly = true;
            this.wDrugName.Width = 180;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "AltName";
            this.dataGridViewTextBoxColumn14.HeaderText = "Generic Name";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Visible = false;
            this.dataGridViewTextBoxColumn14.Width = 150;
            // 
            // wPhoto
            // 
            this.wPhoto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.wPhoto.DataPropertyName = "DrugPhoto";
            this.wPhoto.FillWeight = 80F;
            this.wPhoto.HeaderText = "Photo";
            this.wPhoto.Image = global::NorviDor.Properties.Resources.New24;
            this.wPhoto.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.wPhoto.Name = "wPhoto";
            this.wPhoto.ReadOnly = true;
            this.wPhoto.Width = 66;
            // 
            // wPackType
            // 
            this.wPackType.DataPropertyName = "zPackType";
            this.wPackType.HeaderText = "Pack Type";
            this.wPackType.Name = "wPackType";
            this.wPackType.ReadOnly = true;
            this.wPackType.Width = 80;
            // 
            // wAppearance
            // 
            this.wAppearance.DataPropertyName = "Appearance";
            this.wAppearance.HeaderText = "Appearance";
            this.wAppearance.Name = "wAppearance";
            this.wAppearance.ReadOnly = true;
            this.wAppearance.Width = 150;
            // 
            // wDirection
            // 
            this.wDirection.DataPropertyName = "Dir";
            this.wDirection.HeaderText = "Direction";
            this.wDirection.Name = "wDirection";
            this.wDirection.ReadOnly = true;
            this.wDirection.Width = 120;
            // 
            // wDose1
            // 
            this.wDose1.DataPropertyName = "Dose1z";
            this.wDose1.HeaderText = "B\'fast";
            this.wDose1.Name = "wDose1";
            this.wDose1.ReadOnly = true;
            this.wDose1.Width = 60;
            // 
            // wDose2
            // 
            this.wDose2.DataPropertyName = "Dose2z";
            this.wDose2.HeaderText = "Lunch";
            this.wDose2.Name = "wDose2";
            this.wDose2.ReadOnly = true;
            this.wDose2.Width = 60;
            // 
            // wDose3
            // 
            this.wDose3.DataPropertyName = "Dose3z";
            this.wDose3.HeaderText = "Dinner";
            this.wDose3.Name = "wDose3";
            this.wDose3.ReadOnly = true;
            this.wDose3.Width = 60;
            // 
            // wDose4
            // 
            this.wDose4.DataPropertyName = "Dose4z";
            this.wDose4.HeaderText = "Bedtime";
            this.wDose4.Name = "wDose4";
            this.wDose4.ReadOnly = true;
            this.wDose4.Width = 60;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.DataPropertyName = "BatchNum";
            this.dataGridViewTextBoxColumn22.HeaderText = "APN";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            this.dataGridViewTextBoxColumn22.Visible = false;
            // 
            // wDose5
            // 
            this.wDose5.DataPropertyName = "Dose5z";
            this.wDose5.HeaderText = "";
            this.wDose5.Name = "wDose5";
            this.wDose5.ReadOnly = true;
            // 
            // wDose6
            // 
            this.wDose6.DataPropertyName = "Dose6z";
            this.wDose6.HeaderText = "";
            this.wDose6.Name = "wDose6";
            this.wDose6.ReadOnly = true;
            // 
            // wDose7
            // 
            this.wDose7.DataPropertyName = "Dose7z";
            this.wDose7.HeaderText = "";
            this.wDose7.Name = "wDose7";
            this.wDose7.ReadOnly = true;
            // 
            // wDose8
            // 
            this.wDose8.DataPropertyName = "Dose8z";
            this.wDose8.HeaderText = "";
            this.wDose8.Name = "wDose8";
            this.wDose8.ReadOnly = true;
            // 
            // uScanPackedTouch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel3);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uScanPackedTouch";
            this.Size = new System.Drawing.Size(1463, 588);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pNumWeek)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pPatients)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pMed)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pMed2)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pMed3)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pPhoto)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button bPackingSearch;
        private System.Windows.Forms.TextBox pPatName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbFacilities;
        private System.Windows.Forms.TextBox pAPN;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView pMed;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label pSelectedPatientName;
        private System.Windows.Forms.DateTimePicker pPackStartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label pWarning;
        private System.Windows.Forms.DataGridView pPatients;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button bRecordPacked;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button bConfirmPackedQty;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox pQtyPacked;
        private System.Windows.Forms.TextBox pDrugPacked;
        private System.Windows.Forms.ListView pPacked;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pPhoto;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView pMed2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView pMed3;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn sFoil;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDrugName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewImageColumn sPhoto;
        private System.Windows.Forms.DataGridViewTextBoxColumn sPackType;
        private System.Windows.Forms.DataGridViewTextBoxColumn sAppearance;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDose1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDose2;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDose3;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDose4;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDose5;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDose6;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDose7;
        private System.Windows.Forms.DataGridViewTextBoxColumn sDose8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.NumericUpDown pNumWeek;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn FacilityName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Room;
        private System.Windows.Forms.DataGridViewTextBoxColumn Telephone;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Action;
        private System.Windows.Forms.DataGridViewTextBoxColumn Title;
        private System.Windows.Forms.DataGridViewTextBoxColumn CompareKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn InHospital;
        private System.Windows.Forms.DataGridViewTextBoxColumn Deceased;
        private System.Windows.Forms.Button bnOne;
        private System.Windows.Forms.Button bnTwo;
        private System.Windows.Forms.Button bnThree;
        private System.Windows.Forms.Button bnFour;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox pNote;
        private System.Windows.Forms.Label pUnitDoseLabel;
        private System.Windows.Forms.ComboBox pUnitDoseTimeslot;
        private System.Windows.Forms.DataGridViewTextBoxColumn Foil;
        private System.Windows.Forms.DataGridViewTextBoxColumn DrugName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AltName;
        private System.Windows.Forms.DataGridViewImageColumn Photo;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Appearance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Direction;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dose1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dose2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dose3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dose4;
        private System.Windows.Forms.DataGridViewTextBoxColumn APN;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dose5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dose6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dose7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dose8;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackingDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn wFoil;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDrugName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewImageColumn wPhoto;
        private System.Windows.Forms.DataGridViewTextBoxColumn wPackType;
        private System.Windows.Forms.DataGridViewTextBoxColumn wAppearance;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDose1;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDose2;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDose3;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDose4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDose5;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDose6;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDose7;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDose8;
    }
}
