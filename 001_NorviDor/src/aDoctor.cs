/*
 * Maps two tables through Castle ActiveRecord. aDoctor holds an identity-keyed id with first and
 * last names, and aDoctorMap stores pairs of old and new integer ids in temp_doctor_map.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord;

namespace NorviDor
{
    /// <summary>
    /// No table name is given, so ActiveRecord maps this class to a table named after it.
    /// </summary>
    [ActiveRecord]
    public class aDoctor : ActiveRecordBase<aDoctor>
    {
        private int _iD;
        /// <summary>
        /// The database assigns docId on insert, so ID stays 0 until the record is saved.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Identity, "docId", ColumnType = "Int32")]
        public virtual int ID
        {
            get { return _iD; }
            set { _iD = value; }
        }

        private string _firstName;
        [Property("firstname", ColumnType = "String")]
        public virtual string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        private string _lastName;
        [Property("lastName", ColumnType = "String")]
        public virtual string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
    }

    [ActiveRecord("temp_doctor_map")]
    public class aDoctorMap : ActiveRecordBase<aDoctorMap>
    {
        private int _iD;
        [PrimaryKey(PrimaryKeyType.Identity, "tempID", ColumnType = "Int32")]
        public virtual int ID
        {
            get { return _iD; }
            set { _iD = value; }
        }

        private int _oldID;
        /// <summary>
        /// OldID and NewID are plain integer columns with no relation mapping, so any link they
        /// form holds by value only.
        /// </summary>
        [Property("oldID", ColumnType = "Int32")]
        public virtual int OldID
        {
            get { return _oldID; }
            set { _oldID = value; }
        }

        private int _newID;
        [Property("newID", ColumnType = "Int32")]
        public virtual int NewID
        {
            get { return _newID; }
            set { _newID = value; }
        }
    }
}
