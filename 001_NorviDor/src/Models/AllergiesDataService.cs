/*
 * Turns a space-separated string of allergy codes into a comma-separated string of names, using a
 * dictionary from code to name supplied by the caller, and exposes the result through Allergies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;

namespace NorviDor.Models
{
    /// <summary>
    /// This class should be treated as a service without a state.
    /// </summary>
    public class AllergiesDataService : IDisposable
    {
        /// <summary>
        /// Codes missing from the dictionary are dropped and the order is kept: with only A and B
        /// mapped, "A X B" gives "NameA,NameB". A repeated code gives a repeated name. A null
        /// codedAllergies throws at Split.
        /// </summary>
        public AllergiesDataService(System.Collections.Generic.Dictionary<string, string> allergiesList, string codedAllergies)
        {
            List<String> allergies = new List<string>();

            String[] allergyParts = codedAllergies.Split(' ');

            foreach (String allergy in allergyParts)
            {
                if (allergiesList.ContainsKey(allergy))
                {
                    allergies.Add(allergiesList[allergy]);
                }
            }

            this.Allergies = String.Join(",", allergies.ToArray());

            allergies.Clear();
        }

        public String Allergies { get; set; }

        public void Dispose()
        {
            this.Allergies = null;
        }
    }
}
