/*
 * Unit helpers. FromMillimeter returns its input unchanged, so layout numbers go straight to
 * Graphics.
 */
using System;

namespace NorviDor
{
    class XUnit
    {
        internal static float FromMillimeter(float p)
        {
            return p;
        }

       /// <summary>
       /// Formats to two decimals, then swaps known fractions for symbols. For example, 2.25 gives
       /// "2¼", 1.00 gives "1", and 0.5 gives "0½", which becomes "½".
       /// </summary>
       internal static string Dosage(double p)
        {
            string value = String.Format("{0:0.00}", p);

            value = value.Replace(".00", "");
            value = value.Replace(".50", "½");
            value = value.Replace(".25", "¼");
            value = value.Replace(".75", "¾");
            value = value.Replace(".33", "⅓");

            // Every leading zero digit is dropped, so 0.10 becomes ".10".
            if (value.StartsWith("0"))
                value = value.Substring(1);
            return value;
        }

        internal static int MilliToInch(float p)
        {
            // For example, 25.4 gives 100.
            return System.Convert.ToInt32(p / 0.254f);
        }

    }
}
