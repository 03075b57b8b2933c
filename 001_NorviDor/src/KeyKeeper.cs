/*
 * Maps a table of named counters, each row holding a short code and a next-ID value. It offers a
 * lookup by code and a scan that finds the next free row key; neither member writes any data.
 */
using Castle.ActiveRecord;
using System.Collections.Generic;
using NHibernate.Criterion;

namespace NorviDor
{
    [ActiveRecord]
    public class KeyKeeper : ActiveRecordBase
    {
        [PrimaryKey(PrimaryKeyType.Identity, "KEY_ID")]
        public int Id { get; set; }

        [Property("KEY_CODE", Length = 12)]
        public string Code { get; set; }

        [Property("NEXT_ID")]
        public int NextID { get; set; }

        public static KeyKeeper FindByCode(string code)
        {
            Dictionary<string, string> searchValues = new Dictionary<string, string>();
            searchValues.Add("Code", code);
            // AllEq requires Code to equal the given value, and FindFirst returns null when no row
            // has that code.
            return (KeyKeeper)FindFirst(typeof(KeyKeeper), Restrictions.AllEq(searchValues));          
        }

        public static int NextKeeperID
        {
            get
            {
                int keeperID = 0;
                // Loads every row and keeps the highest Id, so an empty table yields 1 and Ids 3
                // and 7 yield 8.
                KeyKeeper[] keepers = (KeyKeeper[])KeyKeeper.FindAll(typeof(KeyKeeper));
                foreach (KeyKeeper keeper in keepers)
                {
                    if (keeper.Id > keeperID)
                        keeperID = keeper.Id;
                }
                return keeperID + 1;
            }
        }
    }
}
