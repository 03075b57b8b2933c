using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace NorviDor.Reports
{
    /// <summary>
    /// Shows the current packing week: whether this week of the year is an odd or an even week,
    /// as the print screens' "Odd Week"/"Even Week" choice names them.
    /// </summary>
    public partial class CurrentWeek : UserControl
    {
        private Label lbWeek;

        public CurrentWeek()
        {
            InitializeComponent();
            int week = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(DateTime.Today, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            lbWeek.Text = string.Format("This week: {0} ({1})", week % 2 == 1 ? "Odd" : "Even", week);
        }

        private void InitializeComponent()
        {
            this.lbWeek = new Label();
            this.SuspendLayout();
            this.lbWeek.Dock = DockStyle.Fill;
            this.lbWeek.Name = "lbWeek";
            this.lbWeek.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(this.lbWeek);
            this.Name = "CurrentWeek";
            this.Size = new Size(123, 18);
            this.ResumeLayout(false);
        }
    }
}
