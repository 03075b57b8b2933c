/*
 * Shows a fixed-size dialog with two short-format date pickers and OK and Cancel buttons that
 * close it through DialogResult; the caller then reads FromDate and ToDate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// Asks for the date range of the event log. Both dates start at today.
    /// </summary>
    public class fmSelectDates : MetroForm
    {
        private Label label1;
        private Label label2;
        private DateTimePicker dtFrom;
        private DateTimePicker dtTo;
        private Button bnOK;
        private Button bnCancel;

        public fmSelectDates()
        {
            InitializeComponent();
        }

        public DateTime FromDate
        {
            // Date drops the picker's time of day, so both properties return midnight of the
            // chosen day.
            get { return dtFrom.Value.Date; }
        }

        public DateTime ToDate
        {
            get { return dtTo.Value.Date; }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.dtFrom = new DateTimePicker();
            this.dtTo = new DateTimePicker();
            this.bnOK = new Button();
            this.bnCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 27);
            this.label1.Name = "label1";
            this.label1.Text = "From";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 59);
            this.label2.Name = "label2";
            this.label2.Text = "To";
            // 
            // dtFrom
            // 
            this.dtFrom.Format = DateTimePickerFormat.Short;
            this.dtFrom.Location = new Point(80, 24);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new Size(150, 21);
            this.dtFrom.TabIndex = 0;
            // 
            // dtTo
            // 
            this.dtTo.Format = DateTimePickerFormat.Short;
            this.dtTo.Location = new Point(80, 56);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new Size(150, 21);
            this.dtTo.TabIndex = 1;
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = DialogResult.OK;
            this.bnOK.Location = new Point(54, 96);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new Size(85, 28);
            this.bnOK.TabIndex = 2;
            this.bnOK.Text = "OK";
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = DialogResult.Cancel;
            this.bnCancel.Location = new Point(145, 96);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(85, 28);
            this.bnCancel.TabIndex = 3;
            this.bnCancel.Text = "Cancel";
            // 
            // fmSelectDates
            // 
            this.AcceptButton = this.bnOK;
            this.CancelButton = this.bnCancel;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(256, 140);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmSelectDates";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Event Log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
