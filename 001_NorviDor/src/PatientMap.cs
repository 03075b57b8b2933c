/*
 * Maps old patient ids to new ones in the temp_patient_map table through Castle ActiveRecord. Rows
 * are saved with OldID and NewID, looked up by OldID, and wiped all at once with DeleteAll.
 */
using Castle.ActiveRecord;

namespace NorviDor
{
    [ActiveRecord("temp_patient_map")]
    public class PatientMap : ActiveRecordBase
    {
        private int tempID;

        private int oldID;

        private int newID;

        public PatientMap()
        {
            //This constructor is for ActiveRecord
        }

        /// <summary>
        /// HiLo assigns the id when the row is saved, and stores it in column tempId.
        /// </summary>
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

        /// <summary>
        /// No column name is given, so the column takes the property's name.
        /// </summary>
        [Property]
        public int OldID
        {
            get
            {
                return oldID;
            }
            set
            {
                oldID = value;
            }
        }

        [Property]
        public int NewID
        {
            get
            {
                return newID;
            }
            set
            {
                newID = value;
            }
        }

        public static PatientMap FindById(int id)
        {
            return (PatientMap)FindByPrimaryKey(typeof(PatientMap), id);
        }

        /// <summary>
        /// Returns every row with that old id, so more than one match is possible.
        /// </summary>
        public static PatientMap[] FindByOldID(int oldID)
        {
            return (PatientMap[])FindAllByProperty(typeof(PatientMap), "OldID", oldID);
        }

        /// <summary>
        /// Removes every row of the table, not only those for one patient.
        /// </summary>
        public static void DeleteAll()
        {
            DeleteAll(typeof(PatientMap));
        }
    }
}
