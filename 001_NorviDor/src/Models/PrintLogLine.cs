/*
 * Holds one row of a print quantity summary: a period given by year, month and week, a date, and
 * the quantity printed. It has no ActiveRecord mapping, so it is filled in memory rather than
 * loaded from a table.
 */
using System;
using Castle.ActiveRecord;

namespace NorviDor.Models
{
    public class PrintLogLine
    {
        /// <summary>
        /// Year, Month and Week are stored separately, and nothing here keeps them consistent with
        /// DatePrinted.
        /// </summary>
        int year;
        int month;
        int week;

        int qty;

        DateTime datePrinted;

        public DateTime DatePrinted
        {
            get { return datePrinted; }
            set { datePrinted = value; }
        }
        public int Year
        {
            get { return year; }
            set { year = value; }
        }
        public int Month
        {
            get { return month; }
            set { month = value; }
        }

        public string MonthName
        {
            get
            {
                // Maps month numbers 1 to 12 to English names; for example, 3 gives "March".
                switch (month)
                {
                    case 1:
                        return "January";
                    case 2:
                        return "February";
                    case 3:
                        return "March";
                    case 4:
                        return "April";
                    case 5:
                        return "May";
                    case 6:
                        return "June";
                    case 7:
                        return "July";
                    case 8:
                        return "August";
                    case 9:
                        return "September";
                    case 10:
                        return "October";
                    case 11:
                        return "November";
                    case 12:
                        return "December";
                }
                // Any month outside 1 to 12, including the default 0, gives an empty string.
                return "";
            }
        }
        public int Week
        {
            get { return week; }
            set { week = value; }
        }
        public int Qty
        {
            get { return qty; }
            set { qty = value; }
        }
    }
}
