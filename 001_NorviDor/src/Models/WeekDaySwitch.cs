/*
 * Decides whether a dose falls on one pack date, given the drug's start date and administration
 * frequency, and labels that day for printing. Label yields the weekday abbreviation plus a dot
 * when the frequency matches, and "_." otherwise. NDayOfWeek numbers the days Monday 1 to Sunday 7
 * so that CompareTo sorts these objects Monday first. All state is fixed by the constructor.
 */
namespace NorviDor.Models
{
    using System;
    using NorviDor;

    public class WeekdaySwitch : IComparable
    {
        private DateTime packDate = default(DateTime);
        private DateTime drugStartDate = default(DateTime);
        private AdminFrequency.Frequency freq = AdminFrequency.Frequency.NOT_SET;

        public WeekdaySwitch(DateTime _packDate, DateTime _drugStartDate, AdminFrequency.Frequency _freq)
        {
            this.packDate = _packDate;
            this.drugStartDate = _drugStartDate;
            this.freq = _freq;
        }

        public DayOfWeek DayOfWeek
        {
            get { return this.packDate.DayOfWeek; }
        }

        public int NDayOfWeek
        {
            get
            {
                // DayOfWeek.Sunday is 0, so it becomes 7 and sorts after Saturday (6).
                if ((int)this.packDate.DayOfWeek == 0) { return 7; }
                else { return (int)this.packDate.DayOfWeek; }
            }
        }

        public string Label
        {
            get
            {
                bool canPrint = true;
                // diff.Days counts whole days and keeps its sign: a pack date before the start
                // gives e.g. -4, and -4 % 2 is 0, so that date still matches.
                TimeSpan diff = (this.packDate - this.drugStartDate); // days diff
                int yearDiff = this.packDate.Year - this.drugStartDate.Year; // year diff
                // Months apart, ignoring the day of month: a November start and a February pack
                // date in the next year give 1 * 12 + 2 - 11 = 3.
                int monthDiff = yearDiff * 12 + this.packDate.Month - this.drugStartDate.Month;
                
                // A frequency matched by no branch, NOT_SET included, leaves canPrint true and
                // prints like DAILY.
                if (this.freq == AdminFrequency.Frequency.DAILY)
                {
                    canPrint = true;
                }
                else if (this.freq == AdminFrequency.Frequency.ALT_DAY)
                {
                    // E.g. from a Monday start, Wednesday (2 days) prints "W." and Tuesday (1 day)
                    // prints "_.".
                    canPrint = (diff.Days % 2) == 0;
                }
                else if (this.freq == AdminFrequency.Frequency.EVERY_3RD_DAY)
                {
                    canPrint = (diff.Days % 3) == 0;
                }
                else if (this.freq == AdminFrequency.Frequency.FORTNIGHTLY)
                {
                    canPrint = (diff.Days % 14) == 0;
                }
                else if (this.freq == AdminFrequency.Frequency.BI_MONTHLY)
                {
                    // Month-based steps also need the same day of month; with the November
                    // example, monthDiff 3 passes QUARTERLY only when the days match.
                    canPrint = (monthDiff % 2) == 0 && 
                        this.packDate.Day == this.drugStartDate.Day;
                }
                else if (this.freq == AdminFrequency.Frequency.HALF_YEARLY)
                {
                    canPrint = (monthDiff % 6) == 0 && 
                        this.packDate.Day == this.drugStartDate.Day;
                }
                else if (this.freq == AdminFrequency.Frequency.MONTHLY) 
                {
                    canPrint = (this.packDate.Day == this.drugStartDate.Day); 
                }
                else if (this.freq == AdminFrequency.Frequency.QUARTERLY)
                {
                    canPrint = (monthDiff % 3) == 0 && 
                        this.packDate.Day == this.drugStartDate.Day;
                }
                else if (this.freq == AdminFrequency.Frequency.YEARLY)
                {
                    canPrint = (monthDiff % 12) == 0 && 
                        this.packDate.Day == this.drugStartDate.Day;
                }
                if (canPrint) { return this.DayOfWeekAbbrev(this.packDate.DayOfWeek) + "."; }
                else { return "_."; }
            }
        }

        /// <summary>
        /// get dyaofweek abbrev
        /// </summary>
        /// <param name="dow"></param>
        /// <returns></returns>
        private string DayOfWeekAbbrev(DayOfWeek dow) {
            if (dow == DayOfWeek.Monday) { return "M"; }
            if (dow == DayOfWeek.Tuesday) { return "T"; }
            if (dow == DayOfWeek.Wednesday) { return "W"; }
            if (dow == DayOfWeek.Thursday) { return "Th"; }
            if (dow == DayOfWeek.Friday) { return "F"; }
            if (dow == DayOfWeek.Saturday) { return "Sa"; }
            if ((int)dow == 0) { return "Su"; }
            return "";
        }

        /// <summary>
        /// obj must be a WeekdaySwitch. Only the weekday counts: the same weekday gives 0 whatever
        /// the dates, and a later day in the week gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
             WeekdaySwitch tmp = (WeekdaySwitch)obj;
             if (tmp.NDayOfWeek < this.NDayOfWeek) { return 1; }
             else if (tmp.NDayOfWeek == this.NDayOfWeek) { return 0; }
             else { return -1; }
        }

    }
}
