/*
 * The constructor builds the list once. popAlerts filters every facility through
 * IsPackingDueYesterdayTodayOrTomorrow, wraps each match in an Alert, then writes one Details-view
 * row per alert; nothing refreshes it later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorviDor.Models;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// The alerts fmPPP.checkAlert counts: one per facility whose packing is due yesterday, today
    /// or tomorrow, with its cycle and packing day.
    /// </summary>
    public class fmAlert : MetroForm
    {
        private ListView lvAlerts;
        private ColumnHeader chFacility;
        private ColumnHeader chCycle;
        private ColumnHeader chPackingDate;
        private Button bnClose;

        public fmAlert()
        {
            InitializeComponent();
            popAlerts();
        }

        private void popAlerts()
        {
            // An empty list leaves the view with no rows, and the dialog still opens.
            List<Alert> alerts = new List<Alert>();
            foreach (Facility facility in Facility.FindAll())
            {
                if (facility.IsPackingDueYesterdayTodayOrTomorrow)
                {
                    Alert alert = new Alert();
                    alert.Facility = facility;
                    alerts.Add(alert);
                }
            }

            // Starting from the beginning of today makes the computed range independent of the
            // time of day the dialog is opened.
            DateTime today = Utils.ToStartOfDay(DateTime.Now);
            foreach (Alert alert in alerts)
            {
                Facility f = alert.Facility;
                // The packing day is LeadTime days before the next cycle starts.
                DateTime packingDate = f.CalculateDateRange(today, f.DaysInCycle).FromDate.AddDays(-f.LeadTime);
                ListViewItem item = new ListViewItem(f.Name);
                item.SubItems.Add(f.PackingCycleText);
                // The ddd part puts the short day name, in the current culture, before the
                // day/month/year.
                item.SubItems.Add(packingDate.ToString("ddd dd/MM/yyyy"));
                lvAlerts.Items.Add(item);
            }
        }

        private void InitializeComponent()
        {
            this.lvAlerts = new ListView();
            this.chFacility = new ColumnHeader();
            this.chCycle = new ColumnHeader();
            this.chPackingDate = new ColumnHeader();
            this.bnClose = new Button();
            this.SuspendLayout();
            // 
            // lvAlerts
            // 
            this.lvAlerts.Columns.AddRange(new ColumnHeader[] {
                this.chFacility,
                this.chCycle,
                this.chPackingDate});
            this.lvAlerts.FullRowSelect = true;
            this.lvAlerts.Location = new Point(12, 12);
            this.lvAlerts.Name = "lvAlerts";
            this.lvAlerts.Size = new Size(520, 260);
            this.lvAlerts.TabIndex = 0;
            this.lvAlerts.View = View.Details;
            // 
            // chFacility
            // 
            this.chFacility.Text = "Facility due for packing";
            this.chFacility.Width = 260;
            // 
            // chCycle
            // 
            this.chCycle.Text = "Packing Cycle";
            this.chCycle.Width = 110;
            // 
            // chPackingDate
            // 
            this.chPackingDate.Text = "Packing Day";
            this.chPackingDate.Width = 130;
            // 
            // bnClose
            // 
            this.bnClose.DialogResult = DialogResult.OK;
            this.bnClose.Location = new Point(447, 282);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new Size(85, 28);
            this.bnClose.TabIndex = 1;
            this.bnClose.Text = "Close";
            // 
            // fmAlert
            // 
            this.AcceptButton = this.bnClose;
            this.CancelButton = this.bnClose;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(544, 322);
            this.Controls.Add(this.lvAlerts);
            this.Controls.Add(this.bnClose);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmAlert";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Alerts";
            this.ResumeLayout(false);
        }
    }
}
