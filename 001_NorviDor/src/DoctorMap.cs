/*
 * Maps rows of the temp_doctor_map table as ActiveRecord entities, each pairing an old doctor ID
 * and old doctor code with a new ID. The static finders search those rows by old ID or by old
 * code.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using Common;

namespace NorviDor
{
    [ActiveRecord("temp_doctor_map")]
    public class DoctorMap : ActiveRecordBase<DoctorMap>
    {
        public DoctorMap()
        {
        }

        private int _iD;
        private int _oldID;
        private int _newID;
        private string _oldDRCode;

        /// <summary>
        /// The key is stored in the tempId column, and its values come from the hi/lo generator.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.HiLo, "tempId")]
        public virtual int ID
        {
            get { return _iD; }
            set { _iD = value; }
        }

        [Property("oldID", ColumnType="Int32")]
        public virtual int OldID
        {
            get { return _oldID; }
            set { _oldID = value; }
        }

        [Property("newID", ColumnType = "Int32")]
        public virtual int NewID
        {
            get { return _newID; }
            set { _newID = value; }
        }

        /// <summary>
        /// With no column name given, this maps to a column named OldDRCode.
        /// </summary>
        [Property]
        public virtual string OldDRCode
        {
            get { return _oldDRCode; }
            set { _oldDRCode = value; }
        }

        #region Static Methods

        /// <summary>
        /// Returns every row whose OldID equals id, so several rows can come back for one old ID.
        /// </summary>
        public static DoctorMap[] FindByOldID(int id)
        {
            return (FindAllByProperty("OldID", id));
        }

        public static DoctorMap FindByOldCode(string code)
        {
            Dictionary<string, string> Dic = new Dictionary<string, string>();
            Dic.Add("OldDRCode", code);
            // A one-entry AllEq is a single equality test on OldDRCode; only the first matching
            // row is returned.
            return (DoctorMap)FindFirst(typeof(DoctorMap), Restrictions.AllEq(Dic));
        }

        #endregion
    }
}
