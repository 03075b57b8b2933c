/*
 * Persists one subscription row through Castle ActiveRecord, mapping the attributed properties to
 * columns of the SUBSCRIPTION table and the three user links to foreign-key columns. A new
 * instance starts in state A with empty strings. SmartSave inserts the row under an ID from
 * Utils.GetNextID when ID is 0 and updates it otherwise, and FindFirst loads the first row still
 * in state A. CancelSubscription only moves the in-memory state to Z, so the change reaches the
 * table once SmartSave runs.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;//PRO-332
using System.Data.SQLite;
using Common;
using NorviDor.Models;
using System.Windows.Forms; 
namespace NorviDor
{
    [ActiveRecord("SUBSCRIPTION")]
    public  class Subscription : ActiveRecordBase
    {
        public Subscription()
        {
            ID = 0;
            CustomerName = "";
            Email = "";
            State = "A";
            CardNumber = "";
            ExpiryMonth = "";
            ExpiryYear = "";
            NameOnCard = "";
            CVC = "";
        }
		#region Record Identification
        /// <summary>
        /// Assigned means the key is not generated on insert, which is why SmartSave sets ID before
        /// CreateAndFlush.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "SUB_ID")]
        public int ID { get; set; }
        #endregion

        #region Table fields
        [Property("CUSTOMER_NAME", Length = 250)]
        public string CustomerName { get; set; }
        [Property("EMAIL", Length = 250)]
        public string Email { get; set; }
        [Property("DATE_SUBSCRIBED")]
        public DateTime DateSubscribed { get; set; }
        [Property("DATE_CANCELLED")]
        public DateTime? DateCancelled { get; set; }
        [Property("DATE_UPDATED")]
        public DateTime? DateUpdated { get; set; }
        [BelongsTo("USER_SUBSCRIBE")]
        public User SubscribedBy { get; set; }
        [BelongsTo("USER_CANCEL")]
        public User CancelledBy { get; set; }
        [BelongsTo("UPDATED_BY")]
        public User UpdatedBy { get; set; }
        [Property("SUBSCRIBE_STATE", Length = 1)]
        public string State { get; set; }
        [Property("CUSTOMER_ID", Length = 100)]
        public string CustomerID { get; set; }
        /// <summary>
        /// These card fields carry no mapping attribute, so ActiveRecord does not store them with
        /// the row.
        /// </summary>
        public string CardNumber { get; set; }
        public string ExpiryMonth { get; set; }
        public string ExpiryYear { get; set; }
        public string NameOnCard { get; set; }
        public string CVC { get; set; }
        #endregion
        #region Methods
        public int SmartSave()
        {
            if (ID == 0)//new record
            {
                ID = Utils.GetNextID(Consts.KEY_SUBSCRIPTION);
                CreateAndFlush();
            }
            else
                UpdateAndFlush();
            return ID;
        }
        public bool IsValidWithCreditCard{
            get{
                // A null field throws here rather than returning false; the constructor starts
                // each checked field as an empty string, so a fresh instance returns false.
                if (this.CustomerName.Length > 0 && this.Email.Length > 0 && this.ExpiryMonth.Length > 0 && this.ExpiryYear.Length >0 && this.NameOnCard.Length > 0 && this.CVC.Length > 0)
                {
                    return true;
                }
                 return false;
            }
        }
        public static Subscription FindFirst()
        {
            return (Subscription)FindFirst(typeof(Subscription), Restrictions.Eq("State", "A"));
        }
        internal void CancelSubscription()
        {
            this.State = "Z";
        }
        #endregion
    }
}
