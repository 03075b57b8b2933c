/*
 * Runs the add-drug form's event handlers. They keep the start and end date checkboxes in step
 * with a sentinel year, and import recent scripts for the current patient from two external
 * databases into lvDrugs, creating any missing local Drug records on the way. They also resolve a
 * typed drug name to a code and lay out the dose timeslot controls for PRN, smart-foil or
 * blister-foil packs. The import handlers read paths and day limits from fmPPP.userSettings and
 * tag each list row with a DrugData built from one script row. The Next and Prev buttons move
 * through the wizard pages on xpMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using FirebirdSql.Data.FirebirdClient;
using HealthDataModel;
using Syncfusion.Windows.Forms;
using NorviDor.Models;

namespace NorviDor
{
    public partial class fmAddDrug : Syncfusion.Windows.Forms.MetroForm {
        /// <summary>
        /// Checking sets the end date to the AdminFrequency NULL_ sentinel. When that changes the
        /// value, pEndDate_ValueChanged runs and setNoStartEndDateCheck disables the picker, so
        /// this branch never disables it directly.
        /// </summary>
        private void pNoEndDate_CheckedChanged(object sender, EventArgs e) {
            if (pNoEndDate.Checked) {
                pEndDate.Value = new DateTime(AdminFrequency.NULL_YEAR, AdminFrequency.NULL_MONTH, AdminFrequency.NULL_DAY);
            }
            else {
                // When unchecked, a sentinel date is replaced with today. The resulting
                // ValueChanged keeps the checkbox unchecked because the year no longer matches
                // NULL_YEAR.
                pEndDate.Enabled = true;
                if (pEndDate.Value.Year == AdminFrequency.NULL_YEAR) {
                    pEndDate.Value = DateTime.Now;
                }
            }
        }

        private void pEndDate_ValueChanged(object sender, EventArgs e) {
            setNoStartEndDateCheck();
        }
        /// <summary>
        /// Both checkboxes are derived only from the year, so any date in NULL_YEAR counts as "no
        /// date". Setting pNoEndDate.Checked here can re-enter pNoEndDate_CheckedChanged, but the
        /// values already agree, so the round trip stops.
        /// </summary>
        private void setNoStartEndDateCheck() {
            pNoEndDate.Checked = pEndDate.Value.Year == AdminFrequency.NULL_YEAR;
            pNoStartDate.Checked = pStartDate.Value.Year == AdminFrequency.NULL_YEAR;
            pEndDate.Enabled = !(pNoEndDate.Checked);
            pStartDate.Enabled = !(pNoStartDate.Checked);
        }

        private void pFrequency_SelectedIndexChanged(object sender, EventArgs e) {
            checkSchedule();
        }
        private void checkSchedule() {
            // The combo's SelectedIndex is cast straight to AdminFrequency.Frequency, so the item
            // order must match the enum order. The schedule is editable only when the selected
            // frequency's string equals the SET_DAYS string.
            pSchedule.Enabled = AdminFrequency.GetFrequencyStr((AdminFrequency.Frequency)pFrequency.SelectedIndex) == AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.SET_DAYS);
        }
        /// <summary>
        /// Activated fires on every return to the form, not only on first show, so focus goes back
        /// to pKey each time.
        /// </summary>
        private void fmAddDrug_Activated(object sender, EventArgs e) {
            fmPPP.userSettings.Get(Consts.FRED_DRUG_ONLY);
            pKey.Focus();
        }

        /// <summary>
        /// Cancelling the dialog leaves both the button colour and ps.FontColor unchanged. On OK
        /// the colour is stored as a packed ARGB int.
        /// </summary>
        private void bChangeColour_Click(object sender, EventArgs e) {
            if (colorDialog1.ShowDialog() == DialogResult.OK) {
                bChangeColour.BackColor = colorDialog1.Color;
                ps.FontColor = bChangeColour.BackColor.ToArgb();
            }
        }

        /// <summary>
        /// Needs FredDataBaseFolder to be set. It queries the Script table for the patient's
        /// scripts dispensed strictly after now minus MaxDayAllowedForImportingScript days, ordered
        /// by srxno. For example, a setting of 90 keeps only scripts dispensed within the last 90
        /// days.
        /// </summary>
        private void bImportFromFred_Click(object sender, EventArgs e) {
            if (fmPPP.userSettings.FredDataBaseFolder == String.Empty) {
                MessageBox.Show("You need to specify the path to FRED in Options first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Each imported code is added to existingCode. This skips drugs the patient already
            // uses and lists only the first row (by srxno) for any code repeated in the result.
            List<string> existingCode = foil.Patient.AllDrugCodesUsed;
            string connstr = String.Format("Provider=vfpoledb;Data Source={0};Collating Sequence=machine;", fmPPP.userSettings.FredDataBaseFolder);
            OleDbConnection conn = new OleDbConnection(connstr);
            conn.Open();
            string query = "select SDRUGCODE, SDRUGDESC, SALTDESC, SSIGS, SDISPDATE from Script where spatno = ? and SDISPDATE > ? order by srxno";
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = query;
            // OleDb matches ? placeholders by position, not by name, so these two Add calls must
            // stay in query order: patient id first, then the cutoff date.
            cmd.Parameters.AddWithValue("", foil.Patient.FredPatientId);
            cmd.Parameters.Add("", OleDbType.Date).Value = DateTime.Now.AddDays(fmPPP.userSettings.MaxDayAllowedForImportingScript * -1);
            OleDbDataAdapter dataAdaptor = new OleDbDataAdapter(cmd);
            DataSet ds = new DataSet();
            dataAdaptor.Fill(ds, "T");
            // The list is cleared before filling, so results from an earlier import are replaced
            // rather than appended to.
            lvDrugs.Items.Clear();
            String code;
            foreach (DataRow r in ds.Tables[0].Rows) {
                code = Utils.ToZ(r, "SDRUGCODE");
                if (!existingCode.Contains(code)) {
                    existingCode.Add(code);
                    DrugData ps = new DrugData();
                    ps.IsFredScript = true;
                    ps.Code = code;
                    ps.Name = Utils.ToZ(r, "SDRUGDESC");
                    ps.Genname = Utils.ToZ(r, "SALTDESC");
                    ps.Sigs = Utils.RemoveRACFIDAndNoises(Utils.ToZ(r, "SSIGS"));
                    ps.DateDispensed = Utils.ToDT(r, "SDISPDATE");
                    // A minimal local Drug is saved for unknown codes, so later lookups by code
                    // for this script succeed.
                    Drug d = Drug.FindByCode2(code);
                    if (d == null) {
                        d = new NorviDor.Drug();
                        d.Code = code;
                        d.Name = ps.Name;
                        d.Genname = ps.Genname;
                        d.SmartSave();
                    }
                    ListViewItem li = new ListViewItem();
                    li.Text = ps.Name;
                    li.SubItems.Add(ps.Genname);
                    li.SubItems.Add(ps.Code);
                    li.SubItems.Add(ps.DateDispensed.ToString("dd/MM/yyyy"));
                    li.Tag = ps;
                    // Authorised medicines are shown with a green background; all others are
                    // white.
                    if (d.AuthorisedMedicine) {
                        li.BackColor = Color.FromArgb(156, 253, 111);
                    }
                    else {
                        li.BackColor = Color.White;
                    }
                    lvDrugs.Items.Add(li);
                }
            }
            colDateDispensed.Width = 120;
            conn.Close();
            // The message also appears when rows were returned but every code was already in use
            // for the patient.
            if (lvDrugs.Items.Count == 0) {
                MessageBox.Show(String.Format("There is no new script for this patient in FRED for the last {0} days!", fmPPP.userSettings.MaxDayAllowedForImportingScript), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void pPacking_SelectedIndexChanged(object sender, EventArgs e) {
            // Ignored until foil and ps exist and while isOpeningForm is true, so filling the
            // combo during form set-up does not overwrite the prescription's pack type.
            if (foil == null || ps == null)
                return;
            if (isOpeningForm == false) {
                PackType p = pPacking.SelectedItem as PackType;
                ps.PackType = p.Code;
                // setupUI runs again because the pack type decides which layout is shown; PRN, for
                // example, switches to the blister panel with only the first dose enabled.
                setupUI(ps);
            }
        }

        private void gradientPanel1_Paint(object sender, PaintEventArgs e) {

        }

        private void bImportFromLots_Click(object sender, EventArgs e) {
            // Either a database folder or LotsUseSQL is enough to continue. Without SQL, the
            // lots.mdb file in the folder is opened through the Jet provider; with SQL, the stored
            // OleDb connection string is used instead.
            if (fmPPP.userSettings.LotsDataBaseFolder == String.Empty && fmPPP.userSettings.LotsUseSQL == false) {
                MessageBox.Show("You need to specify the path to Lots database in Options first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string lotsMdbPath = String.Format(@"{0}\lots.mdb", fmPPP.userSettings.LotsDataBaseFolder);
            string connstr = String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", lotsMdbPath);
            if(fmPPP.userSettings.LotsUseSQL) {
                connstr = fmPPP.userSettings.LotsSQLConnectionStringOleDB;
            }
            OleDbConnection conn = new OleDbConnection(connstr);
            conn.Open();
            // The four lookup maps are loaded over the same open connection before the script
            // query runs. They are used only when a script's drug has to be created locally.
            Dictionary<string, string> sigs = loadLotsSigs(conn);
            Dictionary<int, string> drugShape = loadLotsDrugShape(conn);
            Dictionary<int, string> drugColour = loadLotsDrugColour(conn);
            Dictionary<int, string> drugMarking = loadLotsDrugMarking(conn);

            // Inner joins drop any script that has no matching Drug or MultiDrug row. The column
            // aliases match the names used by the other import, so the shared Utils readers take
            // the same column names.
            string query = @"
SELECT Script.DrugID as SDRUGCODE, Script.OriginalDrugName as SDRUGDESC, Drug.GenericName as SALTDESC
,Script.Instructions as SSIGS
, MultiDrug.CPINumber AS AUSTR, Drug.DescColour as Colour, Drug.DescShape as Shape, Drug.DescMarking as Marking
, Script.ScriptNumber, Script.DateDispensed, Script.Quantity, Script.ExpiryDate
FROM ((Script INNER JOIN Drug ON Script.DrugID = Drug.DrugID) INNER JOIN MultiDrug ON 
Script.MultiDrugID = MultiDrug.MultiDrugID) 
 where script.PersonID = ? and DateDispensed > ?
order by ScriptID";
            OleDbCommand cmd = conn.CreateCommand();
            // The patient id is added before either branch, so it always fills the first ?
            // placeholder.
            cmd.Parameters.AddWithValue("", foil.Patient.FredPatientId);
            if(fmPPP.userSettings.LotsUseSQL) {
                // On SQL the cutoff is written into the text as a 'yyyy-MM-dd' literal from
                // MaxDaysToCheckScript, which leaves only one placeholder. On Jet it is a second
                // Date parameter from MaxDayAllowedForImportingScript.
                query = @"
SELECT Script.DrugID as SDRUGCODE, Script.OriginalDrugName as SDRUGDESC, Drug.GenericName as SALTDESC
,Script.Instructions as SSIGS
, MultiDrug.CPINumber AS AUSTR, Drug.DescColour as Colour, Drug.DescShape as Shape, Drug.DescMarking as Marking
, Script.ScriptNumber, Script.DateDispensed, Script.Quantity, Script.ExpiryDate
FROM ((Script INNER JOIN Drug ON Script.DrugID = Drug.DrugID) INNER JOIN MultiDrug ON 
Script.MultiDrugID = MultiDrug.MultiDrugID) 
 where script.PersonID = ? and DateDispensed > '"+ DateTime.Now.AddDays(fmPPP.userSettings.MaxDaysToCheckScript * -1).ToString("yyyy-MM-dd") + "' order by ScriptID";
                cmd.CommandText = query;
            }
            else {
                // a parameter for veteran OLEDB connection
                cmd.CommandText = query;
                cmd.Parameters.Add("", OleDbType.Date).Value = DateTime.Now.AddDays(fmPPP.userSettings.MaxDayAllowedForImportingScript * -1);
            }
            OleDbDataAdapter dataAdaptor = new OleDbDataAdapter(cmd);
            DataSet ds = new DataSet();
            dataAdaptor.Fill(ds, "T");
            lvDrugs.Items.Clear();
            foreach (DataRow r in ds.Tables[0].Rows) {
                // Unlike the other import, there is no check against codes already used, so every
                // returned row becomes a list item.
                DrugData ps = new DrugData();
                ps.IsLotsScript = true;
                ps.Code = Utils.ToZ(r, "SDRUGCODE");
                ps.Name = Utils.ToZ(r, "SDRUGDESC");
                ps.Genname = Utils.ToZ(r, "SALTDESC");
                ps.Austr = Utils.ToZ(r , "AUSTR");
                ps.ScriptNumber = Utils.ToZ(r, "ScriptNumber");
                ps.DateDispensed = Utils.ToDT(r, "DateDispensed");
                ps.ExpiryDate = Utils.ToDT(r, "ExpiryDate");
                ps.Quantity = Utils.ToD(r, "quantity");
                // The instruction text is expanded word by word through the Sig table map; see
                // translateLotsSig.
                ps.Sigs = translateLotsSig(sigs, Utils.ToZ(r, "SSIGS"));
                // A local drug is matched by AUSTR first, then by code. Only when both fail is a
                // new Drug created, with a fresh id from the KEY_DRUG counter and written with
                // CreateAndFlush.
                Drug d = Drug.FindByAUSTR(ps.Austr);
                if (d == null) {
                    d = Drug.FindByCode2(ps.Code);
                    if (d == null) {
                        // Colour, marking and shape ids that are missing from the lookup maps
                        // leave those Drug fields unset.
                        int colID = Utils.ToI(r, "Colour");
                        int markID = Utils.ToI(r, "Marking");
                        int shapeID = Utils.ToI(r, "Shape");
                        d = new Drug();
                        d.Code = ps.Code;
                        d.Name = ps.Name;
                        d.Genname = ps.Genname;
                        d.Austr = ps.Austr;
                        if (drugColour.ContainsKey(colID)) {
                            d.Colour = drugColour[colID];
                        }
                        if (drugMarking.ContainsKey(markID)) {
                            d.Marking = drugMarking[markID];
                        }
                        if (drugShape.ContainsKey(shapeID)) {
                            d.Shape = drugShape[shapeID];
                        }
                        d.Id = Utils.GetNextID(Consts.KEY_DRUG);
                        d.CreateAndFlush();
                    }
                }
                if (d != null) {
                    // The list shows the local drug's code, which can differ from the script's
                    // DrugID when the match was made by AUSTR.
                    ps.Code = d.Code;
                    ListViewItem li = new ListViewItem();
                    li.Text = ps.Name;
                    li.SubItems.Add(ps.Genname);
                    li.SubItems.Add(ps.Code);
                    li.SubItems.Add(ps.DateDispensed.ToString("dd/MM/yyyy"));
                    li.Tag = ps;
                    lvDrugs.Items.Add(li);
                }
            }
            colDateDispensed.Width = 120;
            conn.Close();

            if (lvDrugs.Items.Count == 0) {
                MessageBox.Show(String.Format("There is no script for this patient in Lots for the last {0} days!", fmPPP.userSettings.MaxDayAllowedForImportingScript), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Builds an id-to-text map from DescShape and skips rows whose text is null.
        /// Dictionary.Add throws if an id repeats. The reader and command are disposed here, but
        /// the connection stays open for the caller.
        /// </summary>
        private Dictionary<int, string> loadLotsDrugShape(OleDbConnection lotsconn) {
            Dictionary<int, string> map = new Dictionary<int, string>();
            string query = "select ShapeID, Shape from DescShape";
            OleDbCommand cmd = lotsconn.CreateCommand();
            cmd.CommandText = query;
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read()) {
                int id = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) {
                    string v = dr.GetString(1);
                    map.Add(id, v);
                }
            }
            dr.Close();
            dr.Dispose();
            cmd.Dispose();
            return map;
        }
        /// <summary>
        /// Same pattern as loadLotsDrugShape, reading the DescColour table.
        /// </summary>
        private Dictionary<int, string> loadLotsDrugColour(OleDbConnection lotsconn) {
            Dictionary<int, string> map = new Dictionary<int, string>();
            string query = "select ColourID, Colour from DescColour";
            OleDbCommand cmd = lotsconn.CreateCommand();
            cmd.CommandText = query;
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read()) {
                int id = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) {
                    string v = dr.GetString(1);
                    map.Add(id, v);
                }
            }
            dr.Close();
            dr.Dispose();
            cmd.Dispose();
            return map;
        }
        /// <summary>
        /// Same pattern as loadLotsDrugShape, reading the DescMarking table.
        /// </summary>
        private Dictionary<int, string> loadLotsDrugMarking(OleDbConnection lotsconn) {
            Dictionary<int, string> map = new Dictionary<int, string>();
            string query = "select MarkingID, Marking from DescMarking";
            OleDbCommand cmd = lotsconn.CreateCommand();
            cmd.CommandText = query;
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read()) {
                int id = dr.GetInt32(0);
                if (!dr.IsDBNull(1)) {
                    string v = dr.GetString(1);
                    map.Add(id, v);
                }
            }
            dr.Close();
            dr.Dispose();
            cmd.Dispose();
            return map;
        }

        /// <summary>
        /// Splits on single spaces and replaces each token with its sig text when an exact,
        /// case-sensitive key exists; other tokens are kept as they are. For example, "1 BD" with
        /// the map {"BD": "twice daily"} gives "1 twice daily". Repeated spaces produce empty
        /// tokens, so the spacing between words is kept. The final Trim removes only the trailing
        /// space added after the last token.
        /// </summary>
        private string translateLotsSig(Dictionary<string, string> sigs, string instruction) {
            StringBuilder sb = new StringBuilder();
            string[] parts = instruction.Split(' ');
            foreach(string code in parts) {
                if(sigs.ContainsKey(code)) {
                    sb.Append(sigs[code]);
                }else {
                    sb.Append(code);
                }
                sb.Append(" ");
            }
            return sb.ToString().Trim();
        }
        // sigcode, SigInstruction
        private Dictionary<string, string> loadLotsSigs(OleDbConnection fredconn) {
            // Receives the open connection from bImportFromLots. Rows with a null code or null
            // text are skipped. Both values are trimmed, and when a code repeats the last row read
            // wins instead of throwing.
            Dictionary<string, string> map = new Dictionary<string, string>();
            string query = "select sigcode, SigInstruction from Sig";
            OleDbCommand cmd = fredconn.CreateCommand();
            cmd.CommandText = query;
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read()) {
                if ((!dr.IsDBNull(0)) && (!dr.IsDBNull(1))) {
                    String vcode = dr.GetString(0).Trim();
                    String vname = dr.GetString(1).Trim();
                    if (map.ContainsKey(vcode)) {
                        map[vcode] = vname;
                    }
                    else {
                        map.Add(vcode, vname);
                    }
                }
            }
            dr.Close();
            dr.Dispose();
            cmd.Dispose();
            return map;
        }

        private void pDrug_Leave(object sender, EventArgs e) {
            // Acts only when the code is blank (any key in pDrug clears it) or still holds an
            // unknown placeholder. In both cases the typed name is resolved again on leaving the
            // field.
            if (pCode.Text == "" || pCode.Text.StartsWith(Consts.UNKNOWN_DRUG_CODE + "_")) {
                DrugData d = findDrugsByName(pDrug.Text.Trim());
                // When no match is found, a placeholder code is allocated and a Drug with Status
                // FRED_DATA is saved immediately from the current field values.
                if (d == null) {
                    pCode.Text = findNextDrugCode();
                    NorviDor.Drug t = new NorviDor.Drug();
                    t.Code = pCode.Text;
                    t.Status = Consts.FRED_DATA;
                    t.Name = pDrug.Text;
                    t.Direction = pDirection.Text;
                    t.Colour = pColour.Text;
                    t.Marking = pMarking.Text;
                    t.Shape = pShape.Text;
                    t.Genname = pGeneric.Text;
                    t.Type = pDrugType.Text;
                    t.SmartSave();
                }else {
                    // On a match, the form fields are overwritten with the stored drug's details,
                    // and the photo is cleared before any new image is loaded.
                    pCode.Text = d.Code;
                    Drug t = Drug.FindByCode2(d.Code);
                    if (t != null) {
                        pDrug.Text = t.Name;
                        pDirection.Text = t.Direction;
                        pGeneric.Text = t.Genname;
                        pColour.Text = t.Colour;
                        pShape.Text = t.Shape;
                        pMarking.Text = t.Marking;
                        pWarning.Text = t.Warning;
                        pAltBrands.Text = t.AltBrands;
                        pDrugType.Text = t.Type;
                        pDoNotCrush.Checked = (t.DoNotCrush == 1);
                        pPhoto.Image = null;
                        // Images of 100 bytes or less are not decoded. The image is copied into a
                        // new Bitmap because an image from Image.FromStream needs its stream kept
                        // open; the copy lets the stream be closed. A decode failure leaves the
                        // photo empty.
                        if (t.Image != null && t.Image.Length > 100) {
                            try {
                                MemoryStream ms = new MemoryStream();
                                ms.Write(t.Image, 0, t.Image.Length);
                                ms.Position = 0;
                                Image i;
                                using (Image src = Image.FromStream(ms)) {
                                    i = new Bitmap(src);
                                }
                                ms.Close();
                                pPhoto.Image = i;
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// return a string containing Unknown drug and next seq no.
        /// </summary>
        /// <returns></returns>
        private String findNextDrugCode() {
            // The "_" separator matches the StartsWith check in pDrug_Leave, so a field holding
            // this code is resolved again when the user leaves it. For example, an id of 57 gives
            // UNKNOWN_DRUG_CODE followed by "_57".
            return String.Format("{0}_{1}", Consts.UNKNOWN_DRUG_CODE, Utils.GetNextID(Consts.KEY_FACILITY));
        }
        /// <summary>
        /// given a drug name, return the Authorised drug code otherwise null. 
        /// </summary>
        /// <param name="drugName"></param>
        /// <returns></returns>
        private DrugData findDrugsByName(String drugName) {
            // Returns the first result, in array order, whose code is not exactly
            // UNKNOWN_DRUG_CODE. A suffixed placeholder such as UNKNOWN_DRUG_CODE followed by
            // "_12" compares unequal and can still be returned. The result is null when there are
            // no results.
            DrugData d = null;
            DrugData[] ds = Drug.FindByNameFredDrugsOnly(drugName);
            foreach (DrugData td in ds) {
                if (td.Code != Consts.UNKNOWN_DRUG_CODE) {
                    d = td;
                    break;
                }
            }
            return d;
        }
        private void pDrug_KeyUp(object sender, KeyEventArgs e) {
            // Clearing the code on each key release makes pDrug_Leave look the drug up again from
            // the edited name.
            pCode.Text = "";
        }

        private void pShortcourseDose_TextChanged(object sender, EventArgs e) {
            if (pShortcourseDose.Text == "") return;
            try {
                Convert.ToDouble(pShortcourseDose.Text);
            }
            catch (Exception) {
                System.Windows.Forms.MessageBox.Show("Dose must be a number.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                pShortcourseDose.Text = "";
            }
        }

        private void pSinemetDose_TextChanged(object sender, EventArgs e) {
            // Same validation as pShortcourseDose_TextChanged, applied to the Sinemet dose box.
            if (pSinemetDose.Text == "") return;
            try {
                Convert.ToDouble(pSinemetDose.Text);
            }
            catch (Exception) {
                MessageBox.Show("Dose must be a number.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                pSinemetDose.Text = "";
            }
        }

        private void bnSaveAdd_Click(object sender, EventArgs e) {
            // Nothing happens unless SaveData returns true. The patient is then marked dirty and
            // saved, and the form closes with DialogResult.Retry rather than OK.
            if (SaveData()) {
                foil.Patient.IsDirty = true;
                foil.Patient.SmartSave();
                DialogResult = DialogResult.Retry;
                Close();
            }
        }
        private void loadTimes() {
            // All eighteen time combos are cleared before refilling, so calling this again does
            // not duplicate entries.
            cbHeading1.Items.Clear();
            cbHeading2.Items.Clear();
            cbHeading3.Items.Clear();
            cbHeading4.Items.Clear();
            cbHeading5.Items.Clear();
            cbHeading6.Items.Clear();
            cbHeading7.Items.Clear();
            cbHeading8.Items.Clear();
            cbTime1.Items.Clear();
            cbTime2.Items.Clear();
            cbTime3.Items.Clear();
            cbTime4.Items.Clear();
            cbTime5.Items.Clear();
            cbTime6.Items.Clear();
            cbTime7.Items.Clear();
            cbTime8.Items.Clear();
            pOwnBagTime1.Items.Clear();
            pOwnBagTime2.Items.Clear();

            // Heading and time combos start with a blank item, and time combos also get "N/A". The
            // two own-bag combos get no blank, so their first entry is 00:15.
            cbHeading1.Items.Add("");
            cbHeading2.Items.Add("");
            cbHeading3.Items.Add("");
            cbHeading4.Items.Add("");
            cbHeading5.Items.Add("");
            cbHeading6.Items.Add("");
            cbHeading7.Items.Add("");
            cbHeading8.Items.Add("");
            cbTime1.Items.Add("");
            cbTime2.Items.Add("");
            cbTime3.Items.Add("");
            cbTime4.Items.Add("");
            cbTime5.Items.Add("");
            cbTime6.Items.Add("");
            cbTime7.Items.Add("");
            cbTime8.Items.Add("");
            cbTime1.Items.Add("N/A");
            cbTime2.Items.Add("N/A");
            cbTime3.Items.Add("N/A");
            cbTime4.Items.Add("N/A");
            cbTime5.Items.Add("N/A");
            cbTime6.Items.Add("N/A");
            cbTime7.Items.Add("N/A");
            cbTime8.Items.Add("N/A");

            // Adds 95 quarter-hour steps starting at 00:15; the last is 00:15 plus 94 × 15
            // minutes, which is 23:45. Midnight is not offered.
            TimeSpan time = new TimeSpan(0, 15, 0);
            for (int i = 0; i < 95; i++) {
                string tvalue = String.Format("{0:00}:{1:00}", time.Hours, time.Minutes);
                cbHeading1.Items.Add(tvalue);
                cbHeading2.Items.Add(tvalue);
                cbHeading3.Items.Add(tvalue);
                cbHeading4.Items.Add(tvalue);
                cbHeading5.Items.Add(tvalue);
                cbHeading6.Items.Add(tvalue);
                cbHeading7.Items.Add(tvalue);
                cbHeading8.Items.Add(tvalue);

                cbTime1.Items.Add(tvalue);
                cbTime2.Items.Add(tvalue);
                cbTime3.Items.Add(tvalue);
                cbTime4.Items.Add(tvalue);
                cbTime5.Items.Add(tvalue);
                cbTime6.Items.Add(tvalue);
                cbTime7.Items.Add(tvalue);
                cbTime8.Items.Add(tvalue);
                pOwnBagTime1.Items.Add(tvalue);
                pOwnBagTime2.Items.Add(tvalue);
                time = time.Add(new TimeSpan(0, 15, 0));
            }
        }
        private void setupUI(Prescription ps) {
            // A PRN pack type takes priority over the foil kind; otherwise a smart foil or a
            // blister foil decides the layout.
            if (ps.PackType == Consts.PRN) {
                setupPRN();
            }
            else if (ps.Foil.IsSmartFoil) {
                setupSmartfoil(ps);
            }
            else {
                setupBlisterfoil(ps);
            }
            // Cease controls appear only for existing prescriptions. bCease is enabled only while
            // the prescription is active.
            bCease.Visible = !isNew;
            pCeased.Visible = !isNew;
            bCease.Enabled = ps.IsActive;
            if (ps.IsCeased) {
                lbCeasedMedication.Visible = true;
            }
            else {
                lbCeasedMedication.Visible = false;
            }
        }
        private void setupPRN() {
            // PRN reuses the blister panel, placed where the smart panel sits, and leaves only the
            // first dose enabled.
            pTime1.Text = "PRN";
            pTime2.Text = "PRN";
            pTime3.Text = "PRN";
            pTime4.Text = "PRN";
            tpSmartfoilPanel.Hide();
            tpBlisterfoilPanel.Show();
            tpBlisterfoilPanel.Top = tpSmartfoilPanel.Top;
            tpBlisterfoilPanel.Left = tpSmartfoilPanel.Left;
            pDose2.Enabled = false;
            pDose3.Enabled = false;
            pDose4.Enabled = false;
        }
        private void setupSmartfoil(Prescription ps) {
            // Each heading combo is selected using ToZ of the prescription's timeslot and the
            // foil's heading. Each time combo uses the same timeslot with the facility's
            // short-course timeslot.
            selectDosetime(cbHeading1, Utils.ToZ(ps.Timeslot1, ps.Foil.Heading1));
            selectDosetime(cbHeading2, Utils.ToZ(ps.Timeslot2, ps.Foil.Heading2));
            selectDosetime(cbHeading3, Utils.ToZ(ps.Timeslot3, ps.Foil.Heading3));
            selectDosetime(cbHeading4, Utils.ToZ(ps.Timeslot4, ps.Foil.Heading4));
            selectDosetime(cbHeading5, Utils.ToZ(ps.Timeslot5, ps.Foil.Heading5));
            selectDosetime(cbHeading6, Utils.ToZ(ps.Timeslot6, ps.Foil.Heading6));
            selectDosetime(cbHeading7, Utils.ToZ(ps.Timeslot7, ps.Foil.Heading7));
            selectDosetime(cbHeading8, Utils.ToZ(ps.Timeslot8, ps.Foil.Heading8));

            selectDosetime(cbTime1, Utils.ToZ(ps.Timeslot1, foil.Patient.Facility.ShortcourseTimeslot1));
            selectDosetime(cbTime2, Utils.ToZ(ps.Timeslot2, foil.Patient.Facility.ShortcourseTimeslot2));
            selectDosetime(cbTime3, Utils.ToZ(ps.Timeslot3, foil.Patient.Facility.ShortcourseTimeslot3));
            selectDosetime(cbTime4, Utils.ToZ(ps.Timeslot4, foil.Patient.Facility.ShortcourseTimeslot4));
            selectDosetime(cbTime5, Utils.ToZ(ps.Timeslot5, foil.Patient.Facility.ShortcourseTimeslot5));
            selectDosetime(cbTime6, Utils.ToZ(ps.Timeslot6, foil.Patient.Facility.ShortcourseTimeslot6));
            selectDosetime(cbTime7, Utils.ToZ(ps.Timeslot7, foil.Patient.Facility.ShortcourseTimeslot7));
            selectDosetime(cbTime8, Utils.ToZ(ps.Timeslot8, foil.Patient.Facility.ShortcourseTimeslot8));
            selectDosetime(pOwnBagTime1, ps.OwnBagTimeslot1);
            selectDosetime(pOwnBagTime2, ps.OwnBagTimeslot2);

            pOwnBagDose1.Text = String.Format("{0}", ps.OwnBagDose1);
            pOwnBagDose2.Text = String.Format("{0}", ps.OwnBagDose2);
            tpSmartfoilPanel.Show();
            tpBlisterfoilPanel.Hide();
            // The packed-separately panel is placed 20 pixels below whichever panel is shown.
            tpPackedSeparately.Top = tpSmartfoilPanel.Top + tpSmartfoilPanel.Height + 20;
            tpPackedSeparately.Left = tpSmartfoilPanel.Left;

            // The smart-foil layout uses the time combos and hides the text slots;
            // setupBlisterfoil does the reverse.
            cbTime1.Visible = true;
            cbTime2.Visible = true;
            cbTime3.Visible = true;
            cbTime4.Visible = true;
            cbTime5.Visible = true;
            cbTime6.Visible = true;
            cbTime7.Visible = true;
            cbTime8.Visible = true;
            ptslot1.Visible = false;
            ptslot2.Visible = false;
            ptslot3.Visible = false;
            ptslot4.Visible = false;
            ptslot5.Visible = false;
            ptslot6.Visible = false;
            ptslot1.Visible = false;
            ptslot7.Visible = false;
            ptslot8.Visible = false;
            align_control(ptslot1, cbTime1);
            align_control(ptslot2, cbTime2);
            align_control(ptslot3, cbTime3);
            align_control(ptslot4, cbTime4);
            align_control(ptslot5, cbTime5);
            align_control(ptslot6, cbTime6);
            align_control(ptslot7, cbTime7);
            align_control(ptslot8, cbTime8);
            toggleDoseInput();
        }
        private void setupBlisterfoil(Prescription ps) {
            // Blister headings come straight from the foil. Each slot shows the prescription's
            // timeslot, or the facility's short-course timeslot when that is empty; for example,
            // an empty Timeslot3 and a facility value of "14:00" give "14:00".
            pTime1.Text = foil.Heading1;
            pTime2.Text = foil.Heading2;
            pTime3.Text = foil.Heading3;
            pTime4.Text = foil.Heading4;
            ptslot1.Text = choose(ps.Timeslot1, foil.Patient.Facility.ShortcourseTimeslot1);
            ptslot2.Text = choose(ps.Timeslot2, foil.Patient.Facility.ShortcourseTimeslot2);
            ptslot3.Text = choose(ps.Timeslot3, foil.Patient.Facility.ShortcourseTimeslot3);
            ptslot4.Text = choose(ps.Timeslot4, foil.Patient.Facility.ShortcourseTimeslot4);
            ptslot5.Text = choose(ps.Timeslot5, foil.Patient.Facility.ShortcourseTimeslot5);
            ptslot6.Text = choose(ps.Timeslot6, foil.Patient.Facility.ShortcourseTimeslot6);
            ptslot7.Text = choose(ps.Timeslot7, foil.Patient.Facility.ShortcourseTimeslot7);
            ptslot8.Text = choose(ps.Timeslot8, foil.Patient.Facility.ShortcourseTimeslot8);

            tpSmartfoilPanel.Hide();
            tpBlisterfoilPanel.Show();
            // Only Top is copied from the smart panel here, so the blister panel keeps its own
            // Left, unlike in setupPRN.
            tpBlisterfoilPanel.Top = tpSmartfoilPanel.Top;
            tpPackedSeparately.Top = tpBlisterfoilPanel.Top + tpBlisterfoilPanel.Height + 20;
            tpPackedSeparately.Left = tpBlisterfoilPanel.Left;
            // Doses 2 to 4 are re-enabled to undo the PRN layout when the pack type changes.
            pDose2.Enabled = true;
            pDose3.Enabled = true;
            pDose4.Enabled = true;

            cbTime1.Visible = false;
            cbTime2.Visible = false;
            cbTime3.Visible = false;
            cbTime4.Visible = false;
            cbTime5.Visible = false;
            cbTime6.Visible = false;
            cbTime7.Visible = false;
            cbTime8.Visible = false;

            ptslot1.Visible = true;
            ptslot2.Visible = true;
            ptslot3.Visible = true;
            ptslot4.Visible = true;
            ptslot5.Visible = true;
            ptslot6.Visible = true;
            ptslot1.Visible = true;
            ptslot7.Visible = true;
            ptslot8.Visible = true;
            align_control(ptslot1, cbTime1);
            align_control(ptslot2, cbTime2);
            align_control(ptslot3, cbTime3);
            align_control(ptslot4, cbTime4);
            align_control(ptslot5, cbTime5);
            align_control(ptslot6, cbTime6);
            align_control(ptslot7, cbTime7);
            align_control(ptslot8, cbTime8);
            toggleDoseInput();
        }
        private String choose(String p1, String p2) {
            // Null or empty p1 falls back to p2, which may itself be null or empty.
            // Whitespace-only p1 counts as set.
            if (String.IsNullOrEmpty(p1)) {
                return p2;
            }
            else {
                return p1;
            }
        }
        private void xpMain_Load(object sender, EventArgs e) {

        }

        private void bSearchDrugNext_Click(object sender, EventArgs e) {
            // Asks for confirmation only when preferred brands are listed and none is selected.
            // Answering No keeps the user on the search page.
            if (listPreferredBrands.Items.Count > 0 && listPreferredBrands.SelectedItems.Count == 0) {
                // there is known preferred brand but no selection were done by user
                if(MessageBox.Show("There are preferred brand for this drug and not used.\nAre you sure you want to proceed?","Confirmation",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }
            }

            this.xpMain.SelectedPage = this.xpPrescription;
        }

        private void bPrescriptionPrev_Click(object sender, EventArgs e) {
            // The wizard runs search drug, then prescription, then doses, then additional pack;
            // each Prev button steps back one page.
            this.xpMain.SelectedPage = this.xpSearchDrug;
        }

        private void bPrescriptionNext_Click(object sender, EventArgs e) {
            this.xpMain.SelectedPage = this.xpDoses;
        }

        private void bDosesPrev_Click(object sender, EventArgs e) {
            this.xpMain.SelectedPage = this.xpPrescription;
        }

        private void bDosesNext_Click(object sender, EventArgs e) {
            this.xpMain.SelectedPage = this.xpAdditionalPack;
        }

    }
}
