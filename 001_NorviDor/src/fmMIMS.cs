/*
 * A Windows Forms dialog that copies external medication data into local Drug records. The photo
 * path reads rows from an Access database under the startup folder, matches each row to a Drug by
 * four codes, loads the image file the row names from the images folder, and saves the image and
 * the row's descriptive fields on that Drug. Import runs a fixed series of LoadFile calls behind a
 * popup, while createDrugsFromMims and button1_Click write MIMS drug data or CSV colour and shape
 * data onto Drug records. The long loops call Application.DoEvents so the form repaints and
 * handles clicks while they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using NorviDor.MIMS;
using NextShared;
using System.Data.OleDb;
using System.IO;
using NorviDor.Models;
using ICSharpCode.SharpZipLib.Zip;

namespace NorviDor
{
    public class fmMIMS : Form
    {
        /// <summary>
        /// Has the same signature as UpdateUI, so UpdateUI can be bound to it.
        /// </summary>
        public delegate void UpdateUIDelegate(bool IsDataLoaded, bool b);

        /// <summary>
        /// Cleared at the start of each photo import and set by bnStop_Click; the photo loop reads
        /// it at the top of every row.
        /// </summary>
        private bool stopit;
        /// <summary>
        /// Created and shown by Import; UpdateUI closes it only when it is non-null.
        /// </summary>
        private fmPopup fmSplash;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button bnLoadMIMS;
        private NextShared.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lbMsg;
        private System.Windows.Forms.Button bnCreateDrugDatabase;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button bnSetImage;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lbCounter;
        private System.Windows.Forms.Button bImportPhotos;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox ckRefresh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnStop;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        
        public fmMIMS()
        {
            // Must run before the next lines, because the button fields are null until the
            // designer code creates them.
            InitializeComponent();
            bnStop.Visible = false;
            bnLoadMIMS.Visible = false;
            bnCreateDrugDatabase.Visible = false;
        }

        /// <summary>
        /// Loads the data tables in a fixed order and relabels the popup before each step, so the
        /// popup names the stage that was running if one fails. An exception skips every later
        /// load. Both the catch and the finally dispose the popup, so each checks IsDisposed first.
        /// </summary>
        private void Import()
        {
            fmSplash = new fmPopup("Importing data from MIMS", "Importing...");
            fmSplash.Show();
            try
            {
                fmSplash.Label = "Loading ProdDat...";
                ProdDat.LoadFile();

                fmSplash.Label = "Loading FormDat...";
                FormDat.LoadFile();

                fmSplash.Label = "Loading CmpDat...";
                NorviDor.MIMS.CmpManDat.LoadFile();

                fmSplash.Label = "Loading PackDat...";
                PackDat.LoadFile();

                fmSplash.Label = "Loading PackItem...";
                PackItem.LoadFile();

                fmSplash.Label = "Loading ActiveComposition...";
                ActiveComposition.LoadFile();

                fmSplash.Label = "Loading GenManDat...";
                GenManDat.LoadFile();

                fmSplash.Label = "Loading ManIdDat...";
                loadManIdDat();

                fmSplash.Label = "Loading GenDat...";
                GenDat.LoadFile();

                fmSplash.Label = "Loading EquivDat...";
                EquivDat.LoadFile();

                fmSplash.Label = "Loading PackItemImages...";
                PackItemImages.LoadFile();
            }
            catch (Exception ex)
            {
                // The popup is removed before the error box appears, so the box is not left behind
                // it.
                if(!fmSplash.IsDisposed) fmSplash.Dispose();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (!fmSplash.IsDisposed) fmSplash.Dispose();
            }

        }

        private void loadProdDat()
        {
        }
        /// <summary>
        /// With IsDataLoaded true, closes the popup and the form and reports success or failure
        /// according to b. With false, removes the control box and disables the load button, so the
        /// form cannot be closed or the load started again from here.
        /// </summary>
        private void UpdateUI( bool IsDataLoaded, bool b)
        {
            if (IsDataLoaded)
            {
                if (fmSplash != null) fmSplash.Close();
                if (b)
                {
                    MessageBox.Show("Succeed to import data from MIMS", "Info");
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Failed to import data from MIMS to database", "Error");
                    this.Close();
                }
            }
            else
            {
                this.ControlBox = false;
                this.bnLoadMIMS.Enabled = false;
            }
        }

        /// <summary>
        /// Concatenates every text node under node in document order, recursing into child
        /// elements, and puts a space after each piece; other node kinds such as comments and CDATA
        /// are skipped. Example: &lt;a&gt;x&lt;b&gt;y&lt;/b&gt;z&lt;/a&gt; gives "x y z " with a
        /// trailing space.
        /// </summary>
        private string parseNodeForText(XmlNode node)
        {
            StringBuilder sb = new StringBuilder();
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Text)
                {
                    sb.Append(child.Value);
                    sb.Append(" ");
                }
                else if (child.NodeType == XmlNodeType.Element)
                {
                    sb.Append(parseNodeForText(child));
                }
            }
            return sb.ToString();
        }

        private void bnLoad_Click(object sender, EventArgs e)
        {
            Import();
        }

        /// <summary>
        /// Overwrites the Drug fields from the MIMS record and always blanks Shape. Name has a
        /// space after the brand but none between strength and unit, so brand "Abc", strength "500"
        /// and unit "mg" give "Abc 500mg". Code is not copied; callers set it themselves.
        /// </summary>
        private void copyDrugData(MIMSDrug d, Drug _d)
        {
            _d.Genname = d.Tfgeneric;
            _d.Name = string.Format("{0} {1}{2}", d.Brand, d.Nominalstrength, d.Strengthunitcode);
            _d.Shape = "";
            _d.Type = d.Form;
            _d.Supplier = d.Compabbrev;
            _d.Presentation = d.UseIndications;
            _d.Warning = d.Precautions;
            _d.Productcode = Utils.ToI(d.Productcode);
            _d.Mancode = Utils.ToI(d.Mancode);
            _d.Formcode = d.Formcode;
            _d.Packcode = d.Packcode;
            _d.Itemcode = d.Itemcode;
            _d.Acsort = d.Acsort;
        }

        /// <summary>
        /// Creates or updates one Drug per distinct MIMS record. Records count as duplicates by
        /// their ToString text, not by Code. Two records with the same Code but different text are
        /// both processed, and each one writes to the Drug records found under that Code.
        /// </summary>
        private void createDrugsFromMims()
        {
            List<string> keys = new List<string>();
            List<MIMSDrug> uniqueDrugs = new List<MIMSDrug>();
            MIMSDrug[] mimsDrugs = MIMSDrug.FindAll();
            // Value goes up once per record before the duplicate check, so it reaches Maximum
            // exactly when the loop ends.
            progressBar1.Maximum = mimsDrugs.Length;
            progressBar1.Minimum = 0;
            progressBar1.Value = 0;
            foreach (MIMSDrug d in mimsDrugs)
            {
                progressBar1.Value += 1;
                Application.DoEvents();
                if (keys.Contains(d.ToString())) continue;
                keys.Add(d.ToString());
                uniqueDrugs.Add(d);
                Drug[] drugs = Drug.FindByCode(d.Code);
                if (drugs.Length == 0)
                {
                    Drug _drug = new Drug();
                    _drug.Code = d.Code;
                    copyDrugData(d, _drug);
                    _drug.Create();
                }
                else
                {
                    // Only the first Drug with this Code is updated; any others that share the
                    // Code stay as they were.
                    Drug existing = drugs[0];
                    copyDrugData(d, existing);
                    existing.Update();
                }
            }
        }

        private void loadGsmMan()
        {
        }

        private void loadGmMan()
        {
        }

        private void loadGenMan()
        {
        }

        private void loadCmpMan()
        {
        }

        private void loadManIdDat()
        {
        }

        private void loadManDat()
        {
        }

        private void UpdateGenericName()
        {
             throw new Exception("The method or operation is not implemented.");
        }

        private void info(string msg)
        {
        }

        private void fmMIMS_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void bnCreateDrugDatabase_Click(object sender, EventArgs e)
        {
        }

        private void bnSetImage_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Writes str as it is, with no quoting or escaping, and adds a comma separator unless the
        /// cell is the last in its row.
        /// </summary>
        private void addCell(StringBuilder sb, string str, bool isLast)
        {
            sb.Append(str);
            if (!isLast) sb.Append(",");
        }
        /// <summary>
        /// Shorthand for a cell that is not the last one, so a comma always follows it.
        /// </summary>
        private void addCell(StringBuilder sb, string str)
        {
            addCell(sb, str, false);
        }
        /// <summary>
        /// Reads drugs_colour_shape_b.csv from the working directory. Each line with at least eight
        /// comma-separated cells looks up MIMS drugs by its third cell and writes marking and shape
        /// data onto every Drug that has a matching Code. result.csv gets one ten-column row per
        /// matched MIMS drug. result_no_match.csv collects lines with no MIMS match, and lines
        /// whose MIMS match has no Drug record, the latter prefixed with "*".
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbx = new StringBuilder();
            string[] lines = File.ReadAllLines(".\\drugs_colour_shape_b.csv");
            progressBar1.Maximum = lines.Length;
            progressBar1.Value = 0;
            foreach (string line in lines)
            {
                progressBar1.Value += 1;
                Application.DoEvents();
                // The split is on plain commas only. A line with fewer than eight cells, such as a
                // blank line, is skipped.
                string[] cells = line.Split(new char[] { ',' });
                if (cells.Length < 8) continue;
                string color = cells[2];
                string color2 = cells[3];
                string color_simplifed = cells[4];
                string shape1 = cells[5];
                string shape2 = cells[6];
                string marking = cells[7];

                lbMsg.Text = color;
                // Numbers the matches within one CSV line and starts again at 1 for every line.
                int n = 1;
                List<MIMSDrug> drugs = MIMSDrug.FindDrugsByName(color);
                foreach (MIMSDrug drug in drugs)
                {
                    Drug[] items = Drug.FindByCode(drug.Code);
                    if (items.Length == 0)
                    { 
                        sbx.Append("*" + line); 
                    }
                    foreach (Drug item in items)
                    {
                        // Colour takes cells[5] and Shape takes cells[6]; the colour cells serve
                        // only for the lookup and the report.
                        item.Colour = shape1;
                        item.Marking = marking;
                        item.Shape = shape2;
                        item.SmartSave();
                    }
                    addCell(sb, n.ToString());
                    addCell(sb, drug.Code);
                    addCell(sb, drug.Productname);
                    addCell(sb, drug.Nominalstrength);
                    addCell(sb, drug.Strengthunitcode);
                    addCell(sb, color);
                    addCell(sb, color_simplifed);
                    addCell(sb, shape1);
                    addCell(sb, shape2);
                    addCell(sb, marking, true);
                    sb.Append("\n");
                    n++;
                }
                // A line with no MIMS match is copied unchanged to the no-match output.
                if (drugs.Count == 0)
                {
                    sbx.Append(line);
                    sbx.Append("\n");
                }
 
            }
            // Both files are written to the working directory only after the whole loop, replacing
            // any existing files. An exception thrown inside the loop means neither file is
            // written.
            File.WriteAllText(".\\result.csv", sb.ToString());
            File.WriteAllText(".\\result_no_match.csv", sbx.ToString());
        }

        /// <summary>
        /// Loads the whole ProductImage table into memory and then walks it row by row. Four
        /// counters sort the rows: pCount for images stored, pCount2 for images null or empty,
        /// pCount3 for rows with no Drug found, and pCount4 for Drugs skipped because they already
        /// have an image and ckRefresh is unticked.
        /// </summary>
        private void bImportPhotos_Click(object sender, EventArgs e)
        {
            try
            {
                this.stopit = false;
                pictureBox1.Image = null;
                lbMsg.Text = "";
                this.Cursor = Cursors.WaitCursor;
                OleDbConnection conn = new OleDbConnection();
                // The Jet 4.0 OLE DB provider runs only in 32-bit processes, so this connection
                // needs the application to run as 32-bit.
                conn.ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\\db\\PMP Medication Images Export.mdb\"", Application.StartupPath);
                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "select * from ProductImage";
                DataSet ds = new DataSet();
                OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                // Fill opens the closed connection, reads every row into table "p", and closes the
                // connection again.
                adapter.Fill(ds, "p");
                DataTable tb = ds.Tables["p"];
                int max = tb.Rows.Count;
                int pCount = 0;
                int pCount2 = 0;
                int pCount3 = 0;
                int pCount4 = 0;
                foreach (DataRow r in tb.Rows)
                {
                    // The flag is never cleared here, so if the user answers No, the question
                    // comes back on every following row.
                    if (stopit)
                    {
                        if (MessageBox.Show("Are you sure that you want to terminate the photos downloading?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            lbMsg.Text = "Downloading interrupted by the user";
                            break;
                        }
                    }

                    int productCode = Utils.ToI(r, "productcode");
                    int formCode = Utils.ToI(r, "formcode");
                    int packCode = Utils.ToI(r, "packcode");
                    int itemCode = Utils.ToI(r, "itemcode");
                    string filename = Utils.ToZ(r, "artgimage");
                    string type = Utils.ToZ(r, "form");
                    string shape = Utils.ToZ(r, "shape");
                    string colour = Utils.ToZ(r, "colour");
                    string markings = Utils.ToZ(r, "marking0");
                    Drug d = Drug.FindByMIMSCodes(productCode, formCode, packCode, itemCode);
                    // Rows without a matching Drug only add to pCount3. A Drug that already has an
                    // image is skipped unless ckRefresh is ticked.
                    if (d == null)
                    {
                        pCount3++;
                    }
                    else if (d.HasPMPImg == 1 && !ckRefresh.Checked)
                    {
                        pCount4++;
                    }
                    else
                    {
                        // The row's form, shape, colour, marking and file name are written onto
                        // the Drug even when no image bytes come back. SmartSave below stores them
                        // in every case.
                        d.Mims_filename = filename;
                        d.Type = type;
                        d.Shape = shape;
                        d.Colour = colour;
                        d.Marking = markings;
                        lbMsg.Text = string.Format("Downloading image for {0}...", d.Name);
                        Application.DoEvents();
                        // unzipFile extracts into the images folder under the startup folder, so
                        // this path finds files stored under images inside the archive.
                        string url = string.Format("{0}\\images\\images\\{1}", Application.StartupPath, d.Mims_filename);
                        var bu = new UrlImage(url);
                        byte[] b2 = bu.Image;
                        // Null and empty results both add to pCount2 and leave the stored image
                        // and HasPMPImg as they were.
                        if (b2 != null)
                        {
                            if (b2.Length > 0)
                            {
                                pictureBox1.Image = Utils.ToImage(b2);
                                d.PMPImg = b2;
                                d.HasPMPImg = 1;
                                pCount++;
                            }
                            else
                            {
                                pCount2++;
                            }
                        }
                        else
                        {
                            pCount2++;
                        }
                        bu.Dispose();
                        d.SmartSave();
                    }
                    // The four counters together equal the number of rows handled so far.
                    lbCounter.Text = string.Format("{0} processed.", pCount + pCount2 + pCount3 + pCount4, max);
                    Application.DoEvents();
                }

                // Also reached after the user breaks out of the loop, so an interrupted run still
                // shows the success message.
                conn.Close();
                cmd.Dispose();
                adapter.Dispose();
                ds.Dispose();
                conn.Dispose();
                MessageBox.Show("Photos are imported successfully!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lets the user pick a zip file, with images.zip as the default, creates the images folder
        /// under the startup folder if it is missing, and extracts the archive there with FastZip.
        /// Returns true only when a file was chosen and the extraction returned. Returns false if
        /// the dialog is cancelled or an exception occurs.
        /// </summary>
        private bool unzipFile()
        {
            bool done = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string dir = string.Format("{0}\\images", Application.StartupPath);
                    if (!System.IO.Directory.Exists(dir)) System.IO.Directory.CreateDirectory(dir);

                    FastZip f = new FastZip();
                    f.ExtractZip(openFileDialog1.FileName, dir, null);

                    done = true;
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset before the error box so the box does not show the wait
                // cursor; the finally block resets it again on every path.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return done;
        }

        private void bnStop_Click(object sender, EventArgs e)
        {
            // Only sets the flag. The photo loop sees it at its next row, once DoEvents has let
            // this click through.
            this.stopit = true;
        }

        /// <summary>
        /// Disposes the designer's components container and then hands the rest of the cleanup to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code that creates every control, sets its layout and wires its event handlers.
        /// No field it assigns may be used before it runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmMIMS));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.bnLoadMIMS = new System.Windows.Forms.Button();
            this.gradientPanel1 = new NextShared.GradientPanel();
            this.bnStop = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ckRefresh = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bImportPhotos = new System.Windows.Forms.Button();
            this.lbCounter = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.bnSetImage = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.bnCreateDrugDatabase = new System.Windows.Forms.Button();
            this.lbMsg = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bnLoadMIMS
            // 
            this.bnLoadMIMS.Image = global::NorviDor.Properties.Resources.Import24;
            this.bnLoadMIMS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnLoadMIMS.Location = new System.Drawing.Point(53, 154);
            this.bnLoadMIMS.Name = "bnLoadMIMS";
            this.bnLoadMIMS.Size = new System.Drawing.Size(141, 59);
            this.bnLoadMIMS.TabIndex = 2;
            this.bnLoadMIMS.Text = "Import from MIMS";
            this.bnLoadMIMS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bnLoadMIMS.UseVisualStyleBackColor = true;
            this.bnLoadMIMS.Click += new System.EventHandler(this.bnLoad_Click);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gradientPanel1.BackgroundImage")));
            this.gradientPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.gradientPanel1.Controls.Add(this.bnStop);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.ckRefresh);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.bImportPhotos);
            this.gradientPanel1.Controls.Add(this.lbCounter);
            this.gradientPanel1.Controls.Add(this.button1);
            this.gradientPanel1.Controls.Add(this.bnSetImage);
            this.gradientPanel1.Controls.Add(this.progressBar1);
            this.gradientPanel1.Controls.Add(this.bnCreateDrugDatabase);
            this.gradientPanel1.Controls.Add(this.lbMsg);
            this.gradientPanel1.Controls.Add(this.lbInfo);
            this.gradientPanel1.Controls.Add(this.bnLoadMIMS);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PageEndColor = System.Drawing.Color.Empty;
            this.gradientPanel1.PageStartColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.gradientPanel1.Size = new System.Drawing.Size(558, 325);
            this.gradientPanel1.TabIndex = 7;
            // 
            // bnStop
            // 
            this.bnStop.Image = global::NorviDor.Properties.Resources.Exit24;
            this.bnStop.Location = new System.Drawing.Point(204, 219);
            this.bnStop.Name = "bnStop";
            this.bnStop.Size = new System.Drawing.Size(122, 50);
            this.bnStop.TabIndex = 14;
            this.bnStop.Text = "Stop Downloading";
            this.bnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bnStop.UseVisualStyleBackColor = true;
            this.bnStop.Click += new System.EventHandler(this.bnStop_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(144, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(238, 36);
            this.label1.TabIndex = 13;
            this.label1.Text = "Tick here if you want to overwrite ones that already downloaded";
            // 
            // ckRefresh
            // 
            this.ckRefresh.AutoSize = true;
            this.ckRefresh.BackColor = System.Drawing.Color.Transparent;
            this.ckRefresh.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckRefresh.ForeColor = System.Drawing.Color.Red;
            this.ckRefresh.Location = new System.Drawing.Point(123, 107);
            this.ckRefresh.Name = "ckRefresh";
            this.ckRefresh.Size = new System.Drawing.Size(15, 14);
            this.ckRefresh.TabIndex = 12;
            this.ckRefresh.UseVisualStyleBackColor = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.pictureBox1.Location = new System.Drawing.Point(351, 167);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(143, 106);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // bImportPhotos
            // 
            this.bImportPhotos.Image = global::NorviDor.Properties.Resources.Down24;
            this.bImportPhotos.Location = new System.Drawing.Point(204, 154);
            this.bImportPhotos.Name = "bImportPhotos";
            this.bImportPhotos.Size = new System.Drawing.Size(122, 59);
            this.bImportPhotos.TabIndex = 10;
            this.bImportPhotos.Text = "Import Photos";
            this.bImportPhotos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bImportPhotos.UseVisualStyleBackColor = true;
            this.bImportPhotos.Click += new System.EventHandler(this.bImportPhotos_Click);
            // 
            // lbCounter
            // 
            this.lbCounter.AutoSize = true;
            this.lbCounter.BackColor = System.Drawing.Color.Transparent;
            this.lbCounter.Location = new System.Drawing.Point(50, 273);
            this.lbCounter.Name = "lbCounter";
            this.lbCounter.Size = new System.Drawing.Size(14, 15);
            this.lbCounter.TabIndex = 9;
            this.lbCounter.Text = "?";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(480, 173);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(122, 40);
            this.button1.TabIndex = 8;
            this.button1.Text = "Restore Colour && Shape";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // bnSetImage
            // 
            this.bnSetImage.Location = new System.Drawing.Point(480, 127);
            this.bnSetImage.Name = "bnSetImage";
            this.bnSetImage.Size = new System.Drawing.Size(122, 40);
            this.bnSetImage.TabIndex = 7;
            this.bnSetImage.Text = "Set Images";
            this.bnSetImage.UseVisualStyleBackColor = true;
            this.bnSetImage.Visible = false;
            this.bnSetImage.Click += new System.EventHandler(this.bnSetImage_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 302);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(558, 23);
            this.progressBar1.TabIndex = 6;
            // 
            // bnCreateDrugDatabase
            // 
            this.bnCreateDrugDatabase.Location = new System.Drawing.Point(53, 216);
            this.bnCreateDrugDatabase.Name = "bnCreateDrugDatabase";
            this.bnCreateDrugDatabase.Size = new System.Drawing.Size(141, 54);
            this.bnCreateDrugDatabase.TabIndex = 5;
            this.bnCreateDrugDatabase.Text = "Create Drug Database";
            this.bnCreateDrugDatabase.UseVisualStyleBackColor = true;
            this.bnCreateDrugDatabase.Visible = false;
            this.bnCreateDrugDatabase.Click += new System.EventHandler(this.bnCreateDrugDatabase_Click);
            // 
            // lbMsg
            // 
            this.lbMsg.BackColor = System.Drawing.Color.Transparent;
            this.lbMsg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMsg.ForeColor = System.Drawing.Color.Yellow;
            this.lbMsg.Location = new System.Drawing.Point(66, 9);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(385, 90);
            this.lbMsg.TabIndex = 4;
            this.lbMsg.Text = "label1";
            this.lbMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbInfo.Location = new System.Drawing.Point(95, 20);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(0, 15);
            this.lbInfo.TabIndex = 3;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "zip";
            this.openFileDialog1.FileName = "images.zip";
            this.openFileDialog1.Filter = "Zip Files|*.zip";
            // 
            // fmMIMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 325);
            this.Controls.Add(this.gradientPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmMIMS";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import data from MIMS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmMIMS_FormClosing);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
