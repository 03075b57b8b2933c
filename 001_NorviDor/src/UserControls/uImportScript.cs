/*
 * Lists scripts from an external dispensing database for one facility, then imports the rows the
 * user selects into local dispensing history, balances, patient profiles and script tracking. Init
 * must run first: it opens either the FRED or the LOTS connection (FRED is checked first) and
 * fills the facility list. bRefresh_Click queries that same connection, drops rows that are
 * already imported, ceased, deferred or tied to unknown patients, and derives the Repeats and
 * Status text for the grid. bImportScript_Click reads the selected grid rows back, writes the
 * records and then calls bRefresh_Click again. The two balance check boxes are kept mutually
 * exclusive by their handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using NorviDor.Forms;
using NorviDor.Controller;
using Castle.ActiveRecord;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    public partial class uImportScript : UserControl
    {
        /// <summary>
        /// Used three ways: as the Status text shown in the grid, as the value the import skips,
        /// and as the LOTS result column name aliased from [Deferred]. Changing it breaks the LOTS
        /// column lookup.
        /// </summary>
        private const string DEFERRED_SCRIPT = "Deferred";
        /// <summary>
        /// Also the alias given to the LOTS [Phoned] column, so the same string serves as the
        /// Status text and as the column name read in bRefresh_Click.
        /// </summary>
        private const string OWING_SCRIPT = "Owing";

        public uImportScript()
        {
            InitializeComponent();

            // Default search window: from seven days ago up to the current time.
            pTo.Value = DateTime.Now;
            pFrom.Value = DateTime.Now.AddDays(-7d); //1 week range
        }

        /// <summary>
        /// Connections are created once, on the first Init call, and stay open afterward so later
        /// searches, lookups and imports reuse them.
        /// </summary>
        private System.Data.OleDb.OleDbConnection fredconn;
        private System.Data.OleDb.OleDbConnection lotsconn;
        
        /// <summary>
        /// Must run before any search or import, because bRefresh_Click and getAUSTRFromLots use
        /// the connection opened here. If neither link setting is on, nothing is opened and the
        /// facility list is left as it was.
        /// </summary>
        public void Init()
        {
            if (fmPPP.userSettings.IsLinkedToFred)
            {
                if (fmPPP.userSettings.IsLinkedToFred)
                {
                    pTitle.Text = "Import scripts from FRED";
                }
                if (fredconn == null)
                {
                    // The Visual FoxPro OLE DB provider is given the folder that holds the FRED
                    // table files as its data source.
                    string cs = String.Format(@"Provider=vfpoledb;Data Source={0};Collating Sequence=machine;", fmPPP.userSettings.Get(Consts.FRED_DBFS_FOLDER));
                    fredconn = new System.Data.OleDb.OleDbConnection(cs);
                }

                if (fredconn.State != System.Data.ConnectionState.Open)
                {
                    fredconn.Open();
                }

                // Each facility's ncode becomes FacilityData.Code, which bRefresh_Click later
                // matches against p.pnursecode.
                string que = @"select ncode, nname from nursing order by nname";

                OleDbCommand fredcom = fredconn.CreateCommand();
                fredcom.CommandText = que;
                OleDbDataAdapter adapter = new OleDbDataAdapter(fredcom);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "T");
                DataTable dt = ds.Tables[0];
                // Clearing first lets Init be called again without adding the same facilities
                // twice.
                cbFacilities.Items.Clear();
                foreach (DataRow r in dt.Rows)
                {
                    FacilityData fd = new FacilityData();
                    fd.Code = Utils.ToZ(r, "ncode");
                    fd.Name = Utils.ToZ(r, "nname");

                    cbFacilities.Items.Add(fd);
                }
            }
            else if (fmPPP.userSettings.IsLinkedToLots)
            {
                if (fmPPP.userSettings.IsLinkedToLots)
                {
                    pTitle.Text = "Import scripts from LOTS";
                }

                if (lotsconn == null)
                {
                    // By default this is the Access database lots.mdb in the configured folder,
                    // opened through Jet. When LotsUseSQL is set, the configured SQL Server OLE DB
                    // string is used instead.
                    string dbname = String.Format(@"{0}\lots.mdb", fmPPP.userSettings.LotsDataBaseFolder);
                    string cs = String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", dbname);
                    if (fmPPP.userSettings.LotsUseSQL)
                    {
                        //Microsoft SQL Connection String
                        cs = fmPPP.userSettings.LotsSQLConnectionStringOleDB;
                    }
                    lotsconn = new System.Data.OleDb.OleDbConnection(cs);
                }

                if (lotsconn.State != System.Data.ConnectionState.Open)
                {
                    lotsconn.Open();
                }

                // LookupCode, not InstitutionID, is kept as the facility code because the search
                // filters on b.LookupCode.
                string que = @"SELECT InstitutionID, LookupCode, InstitutionName, ADDRESS, SUBURB, PHONE 
                    from InstitutionNew order by InstitutionName";

                OleDbCommand fredcom = lotsconn.CreateCommand();
                fredcom.CommandText = que;
                OleDbDataAdapter adapter = new OleDbDataAdapter(fredcom);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "T");
                DataTable dt = ds.Tables[0];
                cbFacilities.Items.Clear();
                foreach (DataRow r in dt.Rows)
                {
                    FacilityData fd = new FacilityData();
                    fd.Code = Utils.ToZ(r, "LookupCode");
                    fd.Name = Utils.ToZ(r, "InstitutionName");

                    cbFacilities.Items.Add(fd);
                }
            }
        }

        /// <summary>
        /// Search handler, also called with null arguments after an import to reload the list. It
        /// does nothing unless a facility is selected, and any error is shown in a message box with
        /// the cursor restored.
        /// </summary>
        private void bRefresh_Click(object sender, EventArgs e)
        {
            if (cbFacilities.SelectedIndex == -1)
            {
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                FacilityData fd = (FacilityData)cbFacilities.SelectedItem;

                string que = "";

                OleDbCommand fredcom = null;
                if (fmPPP.userSettings.IsLinkedToFred)
                {
                    // Column aliases must match the DataPropertyName values of the grid columns
                    // and the names read later, so both systems' queries produce the same column
                    // set. Repeats and Status start empty and are filled in after loading, and
                    // imported starts at 0. Rows with status 'X' are excluded.
                    que = @"select s.srxno, s.sdispdate, p.pfirstname, p.psurname, s.sdrugcode, s.sdrugdesc, s.saltdesc
                        , s.sqty , p.pnumber, 0 as imported, SRPTRXNO as RepeatScriptNum, SMAXDISP as MaxDispenseAllowed
                        , SDISPNO as RepeatNum, STYPE as ScriptType, SORIGRXNO as FirstScriptNum, Sstatus as ScriptStatus
                        , '' as Repeats, '' as Status , s.ssigs, d.dglcode
                    from patient p inner join script s on p.pnumber = s.spatno left join drug d on s.sdrugcode = d.dcode where s.sstatus <> 'X' 
                    and p.pnursecode = ? and s.sdispdate between ? and ? 
                    order by s.srxno desc";

                    // The name filter is a prefix match on either first or last name. For example,
                    // typing SMI binds 'SMI%' to both placeholders. The text box upper-cases what
                    // is typed.
                    if (pPatientName.Text.Trim().Length > 0)
                    {
                        que = @"select s.srxno, s.sdispdate, p.pfirstname, p.psurname, s.sdrugcode, s.sdrugdesc, s.saltdesc
                            , s.sqty , p.pnumber, 0 as imported
                        , SRPTRXNO as RepeatScriptNum, SMAXDISP as MaxDispenseAllowed
                        , SDISPNO as RepeatNum, STYPE as ScriptType, SORIGRXNO as FirstScriptNum, Sstatus as ScriptStatus
                        , '' as Repeats, '' as Status, s.ssigs, d.dglcode
                    from patient p inner join script s on p.pnumber = s.spatno left join drug d on s.sdrugcode = d.dcode where s.sstatus <> 'X' 
                    and p.pnursecode = ? and s.sdispdate between ? and ? 
                    and (p.pfirstname like ? or p.psurname like ?)
                    order by s.srxno desc";
                    }

                    fredcom = fredconn.CreateCommand();
                    fredcom.CommandText = que;
                    // OleDb binds '?' placeholders by position, so parameters must be added in
                    // query order: facility code, from, to, then the name pattern twice.
                    fredcom.Parameters.Add(new OleDbParameter("", fd.Code));
                    fredcom.Parameters.Add(new OleDbParameter("", pFrom.Value));
                    fredcom.Parameters.Add(new OleDbParameter("", pTo.Value));
                    if (pPatientName.Text.Trim().Length > 0)
                    {
                        fredcom.Parameters.Add(new OleDbParameter("", pPatientName.Text.Trim() + "%"));
                        fredcom.Parameters.Add(new OleDbParameter("", pPatientName.Text.Trim() + "%"));
                    }
                }
                else if (fmPPP.userSettings.IsLinkedToLots)
                {
                    // Maps LOTS columns onto the FRED alias names. RepeatsLeft fills RepeatNum,
                    // RepeatsTotal fills MaxDispenseAllowed, and the Deferred and Phoned flags
                    // come through as the Deferred and Owing columns. Jet needs the nested
                    // parentheses when a query has more than one join.
                    que = @"select s.ScriptNumber as srxno, s.DateDispensed as sdispdate, p.FirstName as pfirstname
                    , p.LastName as psurname
                    , s.DrugID as sdrugcode, s.OriginalDrugName as sdrugdesc, d.GenericName as saltdesc
                    , s.Quantity as sqty , p.PersonID as pnumber, 0 as imported
                    , 0 as RepeatScriptNum, s.RepeatsTotal as MaxDispenseAllowed
                        , s.RepeatsLeft as RepeatNum, '' as ScriptType, 0 as FirstScriptNum, '' as ScriptStatus
                    , STR(s.RepeatsLeft) as Repeats, '' as Status, [Deferred], [Phoned] as Owing
                    from (((person p inner join InstitutionNew b on p.InstitutionID = b.InstitutionID)
                        inner join Script s  on p.PersonID = s.PersonID)
                        left join Drug d on s.DrugID = d.DrugID)";

                    // The string needs its leading space because the joined text above ends
                    // without one.
                    que = que + "where  b.LookupCode = ? and s.DateDispensed between ? and ? ";

                    if (pPatientName.Text.Trim().Length > 0)
                    {
                        que = String.Format("{0} and (p.FirstName like ? or p.LastName like ?) ", que);
                    }

                    que = String.Format("{0} order by s.DateDispensed desc", que);

                    fredcom = lotsconn.CreateCommand();
                    fredcom.CommandText = que;
                    fredcom.Parameters.Add(new OleDbParameter("", fd.Code));
                    // Unlike the FRED branch, LOTS gets both dates truncated to midnight.
                    fredcom.Parameters.Add(new OleDbParameter("", pFrom.Value.Date));
                    fredcom.Parameters.Add(new OleDbParameter("", pTo.Value.Date));
                    if (pPatientName.Text.Trim().Length > 0)
                    {
                        fredcom.Parameters.Add(new OleDbParameter("", pPatientName.Text.Trim() + "%"));
                        fredcom.Parameters.Add(new OleDbParameter("", pPatientName.Text.Trim() + "%"));
                    }
                }

                OleDbDataAdapter adapter = new OleDbDataAdapter(fredcom);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "T");
                DataTable dt = ds.Tables[0];

                // Keeps one ActiveRecord session open for all the per-row lookups below, and it
                // never flushes automatically.
                using (new SessionScope(FlushAction.Never))
                {
                    List<int> rowstodelete = new List<int>();
                    int i = 0;
                    foreach (DataRow r in dt.Rows)
                    {
                        string scriptid = Utils.ToZ(r, "srxno");
                        //remove scripts marked as ceased
                        if (VPB_History.HasScriptImported(scriptid) || ScriptTracking.HasScriptMarkedAsCeased(Common.CommUtils.ToI(scriptid)))
                        {
                            // Indexes are inserted at the front, so the list ends up in descending
                            // order. Removing the highest index first keeps the lower indexes
                            // valid; for example, rows 1 and 4 are removed as 4 then 1.
                            rowstodelete.Insert(0, i);
                        }
                        else //check if drugs is in profile and exists in active packed meds
                        {
                            string drugcode = Utils.ToZ(r, "sdrugcode");
                            int pnumber = Utils.ToI(r, "pnumber");
                            string scriptStatus = Utils.ToZ(r, "ScriptStatus");

                            //check deferred script
                            if (scriptStatus == ScriptTrackingStatus.ScriptDeferred)
                            {
                                // Only the ScriptStatus value matches here. LOTS sets ScriptStatus
                                // to an empty string, so its deferred rows are not removed at this
                                // step.
                                rowstodelete.Insert(0, i); //remove automatically
                            }
                            else
                            {
                                //get patient first
                                Patient p = Patient.FindByFredPatientNumber(pnumber);
                                // Patients must already exist locally, matched by their FRED
                                // patient number, or the row is dropped whatever the check box
                                // says.
                                if (p != null) //patient exists
                                {
                                    if (pOnlyShowScriptsLinkedToActivePackedMed.Checked)
                                    {
                                        if (!p.IsDrugActiveAndPacked(drugcode))
                                        {
                                            rowstodelete.Insert(0, i); //remove 
                                        }
                                    }
                                }
                                else //patient does not exist
                                {
                                    rowstodelete.Insert(0, i);
                                }
                            }
                        }

                        i++;
                    }

                    // Removals happen only after the loop, so the loop never changes the rows it
                    // is reading.
                    foreach (int r in rowstodelete)
                    {
                        dt.Rows.RemoveAt(r);
                    }
                }

                // Binding happens before Repeats, Status and imported are filled in, so the loop
                // below updates rows the grid already shows.
                pResult.DataSource = dt;

                foreach (DataRow r in dt.Rows)
                {
                    string scriptid = Utils.ToZ(r, "srxno");

                    int maxdispense = Utils.ToI(r, "MaxDispenseAllowed");
                    int dispnum = Utils.ToI(r, "RepeatNum");
                    string status = Utils.ToZ(r, "ScriptStatus");

                    // FRED example: MaxDispenseAllowed 6 and RepeatNum 2 give Repeats "4", or "3"
                    // if the status is D. With 6 and 6, Repeats becomes "0" and the Status is
                    // overwritten with "Request Script". Single-dispense scripts (max 1 or less)
                    // show no repeat count.
                    if (fmPPP.userSettings.IsLinkedToFred)
                    {
                        if (maxdispense > 1)
                        {
                            if (status == "D")
                                r["Repeats"] = string.Format("{0}", maxdispense - dispnum - 1);
                            else
                                r["Repeats"] = string.Format("{0}", maxdispense - dispnum);
                        }
                        else
                            r["Repeats"] = "";

                        ///script_status
                        ///A - active
                        ///D - deferred
                        if (status == "A")
                            r["Status"] = "Active";
                        else if (status == "D")
                            r["Status"] = DEFERRED_SCRIPT;
                        else if (status == "O")
                            r["Status"] = OWING_SCRIPT;

                        if (maxdispense > 1 && ((maxdispense - dispnum) == 0))
                            r["Status"] = "Request Script";
                    }

                    if (fmPPP.userSettings.IsLinkedToLots)
                    {
                        // For LOTS, RepeatNum already holds RepeatsLeft, so it is shown directly,
                        // and 0 shows as blank.
                        int repeatsleft = dispnum;
                        if (repeatsleft > 0)
                            r["Repeats"] = string.Format("{0}", repeatsleft);
                        else
                            r["Repeats"] = "";

                        // Reads the aliased Deferred and Owing flag columns by the constant names.
                        // True Access Yes/No values read as -1.
                        int deferred = Utils.ToI(r, DEFERRED_SCRIPT);
                        int owing = Utils.ToI(r, OWING_SCRIPT);

                        //lots improvise value of status field...
                        //if  Column Deferred = -1 and script_status = '' --> "Deferred"
                        //if Column Phoned = -1 and script_status = '' --> "Owing"
                        if (Utils.ToI(r, "Repeats") == 0 && Utils.ToI(r, "MaxDispenseAllowed") > 0)
                        {
                            r["Status"] = "Request Script";
                        }
                        else if (deferred == -1)
                        {
                            r["Status"] = DEFERRED_SCRIPT;
                        }
                        else if (owing == -1)
                        {
                            r["Status"] = OWING_SCRIPT;
                        }
                        else
                        {
                            r["Status"] = "";
                        }

                    }

                    // A script counts as imported only if it has a history record that was never
                    // reverted (its DateReverted year is at or below NULL_YEAR). The flag drives
                    // the light blue row colour in pResult_CellPainting.
                    VPB_History[] a = VPB_History.FindByScriptNumber(scriptid);
                    bool hasImportedScript = false;
                    foreach (VPB_History z in a)
                    {
                        if (z.DateReverted.Year <= Consts.NULL_YEAR) //if Script has been reverted, allow import the script again
                        {
                            hasImportedScript = true;
                            break;
                        }
                    }

                    if (hasImportedScript)
                    {
                        r["imported"] = 1;
                    }

                }

                this.Cursor = Cursors.Default;

            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;

                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Imports each selected grid row. It skips rows showing Deferred, rows already in history,
        /// and rows whose patient is not found. It writes history and balance unless skipping is
        /// chosen, adds or lists missing profile drugs, tracks the script, then reports the count
        /// and reloads the list.
        /// </summary>
        private void bImportScript_Click(object sender, EventArgs e)
        {
            if (pSkipBalanceUpdate.Checked)
            {
                // Asks before importing when balances will not be updated. Answering No cancels
                // the whole import.
                if (MessageBox.Show("You have chosen not to update balance. Are you sure you want to proceed?",
                    "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            // Collects history records whose drug is missing from the patient profile when
            // automatic adding is off, and feeds them to doDrugNotInProfileReport after the loop.
            List<VPB_History> drugsNotInProfile = new List<VPB_History>();

            int num = 0;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Only selected rows are imported, in the order the grid returns them. Each row's
                // backing DataRow is reached through DataRowView.
                foreach (DataGridViewRow r in pResult.SelectedRows)
                {
                    DataRowView drv = (DataRowView)r.DataBoundItem;

                    VPB_History h = new VPB_History();
                    h.TransType = Consts.VPB_DISPENSING;
                    h.ScriptNumber = Utils.ToZ(drv.Row, "srxno");

                    ///skip deferred script - import only owing or active scripts
                    string status = Utils.ToZ(drv.Row, "Status");
                    // Checks the derived Status text, so it covers FRED D status and LOTS Deferred
                    // = -1 rows that are still listed.
                    if (status == DEFERRED_SCRIPT)
                        continue;

                    if (!VPB_History.HasScriptImported(h.ScriptNumber))
                    {
                        string m_direction = "";
                        if (fmPPP.userSettings.IsLinkedToLots)
                        {
                            //get drug code
                            string drugcode = Utils.ToZ(drv.Row, "sdrugcode");
                            string austr = getAUSTRFromLots(drugcode);
                            Drug d = Drug.FindByAUSTR(austr);
                            if (d == null)
                            {
                                h.DrugCode = Utils.ToZ(drv.Row, "sdrugcode");
                                h.DrugName = Utils.ToZ(drv.Row, "sdrugdesc");
                                h.GenericName = Utils.ToZ(drv.Row, "saltdesc");

                                d = Drug.FindByCode2(h.DrugCode);
                                if (d == null)
                                {
                                    d = new Drug(); //new drug -- add 
                                    d.Code = h.DrugCode;
                                    d.Name = h.DrugName;
                                    d.Genname = h.GenericName;
                                    d.SmartSave();
                                }
                            }
                            else
                            {
                                h.DrugCode = d.Code;
                                h.DrugName = d.Name;
                                h.GenericName = d.Genname;
                            }
                        }
                        else
                        {
                            {
                                h.DrugCode = Utils.ToZ(drv.Row, "sdrugcode");
                                h.DrugName = Utils.ToZ(drv.Row, "sdrugdesc");
                                h.GenericName = Utils.ToZ(drv.Row, "saltdesc");

                                // The FRED directions text is cleaned by
                                // Utils.RemoveRACFIDAndNoises and only passed on when the drug is
                                // added to the profile.
                                m_direction = Utils.RemoveRACFIDAndNoises(Utils.ToZ(drv.Row, "ssigs"));

                                //save new drug..
                                Drug dd = Drug.FindByCode2(h.DrugCode);
                                if (dd == null)
                                {
                                    dd = new Drug(); //new drug -- add 
                                    dd.Code = h.DrugCode;
                                    dd.Name = h.DrugName;
                                    dd.Genname = h.GenericName;
                                    dd.SmartSave();
                                }
                            }
                        }
                        // Reloads the local drug for the final code. GetGenericInProfile uses it
                        // to look for a substitute already in the profile.
                        Drug drugorig = Drug.FindByCode2(h.DrugCode);

                        h.TransactionDate = Utils.toDT(drv.Row["sdispdate"]);
                        h.RecordedDate = DateTime.Now;
                        h.FredPatientNumber = Utils.ToI(drv.Row, "pnumber");
                        h.FirstName = Utils.ToZ(drv.Row, "pfirstname");
                        h.LastName = Utils.ToZ(drv.Row, "psurname");
                        h.Qty = Utils.ToD(drv.Row, "sqty");

                        // Rows whose patient no longer exists locally are skipped silently and do
                        // not count toward num.
                        Patient p = Patient.FindByFredPatientNumber(h.FredPatientNumber);
                        if (p != null)
                        {
                            int scriptnum = Utils.ToI(drv.Row, "srxno");
                            string prodcode = Utils.ToZ(drv.Row, "dglcode");

                            Prescription pres = null;
                            //begin transaction
                            using (new SessionScope(FlushAction.Never))
                            {
                                p.Refresh();

                                h.PatientNumber = p.Id;

                                // The substitute lookup only runs when the generic-substitution
                                // box is ticked, so pres stays null otherwise.
                                if (pApplyBalanceToGenericSub.Checked)
                                {
                                    //apply to generic substituion if any
                                    pres = p.GetGenericInProfile(drugorig);
                                }
                            }

                            if (!pSkipBalanceUpdate.Checked)
                            {
                                // When a substitute exists, the note keeps the original script,
                                // drug and code. The history record and its balance then move to
                                // the substitute's code and names.
                                if (pres != null)
                                {
                                    h.Note = String.Format("Dispensed script #{0}; {1} - {2} ({3})"
                                                , scriptnum, h.DrugName, h.GenericName, h.DrugCode);

                                    h.DrugCode = pres.DrugCode;
                                    h.DrugName = pres.DrugName;
                                    h.GenericName = pres.AltName;
                                }

                                // The history record is saved before the balance update and only
                                // when balances are not skipped. With skipping on, no history
                                // record is written, so the script stays importable in later
                                // searches.
                                h.SmartSave();

                                //update balance
                                updateBalance(h);
                            }

                            //begin transaction
                            using (new SessionScope(FlushAction.Never))
                            {
                                // Refreshes the patient again so the profile check sees its
                                // current state after the balance step.
                                p.Refresh();
                                //add med to profile only if not substituted -- not really required because there is not need to add placeholder
                                if (pres == null)
                                {
                                    // Missing drugs are either added to the profile with the
                                    // current user, script number and directions, or listed for
                                    // the report, depending on the check box.
                                    if (!p.IsDrugInProfile(h.DrugCode))
                                    {
                                        if (pAutomaticallyAddDrug.Checked)
                                        {
                                            p.AddMed(h.DrugCode, fmPPP.userSettings.CurrentUser, scriptnum.ToString(), m_direction);
                                        }
                                        else
                                        {
                                            drugsNotInProfile.Add(h);
                                        }
                                    }
                                }
                            }
                            //update status in gui
                            drv.Row["imported"] = 1;

                            num++;

                            //track script
                            double qty = Convert.ToDouble(drv.Row["sqty"]);
                            string scriptstatus = Utils.ToZ(drv.Row, "Status");
                            // Converts the grid's display Status back into the tracking status
                            // value; anything other than deferred or owing, including "Request
                            // Script", is tracked as Active.
                            if (scriptstatus == DEFERRED_SCRIPT)
                            {
                                scriptstatus = ScriptTrackingStatus.ScriptDeferred;
                            }
                            else if (scriptstatus == OWING_SCRIPT)
                            {
                                scriptstatus = ScriptTrackingStatus.ScriptOwing;
                            }
                            else
                            {
                                scriptstatus = ScriptTrackingStatus.Active;
                            }

                            //get prod code
                            string prescriptionsubsprodcode = Consts.BLANK_SUBSTITUTED_DRUG_CODE;
                            if (pres != null)
                            {
                                prescriptionsubsprodcode = pres.DrugCode;
                            }
                            ScriptTracking.AddScriptToTrack(p, scriptnum, Utils.ToZ(drv.Row, "sdrugcode"), scriptstatus, Utils.ToDT(drv.Row, "sdispdate"), qty, prescriptionsubsprodcode);

                            h = null;
                        }

                    }
                }
            }
            finally
            {
                // Restores the cursor even if an import step throws. The exception is not caught
                // here, so the summary and reload are skipped in that case.
                this.Cursor = Cursors.Default;
            }
            if (drugsNotInProfile.Count > 0)
            {
                MessageBox.Show(String.Format("{0} script(s) imported and there are {1} drug(s) that are not in current profiles.\nClick on OK to see the report."
                    , num, drugsNotInProfile.Count), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Called only after at least one script was imported without its drug being in the
                // profile.
                doDrugNotInProfileReport(drugsNotInProfile);
            }
            else
            {
                MessageBox.Show(String.Format("{0} script(s) imported!", num), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            //reload current list...
            bRefresh_Click(null, null);
        }

        /// <summary>
        /// Builds a dsMedProfile dataset with one Patient row per distinct patient and one
        /// MedProfile row per listed history record, then previews it as the drugs-not-in-profile
        /// report.
        /// </summary>
        private void doDrugNotInProfileReport(List<VPB_History> drugsNotInProfile)
        {
            List<int> pnumbers = new List<int>();

            dsMedProfile ds = new dsMedProfile();
            DataTable patTable = ds.Tables["Patient"];
            DataTable medTable = ds.Tables["MedProfile"];
            int i = 1;

            using (new SessionScope(FlushAction.Never))
            {
                foreach (VPB_History h in drugsNotInProfile)
                {
                    // pnumbers tracks the patients already added, so several drugs for one patient
                    // share a single Patient row.
                    if (!pnumbers.Contains(h.PatientNumber))
                    {
                        pnumbers.Add(h.PatientNumber);
                        Patient ps = Patient.FindById(h.PatientNumber);

                        DataRow patRow = patTable.NewRow();//row
                        patRow["PatId"] = ps.Id;
                        patRow["FirstName"] = ps.Firstname;
                        patRow["LastName"] = ps.Lastname;
                        patRow["Fullname"] = ps.Fullname;
                        patRow["Facilityname"] = ps.Facility.Name;

                        patTable.Rows.Add(patRow);
                    }

                    DataRow r = medTable.NewRow();//row
                    r["PatId"] = h.PatientNumber;
                    // The counter advances twice per row, so the first row gets FoilId 1 and RowId
                    // 2, the next 3 and 4, and so on.
                    r["FoilId"] = i++;
                    r["RowId"] = i++;
                    r["DrugCode"] = h.DrugCode;
                    r["DrugName"] = h.DrugName;
                    r["AltName"] = h.GenericName;

                    medTable.Rows.Add(r);
                }
            }

            //show the report
            fmPreview form = new fmPreview(ds, "",
                Printer.REPORT_INFO_TYPE.IMPORTED_DRUG_NOT_IN_PROFILE, -1);
            // The preview is shown modally only if its constructor did not already dispose it, and
            // it is disposed once closed.
            if (!form.IsDisposed)
            {
                form.ShowDialog();
                form.Dispose();
            }
        }

        /// <summary>
        /// Looks up the CPI number of a LOTS drug on the open LOTS connection. It returns an empty
        /// string when no row matches, and reports any error in a message box instead of throwing.
        /// </summary>
        private string getAUSTRFromLots(string drugcode)
        {
            string austr = "";
            try
            {
                string que = "select CPINumber from MultiDrug where DrugID = ?";
                OleDbCommand cmd = lotsconn.CreateCommand();
                cmd.CommandText = que;
                cmd.Parameters.Add(new OleDbParameter("", drugcode));
                OleDbDataReader r = cmd.ExecuteReader();
                // Only the first matching row is read.
                if (r.Read())
                {
                    austr = r.GetString(0);
                }

                r.Close();
                r.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return austr;
        }

        /// <summary>
        /// Adds the dispensed quantity to the patient's balance for the drug, or creates the
        /// balance if none exists. For example, an existing balance of 10 with a quantity of 28
        /// becomes 38.
        /// </summary>
        private void updateBalance(VPB_History h)
        {
            VPB_Balance[] balarray = null;
            //update balance if drugcode is unknown as well
            if (h.DrugCode == Consts.UNKNOWN_DRUG_CODE)
            {
                // Unknown drugs share one code, so they are also matched by name to keep separate
                // balances per drug name.
                balarray = VPB_Balance.FindByPatientNumberDrugCode(h.PatientNumber, h.DrugCode, h.DrugName);
            }
            else
            {
                balarray = VPB_Balance.FindByPatientNumberDrugCode(h.PatientNumber, h.DrugCode);
            }

            if (balarray.Length == 0)
            {
                // A new balance starts at the dispensed quantity, with weekly quantity 0 and no
                // new script flagged.
                VPB_Balance bal = new VPB_Balance();
                bal.PatientNumber = h.PatientNumber;
                bal.DrugCode = h.DrugCode;
                bal.DrugName = h.DrugName;
                bal.GenericName = h.GenericName;
                bal.Balance = h.Qty;
                bal.WeeklyQty = 0d;
                bal.NewScriptNeeded = 0;
                bal.SmartSave();
            }
            else
            {
                // When several balances match, only the first returned one is increased.
                VPB_Balance bal = balarray[0];
                bal.Balance += h.Qty; //update balance
                bal.SmartSave();
            }
        }

        /// <summary>
        /// Colours every cell of a row from its hidden imported flag and its Status and Repeats
        /// values. Header cells (row index -1) are left alone.
        /// </summary>
        private void pResult_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            DataGridViewRow r = pResult.Rows[e.RowIndex];
            int imported = Convert.ToInt32(r.Cells["imported"].Value);

            if (imported == 1)
            {
                e.CellStyle.BackColor = Color.LightBlue;
            }
            else
            {
                e.CellStyle.BackColor = Color.White;
            }

            string status = Convert.ToString(r.Cells["status"].Value);
            if (status == OWING_SCRIPT)
            {
                e.CellStyle.ForeColor = Color.Red;
            }

            // Set after the owing check, so purple wins over red when both apply. Repeats is "0"
            // only in the FRED branch, where it coincides with "Request Script"; LOTS shows 0 as
            // blank.
            string repeats = Convert.ToString(r.Cells["Repeats"].Value);
            if (repeats == "0")
            {
                e.CellStyle.ForeColor = Color.Purple;
            }

        }

        /// <summary>
        /// Keeps the two balance options exclusive. Unticking the other box raises its own handler,
        /// but by then both boxes are no longer ticked, so no message repeats.
        /// </summary>
        private void pApplyBalanceToGenericSub_CheckedChanged(object sender, EventArgs e)
        {
            if (pApplyBalanceToGenericSub.Checked && pSkipBalanceUpdate.Checked)
            {
                pSkipBalanceUpdate.Checked = false;
                MessageBox.Show("You have selected to apply balance to generic substitution code.\n[Skip balance update] will be automatically un-ticked.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Mirror of pApplyBalanceToGenericSub_CheckedChanged: ticking skip clears the
        /// generic-substitution option.
        /// </summary>
        private void pSkipBalanceUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (pApplyBalanceToGenericSub.Checked && pSkipBalanceUpdate.Checked)
            {
                pApplyBalanceToGenericSub.Checked = false;
                MessageBox.Show("You have selected to skip balance update and apply balance to generic substitution code.\n[Apply balance to generic substitution code] will be automatically un-ticked.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    }
}
