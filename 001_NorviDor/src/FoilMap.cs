/*
 * Maps rows of the temp_foil_map table through Castle ActiveRecord, each row holding three
 * integers: a patient's old id, an old id and a new id. Callers look up rows by the pair of
 * patient old id and old id, load one by key, or clear the whole table.
 */
using Castle.ActiveRecord;
using NHibernate;
using NHibernate.Criterion;

namespace NorviDor
{
    [ActiveRecord("temp_foil_map")]
    public class FoilMap : ActiveRecordBase
    {
        /// <summary>
        /// tempID backs the primary key, which NHibernate's hi/lo generator fills from the tempId
        /// column setting rather than the caller.
        /// </summary>
        private int tempID;
        private int patientOldID;
        private int oldID;
        private int newID;

        public FoilMap() { }

        #region Properties

        /****************************
         *        PRIMARY KEY       * 
         ***************************/
        [PrimaryKey(PrimaryKeyType.HiLo, "tempId")]
        public int Id
        {
            get { return tempID; }
            set { tempID = value; }
        }

        [Property]
        public int PatientOldID
        {
            get { return patientOldID; }
            set { patientOldID = value; }
        }

        [Property]
        public int OldID
        {
            get { return oldID; }
            set { oldID = value; }
        }

        [Property]
        public int NewID
        {
            get { return newID; }
            set { newID = value; }
        }

        #endregion

        #region Methods

        public static FoilMap FindById(int id)
        {
            return (FoilMap)FindByPrimaryKey(typeof(FoilMap), id);
        }

        /// <summary>
        /// Both restrictions must hold, so a row matches only when PatientOldID and OldID are both
        /// equal; the result is an array that holds every matching row.
        /// </summary>
        public static FoilMap[] FindByOldID(int oldPatientID, int oldID)
        {
            return
                (FoilMap[])
                FindAll(typeof(FoilMap),
                    Restrictions.And(Restrictions.Eq("PatientOldID", oldPatientID),
                                     Restrictions.Eq("OldID", oldID)));
        }

        /// <summary>
        /// Deletes every row of the table with no filter, by passing this type to the inherited
        /// type-wide delete.
        /// </summary>
        public static void DeleteAll()
        {
            DeleteAll(typeof(FoilMap));
        }

        #endregion
    }
}
