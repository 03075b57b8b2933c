/*
 * Collects the APN strings added for one drug code, in insertion order, in an untyped ArrayList.
 * First gives the earliest value added, or an empty string when the list is empty.
 */
using System;
using System.Collections;

namespace FredServices
{
    public class APNList
    {
        public IList APNs { get; set; }  // for generic can be used but for this case simple List will work
        public APNList()
        {
            APNs = new ArrayList();
        }
        public void Add(string apn)
        {
            APNs.Add(apn);
        }

        public bool IsEmpty 
        { 
            get {
                return APNs.Count == 0;
            }
        }
        public string First
        {
            get
            {
                if (IsEmpty)
                {
                    return string.Empty;
                }
                // Convert.ToString also turns a null element into an empty string.
                return Convert.ToString(APNs[0]);
            }
        }

    }
}
