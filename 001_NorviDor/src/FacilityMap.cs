/*
 * Persists rows of the temp_facility_map table, each pairing an old facility id with a new one
 * plus four timeslot strings. FindByOldId looks rows up by the old id. The row key comes from a
 * HiLo generator, unlike Facility's assigned key.
 */
using NHibernate;
using Castle.ActiveRecord;
 
using NorviDor.Models;

namespace NorviDor
{
    [ActiveRecord(Table = "temp_facility_map")]
    public class FacilityMap : ActiveRecordBase<FacilityMap>
    {
        private int tempID;
        private int oldID;
        private int newID;
        private string ts1;
        private string ts2;
        private string ts3;
        private string ts4;

        [PrimaryKey(PrimaryKeyType.HiLo, "tempId")]
        public int Id
        {
            get
            {
                return tempID;
            }
            set
            {
                tempID = value;
            }
        }

        [Property()]
        public int OldID { get { return oldID; } set { oldID = value; } }
        [Property()]
        public int NewID { get { return newID; } set { newID = value; } }

        [Property(Column = "ts1")]
        public string TimeSlot1 { get { return ts1; } set { ts1 = value; } }

        [Property(Column = "ts2")]
        public string TimeSlot2 { get { return ts2; } set { ts2 = value; } }

        [Property(Column = "ts3")]
        public string TimeSlot3 { get { return ts3; } set { ts3 = value; } }

        [Property(Column = "ts4")]
        public string TimeSlot4 { get { return ts4; } set { ts4 = value; } }

        /// <summary>
        /// Returns every row whose OldID matches. The array is empty when none match and may hold
        /// more than one.
        /// </summary>
        public static FacilityMap[] FindByOldId(int id)
        {
            return FindAllByProperty("OldID", id);
        }

    }
}
