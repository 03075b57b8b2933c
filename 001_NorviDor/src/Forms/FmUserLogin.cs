/*
 * Collects a user name, password and pharmacy, then checks them in Login, which first switches the
 * open database when a different pharmacy is chosen. On success the form closes with
 * DialogResult.OK and the caller reads LoginResult, LoginUser and CurrentPharmacy. On failure the
 * password box is cleared and lbMessage explains; exceptions are logged and shown there as well.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorviDor.Models;
using Syncfusion.Windows.Forms;
using PharmacyConfig = Common.PharmacyConfig;

namespace NorviDor.Forms
{
    /// <summary>
    /// Login at start and after Logout. The user name and password are checked against the Users
    /// table (passwords are stored as plain text; inactive users are refused). The pharmacy list
    /// comes from the pharmacy file; choosing another pharmacy than the open one switches the
    /// database to it, as fmSetDatabase does when it adds one.
    /// </summary>
    public class FmUserLogin : MetroForm
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private UserSettings settings;
        /// <summary>
        /// Config whose database is open now; Login compares the selection to it by reference, so
        /// the database is switched only when another item is picked.
        /// </summary>
        private PharmacyConfig openPharmacy;

        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txUserName;
        private TextBox txPassword;
        private ComboBox cbPharmacy;
        private Label lbMessage;
        private Button bnLogin;
        private Button bnCancel;

        public bool LoginResult { get; private set; }
        public User LoginUser { get; private set; }
        public Pharmacy CurrentPharmacy { get; private set; }

        public FmUserLogin(UserSettings userSettings)
        {
            InitializeComponent();
            settings = userSettings;
            Text = string.Format("{0} - Login", settings.ForCybeLix ? "myCybeLix" : "TeltaNia Plus");
            popPharmacies();
        }

        /// <summary>
        /// Selects the pharmacy whose database is open (its Pharmacy row has the same ID), else the
        /// default one.
        /// </summary>
        private void popPharmacies()
        {
            Pharmacy open = Pharmacy.First();
            cbPharmacy.DisplayMember = "Name";
            foreach (PharmacyConfig pc in Utils.ReadPharmacyJson().Pharmacies)
            {
                cbPharmacy.Items.Add(pc);
            }
            PharmacyConfig[] configs = cbPharmacy.Items.Cast<PharmacyConfig>().ToArray();
            // Fallback order: the config whose ID matches the open Pharmacy row's PharmacyID
            // ignoring case (skipped when there is no row), then the IsDefault one, then the
            // first; null if the file lists none.
            openPharmacy = configs.FirstOrDefault(p => open != null && string.Equals(p.ID, open.PharmacyID, StringComparison.OrdinalIgnoreCase))
                ?? configs.FirstOrDefault(p => p.IsDefault) ?? configs.FirstOrDefault();
            cbPharmacy.SelectedItem = openPharmacy;
            // With one or no configs there is nothing to choose, so the list is disabled.
            cbPharmacy.Enabled = configs.Length > 1;
        }

        private void bnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (Login(txUserName.Text, txPassword.Text))
                {
                    // Setting DialogResult closes the modal form; a failed attempt leaves it open
                    // for another try.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    txPassword.Clear();
                    txPassword.Focus();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                lbMessage.Text = ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Checks the user against the chosen pharmacy's database and sets LoginResult, LoginUser
        /// and CurrentPharmacy.
        /// </summary>
        internal bool Login(string userName, string password)
        {
            // Reset first, so a failed attempt never leaves the previous user in place.
            LoginResult = false;
            LoginUser = null;
            PharmacyConfig chosen = cbPharmacy.SelectedItem as PharmacyConfig;
            // The database is switched and settings reloaded before the user lookup, so the check
            // runs against the chosen pharmacy's Users; openPharmacy is updated so a retry does
            // not switch again.
            if (chosen != null && chosen != openPharmacy)
            {
                Utils.UpdateDbConfig(chosen.Database);
                Utils.InitDatabase(true);
                openPharmacy = chosen;
                settings.loadPharmacySetting();
            }

            // Only the name is trimmed; the password must match exactly as typed.
            User user = User.FindByUserName(userName.Trim());
            if (user == null || !user.Status || user.UserPassword != password)
            {
                lbMessage.Text = "Invalid user name or password.";
                return false;
            }
            lbMessage.Text = "";
            LoginUser = user;
            // Read after any switch, so it comes from the chosen database.
            CurrentPharmacy = Pharmacy.First();
            LoginResult = true;
            return true;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txUserName = new TextBox();
            this.txPassword = new TextBox();
            this.cbPharmacy = new ComboBox();
            this.lbMessage = new Label();
            this.bnLogin = new Button();
            this.bnCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 27);
            this.label1.Name = "label1";
            this.label1.Text = "User Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 59);
            this.label2.Name = "label2";
            this.label2.Text = "Password";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(24, 91);
            this.label3.Name = "label3";
            this.label3.Text = "Pharmacy";
            // 
            // txUserName
            // 
            this.txUserName.Location = new Point(110, 24);
            this.txUserName.MaxLength = 32;
            this.txUserName.Name = "txUserName";
            this.txUserName.Size = new Size(220, 21);
            this.txUserName.TabIndex = 0;
            // 
            // txPassword
            // 
            this.txPassword.Location = new Point(110, 56);
            this.txPassword.MaxLength = 150;
            this.txPassword.Name = "txPassword";
            this.txPassword.PasswordChar = '*';
            this.txPassword.Size = new Size(220, 21);
            this.txPassword.TabIndex = 1;
            // 
            // cbPharmacy
            // 
            this.cbPharmacy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPharmacy.Location = new Point(110, 88);
            this.cbPharmacy.Name = "cbPharmacy";
            this.cbPharmacy.Size = new Size(220, 23);
            this.cbPharmacy.TabIndex = 2;
            // 
            // lbMessage
            // 
            this.lbMessage.ForeColor = Color.Red;
            this.lbMessage.Location = new Point(24, 120);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(306, 20);
            // 
            // bnLogin
            // 
            this.bnLogin.Location = new Point(154, 146);
            this.bnLogin.Name = "bnLogin";
            this.bnLogin.Size = new Size(85, 28);
            this.bnLogin.TabIndex = 3;
            this.bnLogin.Text = "Login";
            this.bnLogin.Click += new EventHandler(this.bnLogin_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = DialogResult.Cancel;
            this.bnCancel.Location = new Point(245, 146);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(85, 28);
            this.bnCancel.TabIndex = 4;
            this.bnCancel.Text = "Cancel";
            // 
            // FmUserLogin
            // 
            this.AcceptButton = this.bnLogin;
            this.CancelButton = this.bnCancel;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(356, 190);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txUserName);
            this.Controls.Add(this.txPassword);
            this.Controls.Add(this.cbPharmacy);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.bnLogin);
            this.Controls.Add(this.bnCancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmUserLogin";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
