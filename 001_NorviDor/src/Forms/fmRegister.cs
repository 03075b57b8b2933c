/*
 * OK passes the typed key to CheckKey, which ignores it, shows a red message and returns false.
 * The dialog stays open, and only Cancel closes it, with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// The registration dialog fmPPP opens for an expired copy and from Help > Register. This build
    /// has no licence server and makes no key, so no key is accepted: OK only says the key is not
    /// valid, and the dialog never returns DialogResult.OK.
    /// </summary>
    public class fmRegister : MetroForm
    {
        private Label label1;
        private TextBox txKey;
        /// <summary>
        /// Red text where CheckKey reports the refusal.
        /// </summary>
        private Label lbMessage;
        private Button bnOK;
        private Button bnCancel;

        public fmRegister()
        {
            InitializeComponent();
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            // The result is dropped, so OK never closes the dialog.
            CheckKey(txKey.Text);
        }

        /// <summary>
        /// Always false: no key is valid.
        /// </summary>
        internal bool CheckKey(string key)
        {
            lbMessage.Text = "The licence key is not valid. Please contact BelbeVex.";
            return false;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txKey = new TextBox();
            this.lbMessage = new Label();
            this.bnOK = new Button();
            this.bnCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "Licence Key";
            // 
            // txKey
            // 
            this.txKey.Location = new Point(110, 21);
            this.txKey.Name = "txKey";
            this.txKey.Size = new Size(280, 21);
            this.txKey.TabIndex = 0;
            // 
            // lbMessage
            // 
            this.lbMessage.ForeColor = Color.Red;
            this.lbMessage.Location = new Point(20, 55);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(370, 20);
            // 
            // bnOK
            // 
            this.bnOK.Location = new Point(214, 85);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new Size(85, 28);
            this.bnOK.TabIndex = 1;
            this.bnOK.Text = "OK";
            this.bnOK.Click += new EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = DialogResult.Cancel;
            this.bnCancel.Location = new Point(305, 85);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(85, 28);
            this.bnCancel.TabIndex = 2;
            this.bnCancel.Text = "Cancel";
            // 
            // fmRegister
            // 
            this.AcceptButton = this.bnOK;
            this.CancelButton = this.bnCancel;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(410, 128);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txKey);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmRegister";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Register";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
