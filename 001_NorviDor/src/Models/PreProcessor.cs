/*
 * Rewrites the weekday flags of alternate day prescriptions so the packed week lines up with the
 * print date. AdjustSetDays walks a foil's prescriptions, and for each one whose frequency maps to
 * ALT_DAY it sets Mon to Sun in place; the same foil object is returned. The pattern is chosen
 * from the number of whole days between the short course start and the print date, and from the
 * print date's weekday.
 */
using System;

namespace NorviDor.Models
{
    public class PreProcessor
    {
        public static Foil AdjustSetDays(DateTime printDate, Foil foil)
        {
            for (int i = 0; i < foil.Prescriptions.Count; i++)
            {
                Prescription pr = (Prescription)foil.Prescriptions[i];
                AdminFrequency.Frequency freq = AdminFrequency.GetFrequency(pr.Freq);

                // Only ALT_DAY changes anything; prescriptions with any other frequency keep their
                // flags.
                if (freq == AdminFrequency.Frequency.ALT_DAY)
                {

                    _fixAltDay(printDate, pr);
               }
            }
            return foil;
        }

        private static void _fixAltDay(DateTime pd, Prescription p)
        {
            // Without a start date there is no reference day, so the flags are left as they were.
            if (p.ShortcourseStart == null)
                return;

            DateTime adjustedStartDate = p.ShortcourseStart.Value;// (drug dispensed, or script date)

            // TimeSpan.Days counts whole days and drops the rest. A start at 10:00 and a print the
            // next day at 09:00 are 0 days apart.
            TimeSpan ts = pd - adjustedStartDate;

            // An even gap means the print date is itself a dose day. A print date before the start
            // with an odd gap gives -1, which falls to the else branch just like 1.
            int div = ts.Days % 2; // use it to divide the print date, if 0, we want to adjust

            if (div == 0)
            {
                // Example: start Monday, print Wednesday two days later. The remainder is 0 and
                // Wednesday is in this set, so Mon, Wed, Fri and Sun are set and Tue, Thu and Sat
                // are cleared.
                if (pd.DayOfWeek == DayOfWeek.Monday ||
                    pd.DayOfWeek == DayOfWeek.Wednesday ||
                    pd.DayOfWeek == DayOfWeek.Friday ||
                    pd.DayOfWeek == DayOfWeek.Sunday)
                {
                    p.Mon = true;
                    p.Tue = false;
                    p.Wed = true;
                    p.Thur = false;
                    p.Fri = true;
                    p.Sat = false;
                    p.Sun = true;
                }
                else
                {
                    p.Mon = false;
                    p.Tue = true;
                    p.Wed = false;
                    p.Thur = true;
                    p.Fri = false;
                    p.Sat = true;
                    p.Sun = false;
                }
            }
            else
            {

                // An odd gap means the print date is a rest day, so the chosen pattern is the one
                // that does not contain the print date. For example, start Monday and print
                // Tuesday gives 1 and selects Mon, Wed, Fri and Sun.
                if (pd.DayOfWeek == DayOfWeek.Tuesday || 
                    pd.DayOfWeek == DayOfWeek.Thursday ||
                    pd.DayOfWeek == DayOfWeek.Saturday)
                {
                    p.Mon = true;
                    p.Tue = false;
                    p.Wed = true;
                    p.Thur = false;
                    p.Fri = true;
                    p.Sat = false;
                    p.Sun = true;
                }
                else
                {
                    p.Mon = false;
                    p.Tue = true;
                    p.Wed = false;
                    p.Thur = true;
                    p.Fri = false;
                    p.Sat = true;
                    p.Sun = false;
                }
            }


        }

        /// <summary>
        /// For every 3rd day admin frequency, users are supposed to take drug every 3rd day
        /// so this preprocessing code sets the week days from the print date
        /// </summary>
        private static void _fixEvery3rdDay(DateTime pd, Prescription p)
        {
            // Uses the same two weekday patterns as _fixAltDay; only the remainder is taken modulo
            // 3.
            if (p.ShortcourseStart == null)
                return;

            DateTime adjustedStartDate = p.ShortcourseStart.Value;// (drug dispensed, or script date)

            TimeSpan ts = pd- adjustedStartDate;

            int div = ts.Days % 3; // use it to divide the print date, if 0, we want to adjust
                                   
            // Remainder 0 picks the pattern containing the print date, as an even gap does in
            // _fixAltDay.
            if (div == 0)
            {
                if (pd.DayOfWeek == DayOfWeek.Monday ||
                    pd.DayOfWeek == DayOfWeek.Wednesday ||
                    pd.DayOfWeek == DayOfWeek.Friday ||
                    pd.DayOfWeek == DayOfWeek.Sunday)
                {
                    p.Mon = true;
                    p.Tue = false;
                    p.Wed = true;
                    p.Thur = false;
                    p.Fri = true;
                    p.Sat = false;
                    p.Sun = true;
                }
                else
                {
                    p.Mon = false;
                    p.Tue = true;
                    p.Wed = false;
                    p.Thur = true;
                    p.Fri = false;
                    p.Sat = true;
                    p.Sun = false;
                }
            }
            else if (div == 1)
            {
                // Remainder 1 picks the pattern without the print date. Remainder 2, or any
                // negative remainder, leaves the flags unchanged.
                if (pd.DayOfWeek == DayOfWeek.Tuesday || 
                    pd.DayOfWeek == DayOfWeek.Thursday ||
                    pd.DayOfWeek == DayOfWeek.Saturday)
                {
                    p.Mon = true;
                    p.Tue = false;
                    p.Wed = true;
                    p.Thur = false;
                    p.Fri = true;
                    p.Sat = false;
                    p.Sun = true;
                }
                else
                {
                    p.Mon = false;
                    p.Tue = true;
                    p.Wed = false;
                    p.Thur = true;
                    p.Fri = false;
                    p.Sat = true;
                    p.Sun = false;
                }
            }

        }
    }
}
