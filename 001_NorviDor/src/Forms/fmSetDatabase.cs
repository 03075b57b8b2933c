/*
 * Guides setting up a pharmacy's database connection in three steps, where each step's button is
 * enabled only by the one before it. The radio handlers choose whether the Firebird or the SQL
 * field group can be edited, and SetDatabase turns that group into the shared database object.
 * Step 1 stores that object in newPharmacy, saves the pharmacies config and enables step 2. Step 2
 * upgrades the database with newPharmacy and enables step 3. Step 3 reconciles the ID and name
 * with the database row, rewrites the config and sets IsSuccessful before closing; closing without
 * IsSuccessful restores dbconfig.xml from its template.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Common;
using NorviDor.UserControls;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NorviDor.Forms
{
	public partial class fmSetDatabase : MetroForm
	{
		/// <summary>
		/// Built by SetDatabase from the selected field group. Step 1 reads it, so a successful
		/// SetDatabase must run before the config is saved.
		/// </summary>
		Database database;
		/// <summary>
		/// When true, steps 1 and 3 merge into the existing pharmacies config instead of starting a
		/// new one, and step 2 passes it to Utils.InitDatabase.
		/// </summary>
		private bool _isForAddOnly;
		private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Becomes true only after step 3 saves; FormClosing reads it to decide whether
		/// dbconfig.xml is reset.
		/// </summary>
		public bool IsSuccessful { get; private set; }
		/// <summary>
		/// Shared by all three steps. Step 1 fills its database, ID, name and IsDefault, step 2
		/// upgrades with it, and step 3 may replace its ID and name before saving it again.
		/// </summary>
		private PharmacyConfig newPharmacy = new PharmacyConfig();

		public fmSetDatabase()
		{
			InitializeComponent();
			// The designer checks this button before its handler is attached, so this assignment
			// raises no CheckedChanged. SetEnableForFields is therefore called directly to enable
			// the Firebird group and disable the SQL group.
			pDbFirebird.Checked = true;
			SetEnableForFields(true);
		}

		public fmSetDatabase(bool isForAddOnly)
		{
			// Recorded before the controls are built; otherwise the setup matches the
			// parameterless constructor.
			_isForAddOnly = isForAddOnly;
			InitializeComponent();
			pDbFirebird.Checked = true;
			SetEnableForFields(true);
		}

		private void loadDatabaseSetting()
		{
			string file = Utils.GetFileName("pharmacy", "json");
			if (File.Exists(file))
			{
				string jsonString = File.ReadAllText(file);
				try
				{
					PharmaciesConfig configs = JsonConvert.DeserializeObject<PharmaciesConfig>(jsonString);
					if (configs.Pharmacies.Count > 0)
					{
						Database config = configs.Pharmacies.First().Database;

						if (config.DatabaseType.Equals(DatabaseType.Firebird.ToString(), StringComparison.OrdinalIgnoreCase))
						{
							pDbFirebird.Checked = true;
							pDbFbServer.Text = config.Server;
							pDbFbPort.Text = config.Port;
							pDbFbDbName.Text = config.DatabaseName;
							pDbFbPath.Text = config.DatabasePath;
							pDbFbUserName.Text = config.UserName;
							pDbFbPassword.Text = config.Password;
						}
						else
						{
							pDbSql.Checked = true;
							pDbSqlServer.Text = config.Server;
							pDbSqlDbName.Text = config.DatabaseName;
							pDbSqlTrust.Checked = config.TrustConnect;
							if (!pDbSqlTrust.Checked)
							{
								panalDbSqlTrust.Visible = true;
								pDbSqlUserName.Enabled = true;
								pDbSqlPassword.Enabled = true;
								pDbSqlUserName.Text = config.UserName;
								pDbSqlPassword.Text = config.Password;
							}
							else
							{
								panalDbSqlTrust.Visible = false;
								pDbSqlUserName.Enabled = false;
								pDbSqlPassword.Enabled = false;
							}
						}
					}
				}
				catch (Exception ex)
				{
					logger.Error(ex.Message);
				}
			}
		}

		#region set connections

		/// <summary>
		/// Puts focus on the Firebird server box, the first field of the group selected by default.
		/// </summary>
		private void fmSetDatabase_Load(object sender, EventArgs e)
		{
			pDbFbServer.Focus();
		}

		/// <summary>
		/// Radio buttons in one container uncheck each other, so a switch raises CheckedChanged on
		/// both. Acting only for the button that became checked makes each switch run once.
		/// </summary>
		private void pDbFirebird_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rdb = (RadioButton)sender;
			if (rdb.Checked)
			{
				if (rdb.Text.Contains("Firebird"))
				{
					SetEnableForFields(true);
					ResetControlForSql();
				}
				else
				{
					SetEnableForFields(false);
					ResetControlForFb();
				}
			}
		}

		private void pDbSql_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rdb = (RadioButton)sender;
			if (rdb.Checked)
			{
				if (rdb.Text.Contains("SQL"))
				{
					SetEnableForFields(false);
					// Unchecking trust means SQL mode always starts with user name and password
					// required. If trust was checked, the trust handler shows the credential panel
					// again and enables its boxes.
					ResetControlForSql();
				}
				else
				{
					SetEnableForFields(true);
					ResetControlForFb();
				}
			}
		}

		/// <summary>
		/// true enables the Firebird boxes and their test button and disables every SQL control;
		/// false does the reverse.
		/// </summary>
		private void SetEnableForFields(bool enable)
		{
			pDbFbServer.Enabled = enable;
			pDbFbPort.Enabled = enable;
			pDbFbPath.Enabled = enable;
			pDbFbDbName.Enabled = enable;
			pDbFbUserName.Enabled = enable;
			pDbFbPassword.Enabled = enable;
			bFbTestConnect.Enabled = enable;

			pDbSqlServer.Enabled = !enable;
			pDbSqlDbName.Enabled = !enable;
			pDbSqlTrust.Enabled = !enable;
			pDbSqlUserName.Enabled = !enable;
			pDbSqlPassword.Enabled = !enable;
			bSqlTestConnect.Enabled = !enable;
		}

		private void ResetControlForFb()
		{
			pDbFbServer.BackColor = System.Drawing.Color.White;
			pDbFbPort.BackColor = System.Drawing.Color.White;
			pDbFbPath.BackColor = System.Drawing.Color.White;
			pDbFbDbName.BackColor = System.Drawing.Color.White;
			pDbFbUserName.BackColor = System.Drawing.Color.White;
			pDbFbPassword.BackColor = System.Drawing.Color.White;
		}

		private void ResetControlForSql()
		{
			pDbSqlServer.BackColor = System.Drawing.Color.White;
			pDbSqlDbName.BackColor = System.Drawing.Color.White;
			pDbSqlTrust.Checked = false;
			pDbSqlUserName.BackColor = System.Drawing.Color.White;
			pDbSqlPassword.BackColor = System.Drawing.Color.White;
		}

		/// <summary>
		/// Unchecked means SQL logins, so the credential panel is shown and its boxes enabled.
		/// Checked hides and disables them, and SetDatabase then sets TrustConnect instead of
		/// storing credentials.
		/// </summary>
		private void pDbSqlTrust_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox chk = (CheckBox)sender;

			if (!chk.Checked)
			{
				panalDbSqlTrust.Visible = true;
				pDbSqlUserName.Enabled = true;
				pDbSqlPassword.Enabled = true;
			}
			else
			{
				panalDbSqlTrust.Visible = false;
				pDbSqlUserName.Enabled = false;
				pDbSqlPassword.Enabled = false;
			}
		}

		/// <summary>
		/// Step 3. IsSuccessful is set before Close so that FormClosing skips the reset. If
		/// SaveSettings returns false, the form stays open with all three step buttons disabled.
		/// </summary>
		private void bDatabaseSetting_Click(object sender, EventArgs e)
		{
			try
			{
				if (SaveSettings())
				{
					MessageBox.Show("Pharmacy setting saved. Application will be shutdown now.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					IsSuccessful = true;
					Close();
				}
			}
			catch (System.Exception ex)
			{
				// Any exception from SaveSettings is shown and logged, including ones from the
				// database save or the config write. IsSuccessful stays false, so closing resets
				// dbconfig.xml.
				IsSuccessful = false;
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				logger.Error(ex.Message);
			}
		}

		#endregion 

		#region Step 1
		private void btnSaveConfig_Click(object sender, EventArgs e)
		{
			// Short-circuit order: SetDatabase runs first and builds database, and the pharmacy ID
			// and name are checked only if it succeeds. Either failure returns without a message.
			if (!SetDatabase() || !CheckRequiredValueForPharmacy())
			{
				return;
			}
			// The updater process named in user settings is stopped before the step buttons are
			// disabled and the config is written.
			Utils.ShutdownUpdater(fmPPP.userSettings.UpdaterProcessName);
			btnSaveConfig.Enabled = false;
			btnSave.Enabled = false;
			btnUpdateDatabase.Enabled = false;
			PharmaciesConfig configs = null;
			string pharmacyID = pPharmacyID.Text.Trim();
			// In add-only mode the new ID is compared case-insensitively with existing entries.
			// For example, a stored "ab12" rejects "AB12", since the ID box upper-cases input.
			// Outside add-only mode the config starts as a new PharmaciesConfig holding only this
			// pharmacy.
			if (_isForAddOnly)
			{
				configs = Utils.ReadPharmacyJson();
				if (configs.Pharmacies.Any(p => p.ID.Equals(pharmacyID, StringComparison.OrdinalIgnoreCase)))
				{
					MessageBox.Show($"The pharmacy ID: {pharmacyID} has been present, please cancel or rename it.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// Only this button is re-enabled, so the user can edit the ID and retry step
					// 1.
					btnSaveConfig.Enabled = true;
					return;
				}
			}
			else
			{
				configs = new PharmaciesConfig();
			}
			newPharmacy.Database = database;
			newPharmacy.ID = pharmacyID;
			newPharmacy.Name = pPharmacyName.Text.Trim();
			newPharmacy.IsDefault = true;

			Utils.UpdateDbConfig(database);
			// A folder named after the pharmacy ID is created if it is absent. Step 3 does the
			// same for the ID it settles on.
			if (!Utils.ExistDirectory(newPharmacy.ID))
			{
				Utils.CreateDirectory(newPharmacy.ID);
			}
			configs.Pharmacies.Add(newPharmacy);
			Utils.SavePharmacyJson(configs);
			btnSaveConfig.Enabled = false;
			// Only step 2 is left enabled after a successful step 1.
			btnUpdateDatabase.Enabled = true;
			btnSave.Enabled = false;
			pReadyForStep2.Visible = true;
		}

		private void btnUpdateDatabase_Click(object sender, EventArgs e)
		{
			try
			{
				// All step buttons stay disabled during the upgrade. If the upgrade or
				// InitDatabase throws, the message is shown and no button is re-enabled, because
				// finally restores only the cursor.
				this.Cursor = Cursors.WaitCursor;
				btnSaveConfig.Enabled = false;
				btnSave.Enabled = false;
				btnUpdateDatabase.Enabled = false;

				uUpgradeDB upgrade = new uUpgradeDB();
				upgrade.Visible = false;
				// newPharmacy carries the database settings saved in step 1. The loop waits until
				// the control reports Completed before HasErrors is read.
				upgrade.Upgrade(fmPPP.userSettings, newPharmacy);
				while (!upgrade.Completed) { }
				if (!upgrade.HasErrors)
				{
					Utils.InitDatabase(_isForAddOnly);
				}
				else
				{
					throw new Exception("There's something wrong with database upgrade. Please contact BelbeVex technical support.");
				}
				btnSaveConfig.Enabled = false;
				btnUpdateDatabase.Enabled = false;
				btnSave.Enabled = true;
				pReadyForStep3.Visible = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Every field is checked without stopping early, so the result is false if any of the six
		/// is empty. No box is highlighted.
		/// </summary>
		private bool CheckRequiredValueForFirebird()
		{
			bool isRequired = true;
			if (pDbFbServer.IsEmpty())
			{
				isRequired = false;
			}
			if (pDbFbPort.IsEmpty())
			{
				isRequired = false;
			}
			if (pDbFbPath.IsEmpty())
			{
				isRequired = false;
			}
			if (pDbFbDbName.IsEmpty())
			{
				isRequired = false;
			}
			if (pDbFbUserName.IsEmpty())
			{
				isRequired = false;
			}
			if (pDbFbPassword.IsEmpty())
			{
				isRequired = false;
			}
			return isRequired;
		}

		/// <summary>
		/// Server and database name are always required. User name and password are required only
		/// when trusted connection is unchecked.
		/// </summary>
		private bool CheckRequiredValueForSql()
		{
			bool isRequired = true;
			if (pDbSqlServer.IsEmpty())
			{
				isRequired = false;
			}
			if (pDbSqlDbName.IsEmpty())
			{
				isRequired = false;
			}
			if (!pDbSqlTrust.Checked)
			{
				if (pDbSqlUserName.IsEmpty())
				{
					isRequired = false;
				}
				if (pDbSqlPassword.IsEmpty())
				{
					isRequired = false;
				}
			}
			return isRequired;
		}

		private bool CheckRequiredValueForPharmacy()
		{
			bool isRequired = true;
			if (pPharmacyID.IsEmpty())
			{
				isRequired = false;
			}
			if (pPharmacyName.IsEmpty())
			{
				isRequired = false;
			}
			return isRequired;
		}

		/// <summary>
		/// Reconciles the entered ID and name with the first pharmacy row in the database and saves
		/// that row. It then writes the config with newPharmacy.
		/// </summary>
		private bool SaveSettings()
		{
			bool isSaved = false;
			// Keeps the ID from step 1 so that, in add-only mode, the step-1 entry can be found
			// and replaced even if the ID changes below.
			string originalPharmacyID = newPharmacy.ID;
			try
			{
				btnSaveConfig.Enabled = false;
				btnSave.Enabled = false;
				btnUpdateDatabase.Enabled = false;

				Pharmacy[] pharmacies = Pharmacy.FindAll();
				Pharmacy pharmacy = null;
				string currentID = pPharmacyID.Text.Trim();
				string currentName = pPharmacyName.Text.Trim();
				// Cases: with no row, one is created from the entered values; a row missing its ID
				// or name takes the entered values; a row that differs asks the user; a matching
				// row is kept.
				if (pharmacies != null && pharmacies.Length > 0)
				{
					pharmacy = pharmacies[0];
					if (!string.IsNullOrEmpty(pharmacy.PharmacyID) && !string.IsNullOrEmpty(pharmacy.Name))
					{
						//check existing database pharmacy info is different from the current one
						if (!currentID.Equals(pharmacy.PharmacyID, StringComparison.OrdinalIgnoreCase) ||
							!currentName.Equals(pharmacy.Name, StringComparison.OrdinalIgnoreCase))
						{
							DialogResult result = MessageBox.Show("Pharmacy ID and name are already in database and they are different from what you have entered.\nClick Yes to overwrite them or No to keep existing ones.",
								"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
							if (result == DialogResult.Yes)
							{
								newPharmacy.ID = currentID;
								newPharmacy.Name = currentName;

								pharmacy.PharmacyID = currentID;
								pharmacy.Name = currentName;
							}
							else if (result == DialogResult.No)
							{
								newPharmacy.ID = pharmacy.PharmacyID;
								newPharmacy.Name = pharmacy.Name;
							}
							else
							{
								// Any result other than Yes or No stops without saving anything.
								return false;
							}
						}
						else
						{
							// The match ignores case, so entering "AB12" against a stored "ab12"
							// keeps "ab12" in both the row and the config.
							newPharmacy.ID = pharmacy.PharmacyID;
							newPharmacy.Name = pharmacy.Name;
						}
					}
					else
					{
						newPharmacy.ID = currentID;
						newPharmacy.Name = currentName;

						pharmacy.PharmacyID = currentID;
						pharmacy.Name = currentName;
					}
				}
				else
				{
					newPharmacy.ID = pPharmacyID.Text.Trim();
					newPharmacy.Name = pPharmacyName.Text.Trim();
					
					pharmacy = new Pharmacy();
					pharmacy.PharmacyID = newPharmacy.ID;
					pharmacy.Name = newPharmacy.Name;
				}
				// The database row is saved before the config file, so a later failure leaves the
				// row already changed.
				pharmacy.SmartSave();

				PharmaciesConfig configs = new PharmaciesConfig();
				// Outside add-only mode the config that is written holds only newPharmacy.
				if (_isForAddOnly)
				{
					configs = Utils.ReadPharmacyJson();

					var setting = configs.Pharmacies.FirstOrDefault(p => p.ID.Equals(originalPharmacyID, StringComparison.OrdinalIgnoreCase));
					if (setting != null)
					{
						configs.Pharmacies.Remove(setting);
					}
				}
				if (!Utils.ExistDirectory(newPharmacy.ID))
				{
					Utils.CreateDirectory(newPharmacy.ID);
				}
				configs.Pharmacies.Add(newPharmacy);

				Utils.SavePharmacyJson(configs);

				isSaved = true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return isSaved;
		}

		/// <summary>
		/// Returns false when a required field is empty or the port is not an integer. For example,
		/// "3050" passes and is stored as text, while "30a0" fails TryParse, turns the box pink and
		/// returns false.
		/// </summary>
		private bool SetDatabase()
		{
			bool isValidForSql = true;
			if (pDbFirebird.Checked)
			{
				if (CheckRequiredValueForFirebird())
				{
					database = new Database();
					database.DatabaseType = DatabaseType.Firebird.ToString();
					database.Server = pDbFbServer.Text.Trim();
					int port = 0;
					if (int.TryParse(pDbFbPort.Text.Trim(), out port))
					{
						database.Port = pDbFbPort.Text.Trim();
					}
					else
					{
						pDbFbPort.BackColor = System.Drawing.Color.Pink;
						return false;
					}
					// Trailing backslashes are removed because the path and the file name are
					// joined with one "\\". For example, "c:\\belbevex\\db\\" becomes
					// "c:\\belbevex\\db", which gives "c:\\belbevex\\db\\ppp.fdb".
					database.DatabasePath = pDbFbPath.Text.Trim().TrimEnd('\\');
					database.DatabaseName = pDbFbDbName.Text.Trim();
					database.UserName = pDbFbUserName.Text.Trim();
					database.Password = pDbFbPassword.Text.Trim();
				}
				else
				{
					isValidForSql = false;
				}
			}
			else
			{
				if (CheckRequiredValueForSql())
				{
					database = new Database();
					database.DatabaseType = DatabaseType.SQL.ToString();
					database.Server = pDbSqlServer.Text.Trim();
					database.DatabaseName = pDbSqlDbName.Text.Trim();
					if (!pDbSqlTrust.Checked)
					{
						database.UserName = pDbSqlUserName.Text.Trim();
						database.Password = pDbSqlPassword.Text.Trim();
					}
					else
					{
						// With a trusted connection no user name or password is stored.
						database.TrustConnect = true;
					}
				}
				else
				{
					isValidForSql = false;
				}
			}
			return isValidForSql;
		}

		private void MovePPPSetting(string subFolder)
		{
			string currentPath = $"{Application.StartupPath}\\ppp.settings";
			string newPath = Utils.GetFileName(subFolder, "ppp", "settings");
			try
			{
				File.Move(currentPath, newPath);
			}
			catch (Exception ex)
			{
				logger.Error(ex.Message);
			}
		}

		private void MoveCybeLix(string subFolder)
		{
			string currentPath = $"{Application.StartupPath}\\Permission\\cybelix.json";
			string newPath = Utils.GetFileName(subFolder, "cybelix", "json");
			try
			{
				File.Move(currentPath, newPath);
			}
			catch (Exception ex)
			{
				logger.Error(ex.Message);
			}
		}

		/// <summary>
		/// Builds a Firebird connection string from the boxes, trimming trailing backslashes from
		/// the path as SetDatabase does. It opens the connection once to report the result and
		/// disposes it in finally. Nothing happens if a required field is empty.
		/// </summary>
		private void bFbTestConnect_Click(object sender, EventArgs e)
		{
			if (CheckRequiredValueForFirebird())
			{
				string dbMsg = $"Server={pDbFbServer.Text.Trim()};Port={pDbFbPort.Text.Trim()};Database={pDbFbPath.Text.Trim().TrimEnd('\\')}/{pDbFbDbName.Text.Trim()};User={pDbFbUserName.Text.Trim()};password={pDbFbPassword.Text.Trim()};ServerType=1;ClientLibrary=libfbclient.so.2;Pooling=false";
				System.Data.IDbConnection connectionSql = new FirebirdSql.Data.FirebirdClient.FbConnection(dbMsg);
				try
				{
					connectionSql.Open();
					MessageBox.Show("Firebird database is connected successfully!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception ex)
				{
					logger.Error(ex.Message);
					MessageBox.Show("Firebird database is failed to connect, please update connection parameters and try it again.", "Warning", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					connectionSql.Dispose();
				}
			}
		}

		/// <summary>
		/// Trusted mode uses integrated security and ignores the credential boxes; otherwise the
		/// user ID and password go into the string. If a required field is empty, the click does
		/// nothing.
		/// </summary>
		private void bSqlTestConnect_Click(object sender, EventArgs e)
		{
			if (CheckRequiredValueForSql())
			{
				string dbMsg = string.Empty;
				if (pDbSqlTrust.Checked)
				{
					dbMsg = $"Server={pDbSqlServer.Text.Trim()};Database={pDbSqlDbName.Text.Trim()};Integrated Security=SSPI;";
				}
				else
				{
					dbMsg = $"Server={pDbSqlServer.Text.Trim()};Database={pDbSqlDbName.Text.Trim()};User ID={pDbSqlUserName.Text.Trim()};Password={pDbSqlPassword.Text.Trim()};Trusted_Connection=False";
				}
				System.Data.IDbConnection connection = new System.Data.SqlClient.SqlConnection(dbMsg);
				try
				{
					connection.Open();
					MessageBox.Show("MS SQL database is connected successfully!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception ex)
				{
					logger.Error(ex.Message);
					MessageBox.Show("MS SQL database is failed to connect, please update connection parameters and try it again.", "Warning",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					connection.Dispose();
				}
			}
		}

		#endregion

		/// <summary>
		/// Runs on every close, including the Close from step 3. dbconfig.xml is reset only when
		/// IsSuccessful is false.
		/// </summary>
		private void fmSetDatabase_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!IsSuccessful)
			{
				resetDbConfig();
				MessageBox.Show("Installation incomplete!\nEvery settings will be reset.\nIf you need assistance, please contact BelbeVex technical support."
					, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Replaces dbconfig.xml with a copy of the template; if the template is missing,
		/// dbconfig.xml is left as it is. The delete comes first because File.Copy without
		/// overwrite throws when the destination exists.
		/// </summary>
		private void resetDbConfig()
		{
			string oriFile = $"{Application.StartupPath}\\dbconfig-template.xml";
			string destFile = $"{Application.StartupPath}\\dbconfig.xml";
			if (File.Exists(oriFile))
			{
                if (File.Exists(destFile))
                {
                    File.Delete(destFile);
                }
				File.Copy(oriFile, destFile);
			}
		}
	}
} 
