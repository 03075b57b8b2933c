/*
 * Runs a two-page wizard that imports pill balances from an iCare SQL Server database. The first
 * page builds a connection string from the text boxes and tests it. The second page loads the
 * iCare rows, fills in names and facility from Clinical or FRED, and binds them to the grid. The
 * user then picks rows to save as VPB_Balance records, each with a VPB_History entry. Next starts
 * disabled and only a successful test enables it. The bound List<iCareData> is the state that
 * painting, select-all and import all read and change.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using System.Drawing;
using System.Windows.Forms;
using FredServices;
using System.Data.OleDb;
using HealthDataModel;
using NorviDor.Models;

namespace NorviDor.UserControls {
    public partial class uImportICarePillBalance : UserControl {
        public uImportICarePillBalance() {
            InitializeComponent();

            // Starting on the connection page overrides the designer, which selects the import
            // page.
            xpMain.Header.Visible = false;
            xpMain.SelectedPage = xpSQLConnection;
        }
        private void bSqlTestConnect_Click(object sender, EventArgs e) {
            try {
                // The connection is opened and closed only to prove the settings work. On failure
                // the exception message is shown and Next keeps its current state.
                System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(getConnectionString());
                sqlConnection.Open();
                sqlConnection.Close();
                sqlConnection.Dispose();
                btnNext.Enabled = true;
                MessageBox.Show("SQL database is connected successfully!", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            } catch(Exception ex) {
                MessageBox.Show(ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The string is rebuilt from the current text box values on every call, so Refresh reads
        /// whatever the boxes hold at that moment. For example, a trusted connection to server
        /// "(local)\SQLExpress" and database "iCarePharmacy" gives
        /// "Server=(local)\SQLExpress;Database=iCarePharmacy;Integrated Security=SSPI;".
        /// </summary>
        private string getConnectionString() {
            string connString = "";
            if (pDbSqlTrust.Checked) {
                connString = string.Format("Server={0};Database={1};Integrated Security=SSPI;",
                        pDbSqlServer.Text.Trim(), pDbSqlDbName.Text.Trim());
            } else {
                connString = string.Format("Server={0};Database={1};User ID={2};Password={3};Trusted_Connection=False",
                        pDbSqlServer.Text.Trim(), pDbSqlDbName.Text.Trim(), pDbSqlUserName.Text.Trim(), pDbSqlPassword.Text.Trim());
            }
            return connString;
        }
        private void btnNext_Click(object sender, EventArgs e) {
            xpMain.SelectedPage = xpImportPillBalance;

            // Data is reloaded on every Next, which replaces any selections made before going
            // Back.
            this.loadData();
        }

        private void btnConnection_Click(object sender, EventArgs e) {
            xpMain.SelectedPage = xpSQLConnection;
        }

        private void btnRefresh_Click(object sender, EventArgs e) {
            this.loadData();
        }

        private void pResult_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {
            iCareData data = (iCareData)pResult.Rows[e.RowIndex].DataBoundItem;
            // A PatientId of -1 paints the row LimeGreen, matching the "New patients" legend. Rows
            // marked AlreadyImported in loadData are painted LightPink, and all other rows are
            // painted White.
            if (data.PatientId == -1) {
                pResult.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LimeGreen;
                return;
            }
            VPB_Balance[] balances = VPB_Balance.FindImportedICareByPatientIdDrugCode(data.PatientId,
                data.DrugCode);
            if (data.AlreadyImported) {
                pResult.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightPink;
                return;
            }
            pResult.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
        }

        private void loadData() {
            try {
                this.Cursor = Cursors.WaitCursor;
                // The rows are read with the current connection settings, and each one is then
                // completed from Clinical or FRED.
                List<iCareData> list = iCareData.LoadData(this.getConnectionString());
                //get patient name from Clinical
                foreach (iCareData data in list) {
                    Patient[] patients = Patient.FindByFredPatientId(data.FredPatientId);
                    if (patients.Length > 0) {
                        // When several Clinical patients share the FRED id, the first match
                        // supplies the id, name and facility.
                        Patient patient = patients[0];
                        data.PatientId = patient.Id;
                        data.FirstName = patient.Firstname;
                        data.LastName = patient.Lastname;
                        data.FacilityName = patient.Facility.Name;
                    } else {//not existed in Clinical, so we need to lookup in FRED
                        // A separate FRED connection is opened and closed for each unmatched row.
                        // If it is null, a placeholder name is stored and the FRED id goes in the
                        // last-name field.
                        OleDbConnection connFred = Utils.GetFREDConnection(fmPPP.userSettings.FredDataBaseFolder);
                        if (connFred != null) {
                            hdPatientHeader header = PatientManager.GetPatientHeader(connFred, data.FredPatientId);
                            data.FirstName = header.FirstName;
                            data.LastName = header.LastName;
                            data.FacilityName = header.Facility.Name;
                            connFred.Close();
                            connFred.Dispose();
                        } else {
                            data.FirstName = "No such patient in FRED";
                            data.LastName = data.FredPatientId.ToString();
                        }
                    }
                    //check if the drug is already imported
                    VPB_Balance[] balances = VPB_Balance.FindImportedICareByPatientIdDrugCode(data.PatientId,
                        data.DrugCode);
                    // A null or empty lookup leaves the row not imported.
                    data.AlreadyImported = balances != null && balances.Length > 0;
                }
                // The list is bound only after every row is filled in, so the first paint sees
                // complete data. If an exception occurs, the previous DataSource stays.
                pResult.DataSource = list;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                this.Cursor = Cursors.Default;
            }
        }
        private void pSelectAll_CheckedChanged(object sender, EventArgs e) {
            List<iCareData> datas = (List<iCareData>)pResult.DataSource;
            foreach (iCareData data in datas) {
                // Only rows with a Clinical id that are not already imported are toggled, which
                // matches the "except highlighted" label.
                if (data.PatientId != -1 && !data.AlreadyImported) {
                    data.Selected = pSelectAll.Checked;
                }
            }
            // A plain List raises no change notices, so the grid must be repainted to show the new
            // checkbox values.
            pResult.Refresh();
        }

        private void btnImport_Click(object sender, EventArgs e) {
            int importCount = 0;
            List<iCareData> datas = (List<iCareData>)pResult.DataSource;
            foreach (iCareData data in datas) {
                // Rows with PatientId -1 are never imported, even when they are checked.
                if (data.PatientId != -1 && data.Selected) {
                    VPB_Balance[] balances = VPB_Balance.FindByPatientNumberDrugCode(data.PatientId,
                        data.DrugCode);
                    // When a balance already exists, the user is asked about it. Cancel stops the
                    // loop, but balances already saved in earlier passes stay saved. No skips this
                    // row, and Yes overwrites the first balance found.
                    if (balances.Length > 0) {//existed, so we need to confirm
                        VPB_Balance balance = balances[0];
                        DialogResult result = MessageBox.Show(string.Format("{0} {1} has a balance of {2} for {3}.\n"
                            +"Click Yes to overwrite it, No to skip to next record or \nCancel this import totally.\n"+
                            "If you choose to overwrite, the new balance will be {4}",
                            data.FirstName,data.LastName, balance.Balance,data.DrugName,data.CurrentBalance),
                            "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Cancel) {
                            break;
                        } else if (result == DialogResult.No) {
                            continue;
                        } else if(result == DialogResult.Yes){//update the balance
                            balance.Balance = Convert.ToDouble(data.CurrentBalance);
                            balance.SmartSave();
                            importCount++;
                            this.addHistory(data, balance);
                        }
                    } else {
                        // With no existing balance, a new record is created and tagged with the
                        // iCare import source.
                        VPB_Balance balance = new VPB_Balance();
                        balance.PatientNumber = data.PatientId;
                        balance.Balance = Convert.ToDouble(data.CurrentBalance);
                        balance.DrugCode = data.DrugCode;
                        balance.DrugName = data.DrugName;
                        balance.GenericName = data.GenericName;
                        balance.ImportSource = VPB_Balance.IMPORT_SOURCE_ICARE;
                        balance.SmartSave();
                        importCount++;
                        this.addHistory(data, balance);
                    }
                    lbProcess.Text = string.Format("The drug named {0} of patient {1} {2} has been imported",
                        data.DrugName,data.FirstName,data.LastName);
                    // The loop runs on the UI thread, so the progress label is only drawn because
                    // of this forced repaint.
                    this.Refresh();
                }
            }
            lbProcess.Text = "";
            this.Refresh();

            // importCount counts both overwrites and new records. It stays zero when nothing is
            // selected, every row is skipped, or Cancel is chosen before any save.
            if (importCount > 0) {
                MessageBox.Show("Data imported successfully!", "Information", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            } else {
                MessageBox.Show("No data has been imported!", "Information", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes an adjustment history entry whose Qty is the balance as just saved, not the
        /// change from the old value. TransactionDate holds only the date, while RecordedDate keeps
        /// the full time.
        /// </summary>
        private void addHistory(iCareData d, VPB_Balance balance) {
            //add into VPB_History as adjusment
            VPB_History history = new VPB_History {
                TransType = Consts.VPB_ADJUST,
                TransactionDate = DateTime.Now.Date,
                RecordedDate = DateTime.Now,
                PatientNumber = d.PatientId,
                FredPatientNumber = d.FredPatientId,
                FirstName = d.FirstName,
                LastName = d.LastName,
                DrugCode = d.DrugCode,
                DrugName = d.DrugName,
                GenericName = d.GenericName,
                Note = "Import from iCare",
                Qty = balance.Balance
            };
            history.SmartSave();
        }
    }
}
