/*
 * Parses one tab-separated line into a drug name and an alternative brand name. Double quotes are
 * removed first, and a trailing strength such as "500mg" is stripped from the brand. A line with
 * fewer than two fields yields empty strings and IsValid false, and fields after the second are
 * ignored.
 */
using System;

namespace NorviDor.Models
{
    public class AltBrandObj
    {
        string drug;
        string altbrand;
        bool isValid;

        public AltBrandObj(string line)
        {
            if (line.IndexOf("\"") >= 0) {
                line = line.Replace("\"", "");
            }

            string[] items = line.Split('\t');

            if (items.Length >= 2)
            {
                drug = items[0];
                altbrand = removeUnit(items[1]);
                isValid = true;
            }
            else
            {
                drug = "";
                altbrand = "";
                isValid = false;
            }
        }

        /// <summary>
        /// The suffixes mg, mcg, g, % and U are tried in that order, and the method stops after the
        /// first one that _remove reports as handled, so at most one strength is removed.
        /// </summary>
        string removeUnit(string p)
        {
            bool cleaned = false;
            p = _remove(ref cleaned, p, "mg");
            
            if(!cleaned){
                p = _remove(ref cleaned, p, "mcg");
            }

            if (!cleaned)
            {
                p = _remove(ref cleaned, p, "g");
            }

            if (!cleaned)
            {
                p = _remove(ref cleaned, p, "%");
            }

            if (!cleaned)
            {
                p = _remove(ref cleaned, p, "U");
            }
            return p;
        }

        /// <summary>
        /// The scan walks backwards from the end, and once a digit has been seen, the next space
        /// marks the cut. For "Panadol 500mg" the digit appears at i = 2 and the space at i = 5, so
        /// cutpos is 13 - 5 = 8 and the trimmed result is "Panadol". With no space before the
        /// digits, as in "500mg", cutpos stays at the full length, the string comes back unchanged,
        /// and cleaned is still set to true.
        /// </summary>
        string _remove(ref bool cleaned, string str, string postfix)
        {
            string result = str;
            // EndsWith here is case-sensitive, so "500MG" or "5u" match no suffix and the brand is
            // kept as given.
            if (str.EndsWith(postfix))
            {
                int cutpos = str.Length;
                bool spaceSeen = false;
                bool digitSeen = false;
                for (int i = 0; i < str.Length; i++)
                {
                    char c = str[str.Length - 1 - i];
                    if (digitSeen)
                    {
                        if (c == ' ')
                        {
                            spaceSeen = true;
                        }
                    }
                    else
                    {
                        if (c >= '0' && c <= '9')
                        {
                            digitSeen = true;
                        }
                    }

                    //process
                    if (digitSeen)
                    {
                        //stop
                        if (spaceSeen)
                        {
                            cutpos = str.Length - i;
                            break;
                        }
                    }
                }

                if (cutpos > 0)
                {
                    cleaned = true;
                    result = str.Substring(0, cutpos).Trim();
                }
            }

            return result;
        }

        public bool IsValid
        {
            get { return isValid; }
        }

        public string Drug
        {
            get { return drug; }
        }

        public string Altbrand
        {
            get { return altbrand; }
        }
    }
}
