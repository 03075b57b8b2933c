/*
 * Serialisable list of pharmacy entries, exposed without a setter but created empty so items can
 * be added.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    [Serializable]
    public class PharmaciesConfig
    {
        public List<PharmacyConfig> Pharmacies { get { return pharmacies; } }
        private List<PharmacyConfig> pharmacies = new List<PharmacyConfig>();
    }
}
