/*
 * Keeps the pharmacy's own details as a single row through Castle ActiveRecord. SmartSave treats
 * an ID of 0 as a new record that replaces whatever rows exist, and otherwise updates the current
 * row; First reads it back.
 */
using NorviDor;
using Castle.ActiveRecord;

namespace NorviDor
{
    [ActiveRecord]
    public class Pharmacy : ActiveRecordBase
    {
        /// <summary>
        /// Strings start empty rather than null so the form bindings and the Length-limited columns
        /// get a value. TorlarixCountLicenceKey is left null.
        /// </summary>
        public Pharmacy()
        {
            ID = 0;
            Name = "";
            Phone = "";
            PharmacyID = "";
            ApprovalNumber = "";
            Address = "";
        }

        #region attributes
        /// <summary>
        /// Assigned means the code sets the key itself, so SmartSave must fetch an ID before it
        /// creates the row.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public int ID
        {
            get;
            set;
        }

        [Property(Length = 250)]
        public string Name
        {
            get;
            set;
        }

        [Property(Length = 20)]
        public string Phone
        {
            get;
            set;
        }

        [Property("PHARMACY_ID", Length = 4)]
        public string PharmacyID
        {
            get;
            set;
        }

        [Property("APPROVAL_NUMBER", Length = 100)]
        public string ApprovalNumber
        {
            get;
            set;
        }

        [Property(Length = 50)]
        public string TorlarixCountLicenceKey
        {
            get;
            set;
        }

        [Property(Length = 1024)]
        public string Address
        {
            get;
            set;
        }
        #endregion

        public int SmartSave()
        {
            // The constructor sets ID to 0, so any pharmacy built in code rather than loaded from
            // the table takes this branch.
            if (this.ID == 0) // new flag
            {
                // Deleting first keeps the table at one row, so First returns this record after
                // the save.
                Pharmacy.DeleteAll(typeof(Pharmacy)); // destory all records update with this (only one pharmacy
                // The next ID comes from the counter kept under KEY_PHARMACY.
                this.ID = Utils.GetNextID(Consts.KEY_PHARMACY);
                CreateAndFlush();
            }
            else
                UpdateAndFlush();
            // Returns the ID in use, whether it was just assigned or already existed.
            return this.ID;
        }

        public static Pharmacy First()
        {
            return (Pharmacy)FindFirst(typeof(Pharmacy));
        }

        public static Pharmacy[] FindAll()
        {
            return (Pharmacy[])FindAll(typeof(Pharmacy));
        }

        /// <summary>
        /// Shows the pharmacy by its name wherever the object is turned into text.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
