/*
 * Provides three imports into the drug database: a monthly drug update read from XML, a zip of
 * drug photos matched to existing drugs, and a medicine text or CSV file handed to a separate
 * importer. For the XML update, bnLoad_Click parses the file into the shared set field. It then
 * runs Import, which creates or updates Drug rows, unless only the APN update is ticked, and
 * finally runs ImportDrugAPN, which rebuilds the drugapn table. The XML steps and the photo import
 * run on the UI thread and call Application.DoEvents so labels and previews repaint during their
 * loops. The constructor shows the last update date and applies permission and role rules to the
 * controls.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace NorviDor
{
	public class fmImportFromXML : Syncfusion.Windows.Forms.MetroForm
	{
		private NorviDor.fmPopup fmSplash;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbDrugName;
		private System.Windows.Forms.CheckBox pUpdateWholeDrugFiles;
    private System.Windows.Forms.CheckBox pOnlyUpdateDrugAPN;
    private Syncfusion.Windows.Forms.ButtonAdv btnImportMonthlyDrugUpdate;
    private Syncfusion.Windows.Forms.ButtonAdv buttonAdv1;
    private Syncfusion.Windows.Forms.ButtonAdv btnImportMedicineFile;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    /// <summary>
    /// Holds the parsed XML; ConvertToDataSet fills it by ref in bnLoad_Click, and _Import reads
    /// the same field.
    /// </summary>
    private System.Data.DataSet set = new DataSet();
    private GroupBox gCybeLixMedicineFile;
    private Label lbInfo;
    /// <summary>
    /// Shared by all instances; it records per-row APN failures and a trace line for each new or
    /// updated drug.
    /// </summary>
    private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();




    /// <summary>
    /// The preview box and labels start blank and are only filled while an import runs; permissions
    /// are applied after InitializeComponent because they act on the created controls.
    /// </summary>
    public fmImportFromXML()
		{
			InitializeComponent();
      pictureBox1.Visible = false;
      lbDrugName.Text = "";
      lbInfo.Text = "";



      Drug authorisedMedicine =  Drug.FindFirstAuthorisedMedicine();
      // The date is shown day first (dd/MM/yyyy); with no authorised medicine found, lbInfo stays
      // empty.
      if (authorisedMedicine != null) lbInfo.Text = string.Format("Last update: {0}", authorisedMedicine.AuthorisedDateTime.ToString("dd/MM/yyyy"));

      PermissionControl.Permission p = new PermissionControl.Permission(this, fmPPP.userSettings.ForBelveNix, fmPPP.userSettings.ForCybeLix);
      p.ApplyPermissions(this);
      Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
    }

    private void bnLoad_Click(object sender, System.EventArgs e)
		{
      // Builds a path such as LocalApplicationData\<company name>\download and creates it if
      // absent, so the dialog opens in a folder that exists.
      string folder = string.Format(@"{0}\{1}\download", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
      openFileDialog1.Filter = "XML files|*.xml";

      if (!Directory.Exists(folder))
      {
        Directory.CreateDirectory(folder);
      }

      openFileDialog1.InitialDirectory = folder;

      if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
        string filename = openFileDialog1.FileName;

        // The button is disabled and the control box hidden so the user can neither start a second
        // import nor close the form mid-run; every path below disposes the form rather than
        // re-enabling them.
        btnImportMonthlyDrugUpdate.Enabled = false;
        this.ControlBox = false;

        string data = NorviDor.Objs.IOObj.GetFileData(filename);
        // An unreadable file or XML that does not convert stops here, before any database change.
        if (String.IsNullOrEmpty(data)) {
          MessageBox.Show("Can not read data from xml file", "Error");
          this.Dispose();
          return;
        }
        if (!Utils.ConvertToDataSet(data, ref set))
        {
          MessageBox.Show("Incorrect xml format for drug data", "Error");
          this.Dispose();
          return;
        }


        DateTime dt = DateTime.Now;
        // The event is recorded before the import starts, so it is logged even when Import later
        // fails.
        NorviDor.Models.EventUtils.Add(string.Format("Importing drugs ({0})", openFileDialog1.FileName), Consts.CATEGORY_SYSTEM, Consts.ACT_IMPORT_DRUG);

        // With "Only update DRUG APN" ticked, drug rows are not touched and only the APN step
        // runs; if Import returns false, the APN step is skipped as well.
        if (!pOnlyUpdateDrugAPN.Checked) {
          if (!Import(set, pUpdateWholeDrugFiles.Checked))
          {
            this.Dispose();
            return;
          }
        }

        // Import drug APN
        ImportDrugAPN(set);

        MessageBox.Show("Import complete!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        this.Dispose();

        try
        {
          System.IO.File.Delete(filename);
          filename = filename.Replace(".xml", ".zip");
          if (System.IO.File.Exists(filename)) System.IO.File.Delete(filename);
        }
        catch { }
			}
		}

    /// <summary>
    /// Returns at once when the file has no "drugapn" table. Otherwise it empties the drugapn table
    /// and re-adds one record per row whose DRUGCODE matches an existing drug. Because the table
    /// was just cleared, the lookup only finds a record when the file repeats a code and APN pair,
    /// and then the later row rewrites the earlier one.
    /// </summary>
    private void ImportDrugAPN(DataSet set)
    {
      if (!set.Tables.Contains("drugapn")) return;

      fmPopup fmSplash = new fmPopup("Import Drug APN", "Importing...");
      fmSplash.Show();

      try
      {

        // If this delete throws, the finally block still closes the splash and the exception
        // reaches bnLoad_Click.
        deleteRecordsInDrugAPNTable();

        DataTable table = set.Tables["drugapn"];
        fmSplash.Max = table.Rows.Count;
        fmSplash.Min = 0;

        foreach (DataRow row in table.Rows)
        {
          fmSplash.Value += 1;

          try
          {
            string DRUGCODE = Utils.ToZ(row, "DRUGCODE");
            string DRUGAPN = Utils.ToZ(row, "DRUGAPN");

            // Get drug details
            Drug drug = Drug.FindByCode2(DRUGCODE);
            // Rows whose code matches no drug are skipped without logging, so they are lost from
            // the rebuilt table.
            if (drug == null) continue;

            fmSplash.Label = string.Format("Importing APN for {0}...", drug.Name);

            NorviDor.Models.DrugAPN drugApn = NorviDor.Models.DrugAPN.FindByCodeAndAPN(DRUGCODE, DRUGAPN);
            if (drugApn == null)
            {
              drugApn = new NorviDor.Models.DrugAPN();
              drugApn.APN = DRUGAPN;
              drugApn.Code = DRUGCODE;
              drugApn.Drug = drug;
              drugApn.SmartSave();
            }
            else
            {
              drugApn.Drug = drug;
              drugApn.SmartSave();
            }
          }
          catch (Exception ex)
          {
            // A failing row is logged and the loop moves on, so one bad row does not stop the
            // rest.
            logger.Error(ex.Message);
          }
        }

      }
      finally
      {
        fmSplash.Dispose();
      }
    }

    /// <summary>
    /// Removes every row of drugapn with no filter, using the connection from Utils.GetConnection.
    /// </summary>
    private void deleteRecordsInDrugAPNTable()
    {
      System.Data.IDbConnection conn = Utils.GetConnection();
      System.Data.IDbCommand cm = conn.CreateCommand();
      cm.CommandText = "delete from drugapn";
      cm.ExecuteNonQuery();
      cm.Dispose();
    }

    /// <summary>
    /// Deletes only drug rows where both productcode and formcode are set; drugs missing either
    /// value stay.
    /// </summary>
    private void deleteMIMSDrugs() {
      System.Data.IDbConnection conn = Utils.GetConnection();
      System.Data.IDbCommand cm = conn.CreateCommand();
      cm.CommandText = "delete from drug where productcode is not null and formcode is not null";
      cm.ExecuteNonQuery();
      cm.Dispose();
    }


    /// <summary>
    /// Scans every row of the "drug" table and looks each up by its code. An unknown code becomes a
    /// new Drug with all columns copied and a fresh id, while a known code is overwritten only when
    /// isUpdateExisting is true. Any exception ends the loop, shows the message and returns false,
    /// and rows already saved stay saved.
    /// </summary>
    private bool Import(DataSet drugDataSet, bool isUpdateExisting)
    {
      bool flag = true;


      NorviDor.fmPopup progress = new NorviDor.fmPopup("Import New Drugs", "Importing...");
      progress.Show();

      try
      {
        progress.Max = drugDataSet.Tables["drug"].Rows.Count;
        progress.Min = 0;
        progress.Value = 0;

        int numRecs = drugDataSet.Tables["drug"].Rows.Count;

        foreach (DataRow row in drugDataSet.Tables["drug"].Rows)
        {
          progress.Value += 1;

          // Value is raised before the text is built, so the first row reads like "Checking 1/120
          // - <name>".
          lbDrugName.Text = string.Format("Checking {0}/{1} - {2}", progress.Value, numRecs, row["dname"].ToString());


          Drug drugEntity = Drug.FindByCode2(row["code"].ToString());
          if (drugEntity == null)
          {
            logger.Trace("new drug {0}", row["dname"].ToString());
            progress.Label = string.Format("Importing drug {0}...", row["dname"].ToString());

            Drug drugEntity1 = new Drug();
            drugEntity1.Code = row["code"].ToString();
            drugEntity1.Name = row["dname"].ToString();
            drugEntity1.Supplier = row["supplier"].ToString();
            drugEntity1.Type = row["dType"].ToString();
            drugEntity1.Colour = row["colour"].ToString();
            drugEntity1.Shape = row["shape"].ToString();
            drugEntity1.Marking = row["marking"].ToString();
            drugEntity1.Genname = row["genname"].ToString();
            drugEntity1.Presentation = row["presentation"].ToString();
            drugEntity1.Direction = row["direction"].ToString();
            drugEntity1.Mims_filename = row["mims_filename"].ToString();
            drugEntity1.Productcode = Utils.ToI(row, "productcode");
            drugEntity1.Mancode = Utils.ToI(row, "mancode");
            drugEntity1.Formcode = Utils.ToI(row, "formcode");
            drugEntity1.Packcode = Utils.ToI(row, "packcode");
            drugEntity1.Itemcode = Utils.ToI(row, "itemcode");
            drugEntity1.Acsort = Utils.ToI(row, "acsort");
            drugEntity1.AltBrands = Utils.ToZ(row, "altbrands");
            drugEntity1.Austr = Utils.ToAustr(row, "austr");
            drugEntity1.DrugPhotoName = Utils.ToZ(row, "drugphotoname");
            drugEntity1.Warning = Utils.ToZ(row, "WARNING");
            // Presentation is assigned again here from the upper-case column, so this value is the
            // one saved.
            drugEntity1.Presentation = Utils.ToZ(row, "PRESENTATION");
            drugEntity1.DoNotCrush = Utils.ToSmallInt(row, "DONOTCRUSH");
            drugEntity1.APNCode = Utils.ToZ(row, "APNCODE");
            drugEntity1.TradeName = Utils.ToZ(row, "TRADENAME");
            drugEntity1.Formulation = Utils.ToZ(row, "FORMULATION");
            drugEntity1.Strength = Utils.ToZ(row, "STRENGTH");
            drugEntity1.GenericCode = Utils.ToZ(row, "GENERICCODE");
            drugEntity1.Schedule = Utils.ToZ(row, "SCHEDULE");
            drugEntity1.Cytotoxic = Utils.ToSmallInt(row, "CYTOTOXIC");
            drugEntity1.GenericSubstituteFlag = Utils.ToZ(row, "GENSUBFLAG");
            drugEntity1.PackSize = Utils.ToI(row, "pack_size");
            // The image is copied only when the cell holds a value; otherwise the new drug keeps
            // no image.
            if (row["image"] != DBNull.Value)
            {
              drugEntity1.Image = (byte[])row["image"];
            }
            drugEntity1.Status = row["status"].ToString();
            // The id comes from Utils.GetNextID with the drug key before the insert, so
            // CreateAndFlush writes a row with that id.
            drugEntity1.Id = Utils.GetNextID(Consts.KEY_DRUG);
            drugEntity1.CreateAndFlush();
            progress.Label = drugEntity1.Name;
            // Clearing the image and reference after the save stops this object from holding the
            // photo bytes for the rest of the loop.
            drugEntity1.Image = null;
            drugEntity1 = null;

          }
          else
          {
            // When unticked, existing drugs are still scanned and counted but left unchanged. The
            // update keeps Code, id and the numeric product, manufacturer, form, pack, item and
            // sort codes.
            if (isUpdateExisting)
            {
              logger.Trace("update drug {0}", row["dname"].ToString());
              progress.Label = string.Format("Update drug {0}...", row["dname"].ToString());

              Drug drugEntity2 = drugEntity;
              drugEntity2.Name = row["dname"].ToString();
              drugEntity2.Supplier = row["supplier"].ToString();
              drugEntity2.Type = row["dType"].ToString();
              drugEntity2.Colour = row["colour"].ToString();
              drugEntity2.Shape = row["shape"].ToString();
              drugEntity2.Marking = row["marking"].ToString();
              drugEntity2.Genname = row["genname"].ToString();
              drugEntity2.AltBrands = Utils.ToZ(row, "altbrands");
              drugEntity2.Presentation = Utils.ToZ(row, "PRESENTATION");
              drugEntity2.Warning = Utils.ToZ(row, "WARNING");
              drugEntity2.Direction = row["direction"].ToString();
              drugEntity2.Mims_filename = row["mims_filename"].ToString();
              drugEntity2.Austr = Utils.ToAustr(row, "austr");
              drugEntity2.DrugPhotoName = Utils.ToZ(row, "drugphotoname");
              drugEntity2.DoNotCrush = Utils.ToSmallInt(row, "DONOTCRUSH");
              drugEntity2.APNCode = Utils.ToZ(row, "APNCODE");
              drugEntity2.TradeName = Utils.ToZ(row, "TRADENAME");
              drugEntity2.Formulation = Utils.ToZ(row, "FORMULATION");
              drugEntity2.Strength = Utils.ToZ(row, "STRENGTH");
              drugEntity2.GenericCode = Utils.ToZ(row, "GENERICCODE");
              drugEntity2.Schedule = Utils.ToZ(row, "SCHEDULE");
              drugEntity2.Cytotoxic = Utils.ToSmallInt(row, "CYTOTOXIC");
              drugEntity2.GenericSubstituteFlag = Utils.ToZ(row, "GENSUBFLAG");
              drugEntity2.PackSize = Utils.ToI(row, "pack_size");
              if (row["image"] != DBNull.Value)
              {
                drugEntity2.Image = (byte[])row["image"];
              }
              drugEntity2.Status = row["status"].ToString();
              drugEntity2.SmartSave();
              drugEntity2.Image = null;
            }
          }
          // Runs once per row so the progress text repaints; it also lets other queued UI events
          // run during the loop.
          Application.DoEvents();
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        flag = false;
      }
      progress.Dispose();
      return flag;
    }

    /// <summary>
    /// Runs DrugObj.Import on the shared set with updates of existing drugs off, then re-enables
    /// the monthly update button.
    /// </summary>
    private void _Import()
    {
      NorviDor.fmPopup progress = new NorviDor.fmPopup("Import New Drugs", "Importing...");
      NorviDor.Objs.DrugObj.Import(set, false, progress);
      progress.Dispose();
      btnImportMonthlyDrugUpdate.Enabled = true;
    }

    /// <summary>
    /// Acts only when IsDataLoaded is true: it closes fmSplash if set, reports success or failure
    /// according to b, and closes the form.
    /// </summary>
    private void UpdateUI(bool IsDataLoaded, bool b)
    {
      if (IsDataLoaded)
      {
        if (fmSplash != null)
        {
          fmSplash.Close();
        }
        if (b)
        {
          MessageBox.Show("Succeed to import drug data", "Info");
          Close();
        }
        else
        {
          MessageBox.Show("Failed to import drug data to database", "Error");
          Close();
        }
      }
    }

    /// <summary>
    /// Matches UpdateUI's signature.
    /// </summary>
    public delegate void UpdateUIDelegate(bool IsDataLoaded, bool b);

    private void bImportPhoto_Click(object sender, EventArgs e)
    {
      openFileDialog1.Filter = "ZIP files|*.zip";

      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        loadHealthlinksPhotos(openFileDialog1.FileName);
      }

    }

    /// <summary>
    /// Loads every drug returned by FindAllFredDrugs and looks up its DrugPhotoName in the zip.
    /// Each found photo is extracted into one reused stream, shown in the preview box, and saved as
    /// the drug's Image with HasPMPImg set to 1. A missing zip entry or drug raises inside the try,
    /// and that drug is skipped without a message.
    /// </summary>
    private void loadHealthlinksPhotos(string zipfilename)
    {
      DrugData[] numRecords;
      using (MemoryStream ms1 = new MemoryStream())
      {
        Image img = null;
        numRecords = Drug.FindAllFredDrugs();
        pictureBox1.Visible = true;

        logger.Trace("{0} FRED drugs found", numRecords.Length);



        using (Ionic.Zip.ZipFile zip1 = Ionic.Zip.ZipFile.Read(zipfilename))
        {
          foreach (DrugData row in numRecords)
          {
            try
            {

              Ionic.Zip.ZipEntry zipItem = zip1[row.DrugPhotoName];
              // Truncating before each extraction keeps bytes from the previous drug out of this
              // one.
              ms1.SetLength(0);
              zipItem.Extract(ms1);
              img = Image.FromStream(ms1);
              pictureBox1.Image = img;
              lbDrugName.Text = row.Name;

              //Save to database
              Drug a = Drug.FindByCode2(row.Code);
              // ToArray copies the whole stream regardless of its position, so the full extracted
              // photo is stored.
              a.Image = ms1.ToArray();
              a.HasPMPImg = 1;
              a.SmartSave();
              Application.DoEvents();
              // The stream is cleared after each saved entry and again before each extraction, so
              // leftover bytes from a skipped entry are never kept.
              ms1.SetLength(0);
            }
            catch { };
          }

        }

        // Only the last decoded image is disposed here, after all entries are processed.
        if (img != null) img.Dispose();
      }
      numRecords = null;
      pictureBox1.Visible = false;
      lbDrugName.Text = "";


      // The event and success message follow the loop whatever the count of photos actually saved.
      NorviDor.Models.EventUtils.Add(string.Format("Importing Healthlinks drugs and photos ({0})", zipfilename), Consts.CATEGORY_SYSTEM, Consts.ACT_IMPORT_DRUG);
      MessageBox.Show("Drug photos uploaded!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Passes the CybeLix settings and chosen file to ImportMedicineFile, which imports directly
    /// over the app's connection and receives lbInfo; the label is cleared afterwards.
    /// </summary>
    private void btnImportMedicineFile_Click(object sender, EventArgs e)
    {
      openFileDialog1.Filter = "TXT|*.txt|CSV|*.csv|All files|*.*";

      if (openFileDialog1.ShowDialog() == DialogResult.OK) {
        string filename = openFileDialog1.FileName;

        try
        {
          this.Cursor = Cursors.WaitCursor;
          Application.DoEvents();

          Common.ImportMedicineFile impmed = new Common.ImportMedicineFile(fmPPP.userSettings.CybeLixConfigurations, filename);
          bool updated = impmed.ImportDirect(Utils.GetConnection(), filename, lbInfo);

          lbInfo.Text = string.Empty;



          // The success message appears only when ImportDirect returns true; a false result ends
          // silently.
          if (updated) MessageBox.Show("Medicine file has been imported successfully!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }
        catch (Exception ex) {
          this.Cursor = Cursors.Default;
          // Exceptions are shown as a message, and the finally block restores the normal cursor on
          // every path.
          MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        finally
        {
          this.Cursor = Cursors.Default;
        }

      }

    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmImportFromXML));
      this.pOnlyUpdateDrugAPN = new System.Windows.Forms.CheckBox();
      this.pUpdateWholeDrugFiles = new System.Windows.Forms.CheckBox();
      this.lbDrugName = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.label1 = new System.Windows.Forms.Label();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.btnImportMonthlyDrugUpdate = new Syncfusion.Windows.Forms.ButtonAdv();
      this.buttonAdv1 = new Syncfusion.Windows.Forms.ButtonAdv();
      this.btnImportMedicineFile = new Syncfusion.Windows.Forms.ButtonAdv();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.gCybeLixMedicineFile = new System.Windows.Forms.GroupBox();
      this.lbInfo = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.gCybeLixMedicineFile.SuspendLayout();
      this.SuspendLayout();
      // 
      // pOnlyUpdateDrugAPN
      // 
      this.pOnlyUpdateDrugAPN.AutoSize = true;
      this.pOnlyUpdateDrugAPN.BackColor = System.Drawing.Color.Transparent;
      this.pOnlyUpdateDrugAPN.Location = new System.Drawing.Point(17, 91);
      this.pOnlyUpdateDrugAPN.Name = "pOnlyUpdateDrugAPN";
      this.pOnlyUpdateDrugAPN.Size = new System.Drawing.Size(156, 19);
      this.pOnlyUpdateDrugAPN.TabIndex = 10;
      this.pOnlyUpdateDrugAPN.Text = "Only update DRUG APN";
      this.pOnlyUpdateDrugAPN.UseVisualStyleBackColor = false;
      // 
      // pUpdateWholeDrugFiles
      // 
      this.pUpdateWholeDrugFiles.BackColor = System.Drawing.Color.Transparent;
      this.pUpdateWholeDrugFiles.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
      this.pUpdateWholeDrugFiles.Checked = true;
      this.pUpdateWholeDrugFiles.CheckState = System.Windows.Forms.CheckState.Checked;
      this.pUpdateWholeDrugFiles.Location = new System.Drawing.Point(9, 152);
      this.pUpdateWholeDrugFiles.Name = "pUpdateWholeDrugFiles";
      this.pUpdateWholeDrugFiles.Size = new System.Drawing.Size(250, 67);
      this.pUpdateWholeDrugFiles.TabIndex = 9;
      this.pUpdateWholeDrugFiles.Text = "Tick here if you want the whole drug file updated.  If you just want the new drug" +
    "s, leave it unticked.  In both cases, the program will still scan through all d" +
    "rugs.";
      this.pUpdateWholeDrugFiles.UseVisualStyleBackColor = false;
      // 
      // lbDrugName
      // 
      this.lbDrugName.AutoSize = true;
      this.lbDrugName.BackColor = System.Drawing.Color.Transparent;
      this.lbDrugName.Location = new System.Drawing.Point(6, 134);
      this.lbDrugName.Name = "lbDrugName";
      this.lbDrugName.Size = new System.Drawing.Size(14, 15);
      this.lbDrugName.TabIndex = 8;
      this.lbDrugName.Text = "?";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Location = new System.Drawing.Point(168, 20);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(85, 65);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 7;
      this.pictureBox1.TabStop = false;
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Location = new System.Drawing.Point(6, 17);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(253, 62);
      this.label1.TabIndex = 4;
      this.label1.Text = "Import the drug file received from BelbeVex to update your drug database. This " +
    "process is usually automatically handled by Updater.";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.Filter = "XML|*.xml";
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.Filter = "XML|*.xml";
      // 
      // btnImportMonthlyDrugUpdate
      // 
      this.btnImportMonthlyDrugUpdate.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
      this.btnImportMonthlyDrugUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
      this.btnImportMonthlyDrugUpdate.BeforeTouchSize = new System.Drawing.Size(145, 52);
      this.btnImportMonthlyDrugUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnImportMonthlyDrugUpdate.ForeColor = System.Drawing.Color.White;
      this.btnImportMonthlyDrugUpdate.IsBackStageButton = false;
      this.btnImportMonthlyDrugUpdate.Location = new System.Drawing.Point(9, 79);
      this.btnImportMonthlyDrugUpdate.Name = "btnImportMonthlyDrugUpdate";
      this.btnImportMonthlyDrugUpdate.Size = new System.Drawing.Size(145, 52);
      this.btnImportMonthlyDrugUpdate.TabIndex = 11;
      this.btnImportMonthlyDrugUpdate.Text = "Import Monthly Drug Update";
      this.btnImportMonthlyDrugUpdate.Click += new System.EventHandler(this.bnLoad_Click);
      // 
      // buttonAdv1
      // 
      this.buttonAdv1.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
      this.buttonAdv1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
      this.buttonAdv1.BeforeTouchSize = new System.Drawing.Size(145, 52);
      this.buttonAdv1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonAdv1.ForeColor = System.Drawing.Color.White;
      this.buttonAdv1.IsBackStageButton = false;
      this.buttonAdv1.Location = new System.Drawing.Point(17, 27);
      this.buttonAdv1.Name = "buttonAdv1";
      this.buttonAdv1.Size = new System.Drawing.Size(145, 52);
      this.buttonAdv1.TabIndex = 12;
      this.buttonAdv1.Text = "Import Helthlinks drug photos";
      this.buttonAdv1.Click += new System.EventHandler(this.bImportPhoto_Click);
      // 
      // btnImportMedicineFile
      // 
      this.btnImportMedicineFile.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
      this.btnImportMedicineFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
      this.btnImportMedicineFile.BeforeTouchSize = new System.Drawing.Size(145, 52);
      this.btnImportMedicineFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnImportMedicineFile.ForeColor = System.Drawing.Color.White;
      this.btnImportMedicineFile.IsBackStageButton = false;
      this.btnImportMedicineFile.Location = new System.Drawing.Point(62, 20);
      this.btnImportMedicineFile.Name = "btnImportMedicineFile";
      this.btnImportMedicineFile.Size = new System.Drawing.Size(145, 52);
      this.btnImportMedicineFile.TabIndex = 13;
      this.btnImportMedicineFile.Text = "Import Medicine File";
      this.btnImportMedicineFile.Click += new System.EventHandler(this.btnImportMedicineFile_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.lbDrugName);
      this.groupBox1.Controls.Add(this.btnImportMonthlyDrugUpdate);
      this.groupBox1.Controls.Add(this.pUpdateWholeDrugFiles);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(329, 237);
      this.groupBox1.TabIndex = 14;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Monthly Drug Update";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.pictureBox1);
      this.groupBox2.Controls.Add(this.buttonAdv1);
      this.groupBox2.Controls.Add(this.pOnlyUpdateDrugAPN);
      this.groupBox2.Location = new System.Drawing.Point(347, 12);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(273, 133);
      this.groupBox2.TabIndex = 15;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Healthlinks Drug Photos Update";
      // 
      // gCybeLixMedicineFile
      // 
      this.gCybeLixMedicineFile.Controls.Add(this.lbInfo);
      this.gCybeLixMedicineFile.Controls.Add(this.btnImportMedicineFile);
      this.gCybeLixMedicineFile.Location = new System.Drawing.Point(347, 151);
      this.gCybeLixMedicineFile.Name = "gCybeLixMedicineFile";
      this.gCybeLixMedicineFile.Size = new System.Drawing.Size(273, 100);
      this.gCybeLixMedicineFile.TabIndex = 16;
      this.gCybeLixMedicineFile.TabStop = false;
      this.gCybeLixMedicineFile.Text = "CybeLix Medicine File";
      // 
      // lbInfo
      // 
      this.lbInfo.AutoSize = true;
      this.lbInfo.Location = new System.Drawing.Point(8, 79);
      this.lbInfo.Name = "lbInfo";
      this.lbInfo.Size = new System.Drawing.Size(37, 15);
      this.lbInfo.TabIndex = 14;
      this.lbInfo.Text = "lbInfo";
      // 
      // fmImportFromXML
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BorderColor = System.Drawing.Color.Salmon;
      this.BorderThickness = 4;
      this.CaptionBarColor = System.Drawing.Color.Salmon;
      this.CaptionButtonColor = System.Drawing.Color.White;
      this.CaptionFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
      this.CaptionForeColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(629, 263);
      this.Controls.Add(this.gCybeLixMedicineFile);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.DropShadow = true;
      this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "fmImportFromXML";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Import drug data & photos";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.gCybeLixMedicineFile.ResumeLayout(false);
      this.gCybeLixMedicineFile.PerformLayout();
      this.ResumeLayout(false);

		}
		#endregion
	}
}
