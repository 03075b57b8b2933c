/*
 * Translates administration frequencies between the Frequency enum, short string codes and
 * readable descriptions through three parallel lookups, which must all be updated together when a
 * frequency is added. GetFrequencyStr and GetFrequency are inverses for every value from NOT_SET
 * to EVERY_8_WEEKS. NA marks a code that is not recognised. The class also holds three static
 * integers named as parts of a null date.
 */
using System;

namespace NorviDor.Models
{
    /// <summary>
    /// Contains a list of medicine administration frequencies.
    /// 
    /// Some medicines require a special admin frequency, such as:
    /// - Daily
    /// - Monthly
    /// - Specific days
    /// - Monthly-Specific days
    /// 
    /// the default code = 0
    /// 
    /// NOT_SET:                 N
    /// DAILY:                   D [Daily]
    /// SET_DAYS:                S [Specific days]
    /// ALT_DAY:                 A [Alt day]
    /// EVERY_3RD_DAY:           E [Every 3rd day]
    /// MONTHLY:                 M [Monthly]
    /// BI_MONTHLY:              B [Bi-Monthly]
    /// QUARTERLY:               Q [Quarterly]
    /// HALF_YEARLY:             H [Half Yearly]
    /// YEARLY:                  Y [Yearly]
    /// FORTNIGHTLY:             2W [Fortnightly]
    /// EVERY_28_DAYS:           28 [Every 28 days]
    /// EVERY_8_WEEKS:           8W [Every 8 Weeks]
    /// 
    /// </summary>
    public class AdminFrequency
    {
        /// <summary>
        /// The values after NOT_SET count up implicitly, so DAILY is 1, FORTNIGHTLY is 10 and
        /// EVERY_8_WEEKS is 12. Inserting a member in the middle renumbers every later one, which
        /// matters wherever these numbers are stored or compared.
        /// </summary>
        public enum Frequency
        {
            NA = -1, NOT_SET = 0, DAILY, 
            SET_DAYS,
            ALT_DAY,
            EVERY_3RD_DAY,
            MONTHLY,
            BI_MONTHLY,
            QUARTERLY,
            HALF_YEARLY,
            YEARLY,
            FORTNIGHTLY,
            EVERY_28_DAYS,
            EVERY_8_WEEKS
        };

        /// <summary>
        /// NA, and any integer cast to Frequency outside 0 to 12, fall through to the default
        /// branch and return null. Callers must check for null before using the result as a code.
        /// </summary>
        public static string GetFrequencyStr(Frequency freq)
        {
            switch (freq)
            {
                case Frequency.NOT_SET:
                    return "N";
                case Frequency.DAILY:
                    return "D";
                case Frequency.SET_DAYS:
                    return "S";
                case Frequency.ALT_DAY:
                    return "A";
                case Frequency.EVERY_3RD_DAY:
                    return "E";
                case Frequency.MONTHLY:
                    return "M";
                case Frequency.BI_MONTHLY:
                    return "B";
                case Frequency.QUARTERLY:
                    return "Q";
                case Frequency.HALF_YEARLY:
                    return "H";
                case Frequency.YEARLY:
                    return "Y";
                case Frequency.FORTNIGHTLY:
                    return "2W";
                case Frequency.EVERY_28_DAYS:
                    return "28";
                case Frequency.EVERY_8_WEEKS:
                    return "8W";
                default:
                    return null;
            }
        }

        /// <summary>
        /// The comparison uses string == and is exact and case-sensitive, so "d", " D" and null all
        /// give NA. For example, "2W" returns FORTNIGHTLY, which GetFrequencyStr turns back into
        /// "2W".
        /// </summary>
        public static Frequency GetFrequency(string freq)
        {
            if (freq == "N")
            {
                return Frequency.NOT_SET;
            }
            else if (freq == "D")
            {
                return Frequency.DAILY;
            }
            else if (freq == "S")
            {
                return Frequency.SET_DAYS;
            }
            else if (freq == "A")
            {
                return Frequency.ALT_DAY;
            }
            else if (freq == "E")
            {
                return Frequency.EVERY_3RD_DAY;
            }
            else if (freq == "M")
            {
                return Frequency.MONTHLY;
            }
            else if (freq == "B")
            {
                return Frequency.BI_MONTHLY;
            }
            else if (freq == "Q")
            {
                return Frequency.QUARTERLY;
            }
            else if (freq == "H")
            {
                return Frequency.HALF_YEARLY;
            }
            else if (freq == "Y")
            {
                return Frequency.YEARLY;
            }
            else if (freq == "2W")
            {
                return Frequency.FORTNIGHTLY;
            }
            else if (freq == "28")
            {
                return Frequency.EVERY_28_DAYS;
            }
            else if (freq == "8W")
            {
                return Frequency.EVERY_8_WEEKS;
            }

            return Frequency.NA;
        }

        /// <summary>
        /// This works on the code string rather than the enum and matches case-sensitively, like
        /// GetFrequency. "N", an unrecognised code and null all produce "N/A", so the description
        /// cannot tell an unset frequency from a bad code.
        /// </summary>
        public static string GetFrequencyDescription(string freq)
        {
            if (freq == "N") {
                return "N/A";
            }
            else if (freq == "D")
            {
                return "Daily";
            }
            else if (freq == "S")
            {
                return "Specific days";
            }
            else if (freq == "A")
            {
                return "Alt day";
            }
            else if (freq == "E")
            {
                return "Every 3rd day";
            }
            else if (freq == "M")
            {
                return "Monthly";
            }
            else if (freq == "B")
            {
                return "Bi-Monthly";
            }
            else if (freq == "Q")
            {
                return "Quarterly";
            }
            else if (freq == "H")
            {
                return "Half Yearly";
            }
            else if (freq == "Y")
            {
                return "Yearly";
            }
            else if (freq == "2W")
            {
                return "Fortnightly";
            }
            else if (freq == "28")
            {
                return "Every 28 days";
            }
            else if (freq == "8W")
            {
                return "Every 8 Weeks";
            }

            return "N/A";
        }

        /// <summary>
        /// These are mutable static fields, not constants. Their values are read at run time, and
        /// an assignment anywhere changes them for every caller.
        /// </summary>
        public static int NULL_YEAR = 1899;
        public static int NULL_MONTH = 12;
        public static int NULL_DAY = 31;
    }
}
