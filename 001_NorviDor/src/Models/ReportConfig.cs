/*
 * Holds one report request and is handed whole to the preview form: printer, report type, data
 * set, histories, facility, date range and layout flags. The constructor sets the flags to false
 * and OddEvenWeek to 0, and everything else stays unset until the caller fills it.
 */
using System;
using NorviDor.Printer;

namespace NorviDor.Models
{
    public class ReportConfig
    {
        public ReportConfig()
        {
            PrintPatientCheckSheetByDoseTime = false;
            OddEvenWeek = 0;
            PrintInPortrait = false;
            IsForUnpacked = false;
        }

        public string PrinterName { get; set; }
        public bool PrintPatientCheckSheetByDoseTime { get; set; }
        public REPORT_INFO_TYPE ReportType { get; set; }
        public dsMedProfile DataSource { get; set; }
        public VPB_History[] Histories { get; set; }
        public int OddEvenWeek { get; set; }
        public bool PrintInPortrait { get; set; }
        public bool IsForUnpacked { get; set; }
        public Facility Facility { get; set; }
        public string WeeklyPackingForecast { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
