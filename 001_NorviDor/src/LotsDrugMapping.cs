/*
 * Persists rows that link a LotsDrugID plus AUSTR, APNCode and Strength to a FredDrugCode.
 * SmartSave inserts or updates a row, and FindMapping looks one up on all four key values.
 * LotsDrugMappingData carries the same fields without any persistence.
 */
using Castle.ActiveRecord;
using System.Collections.Generic;
using NHibernate.Criterion;

namespace NorviDor
{
    [ActiveRecord(Table = "LOTS_DRUG_MAPPING")]
    public class LotsDrugMapping : ActiveRecordBase
    {
        [PrimaryKey(PrimaryKeyType.Identity, "MAPPING_ID")]
        public int ID { get; set; }

        [Property("LOTS_DRUG_ID")]
        public int LotsDrugID { get; set; }

        [Property("AUSTR")]
        public string AUSTR { get; set; }

        [Property("APNCODE")]
        public string APNCode { get; set; }
        
        [Property("STRENGTH")]
        public string Strength { get; set; }

        [Property("FRED_DRUG_CODE")]
        public string FredDrugCode { get; set; }


        public int SmartSave()
        {
            // ID 0 marks a row that has not been saved. Its key comes from Utils.GetNextID under
            // the mapping counter code, not from the database, and the row is then inserted and
            // flushed. Any other ID updates the existing row. Both paths return the ID the row now
            // has.
            if (ID == 0)
            {
                ID = Utils.GetNextID(Consts.KEY_LOTS_DRUG_MAPPING);
                CreateAndFlush();
            }
            else
            {
                UpdateAndFlush();
            }

            return ID;
        }

        public static LotsDrugMapping FindMapping(int lotsDrugId, string austr, string apnCode, string strength)
        {
            Dictionary<string, object> searchValues = new Dictionary<string, object>();
            searchValues.Add("LotsDrugID", lotsDrugId);
            searchValues.Add("AUSTR", austr);
            searchValues.Add("APNCode", apnCode);
            searchValues.Add("Strength", strength);
            
            // All four values must match at once; FindFirst returns null when no such mapping
            // exists.
            return (LotsDrugMapping)FindFirst(typeof(LotsDrugMapping), Restrictions.AllEq(searchValues));
        }
    }

    public class LotsDrugMappingData
    {
        public int ID { get; set; }
        public int LotsDrugID { get; set; }
        public string AUSTR { get; set; }
        public string APNCode { get; set; }
        public string Strength { get; set; }

        /// <summary>
        /// This class has no mapping attributes and no save method, so its values reach the
        /// database only when copied into a LotsDrugMapping.
        /// </summary>
        public string FredDrugCode { get; set; } //from FRED
    }

}
