/*
 * Maps SACHET_ORDERS rows. Each is an order file with its content, facility, ward, pack dates and
 * the users who sent, reversed or resubmitted it. SmartSave assigns keys from the application's ID
 * source. Static finders select orders by sent date, facility, upload state or pack start date.
 * Upload and order states are short codes held in the string constants below, and the description
 * properties turn those codes and the pack type into display labels.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace NorviDor.Models
{

    [ActiveRecord(Table = "SACHET_ORDERS")]
    public class SachetOrder : ActiveRecordBase
    {
        /// <summary>
        /// The key is assigned, not generated. It stays 0 until SmartSave sets it, and SmartSave
        /// uses 0 to tell an insert from an update.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "ORDER_ID")]
        public int ID { get; set; }

        [Property("BATCH_ID")]
        public int BatchID { get; set; }            // JOB_ID

        /// <summary>
        /// Holds one of the state constants below. The column takes six characters, and all seven
        /// codes fit; the longest are UPLDED and FAILED.
        /// </summary>
        [Property("UPLOAD_STATE", Length = 6)]
        public String UploadState { get; set; }

        /// <summary>
        /// * R = Regular
        /// * PR = PRN
        /// * CT = Cytotoxic
        /// * WF = Warfarin
        /// * SN = Sinemet
        /// * SC = Shortcourse
        /// * S8 = S8
        /// </summary>
        [Property("PACK_TYPE", Length = 6)]
        public String PackType { get; set; }

        [Property("WARD", Length = 12)]
        public String Ward { get; set; }

        [BelongsTo("FACILITY_ID")]
        public Facility Facility { get; set; }

        [Property("PACK_START_DATE")]
        public DateTime PackStartDate { get; set; }

        [Property("PACK_end_DATE")]
        public DateTime PackEndDate { get; set; }

        [Property("DAYS_TO_PACK")]
        public int DaysToPack { get; set; }

		[Property("TRAY_NO")]
		public Int16 TrayNo { get; set; }

        [Property("ORDER_STATE", Length = 6)]
        public String OrderState { get; set; }

        [Property("ORDER_FILE_NAME", Length = 255)]
        public String FileName { get; set; }

        [Property("FILE_CONTENT", Length = 1000000)]
        public String Content { get; set; }

        [Property("ERROR_MESSAGE")]
        public String ErrorMessage { get; set; }

        [BelongsTo("SENDER_ID")]
        public User Sender { get; set; }

        [Property("TS_SENT")]
        public DateTime DateSent { get; set; }

        [Property("TS_LAST_UPDATE")]
        public DateTime DateLastUpdate { get; set; }

        [BelongsTo("REVERSED_BY")]
        public User ReversedBy { get; set; }

        [Property("TS_REVERSED")]
        public DateTime DateReversed { get; set; }

        [BelongsTo("RESUBMITTED_BY")]
        public User ResubmittedBy { get; set; }

        [Property("TS_RESUBMITTED")]
        public DateTime DateResubmitted { get; set; }

        public SachetOrder()
        {
            // Set to empty timestamp as nullable values cause trouble
            DateLastUpdate = Consts.EmptyDate;
            DateReversed = Consts.EmptyDate;
            DateResubmitted = Consts.EmptyDate;
        }

        public int SmartSave()
        {
            // ID 0 means a new row, so the next ID is drawn under the sachet-order key and the row
            // is inserted. Otherwise the existing row is updated. Either way the change is flushed
            // at once.
            if (ID == 0) // Key is not set we are doing a Insert
            {
                ID = Utils.GetNextID(Consts.KEY_SACHET_ORDER);

                CreateAndFlush();
            }
            else
            {
                UpdateAndFlush();
            }

            return ID;
        }

        public static SachetOrder FindById(int id)
        {
            return (SachetOrder)FindByPrimaryKey(typeof(SachetOrder), id);
        }

        public static SachetOrder[] FindAll(DateTime from, DateTime to)
        {
            // Between includes both ends, so orders sent exactly at from or at to are returned,
            // newest first.
            return (SachetOrder[])FindAll(typeof(SachetOrder),
                new[] { Order.Desc("DateSent") },
                Restrictions.Between("DateSent", from, to)
           );
        }

        public static SachetOrder FindLastOrder(Facility facility)
        {
            // This takes the first row in newest-first DateSent order, which is the latest order
            // sent for that facility.
            return (SachetOrder)FindFirst(typeof(SachetOrder),
                new[] { Order.Desc("DateSent") },
                Restrictions.Eq("Facility", facility)
           );
        }

        public static SachetOrder[] FindAllWaitingOrders()
        {
            // Only NEW and FAILED upload states come back, oldest sent first, so failed orders
            // queue alongside new ones. UPLOADING, UPLOADED and RETRY rows are left out.
            return (SachetOrder[])FindAll(typeof(SachetOrder),
                new[] { Order.Asc("DateSent") },
                    Restrictions.Or(Restrictions.Eq("UploadState", SachetOrder.FAILED),
                                    Restrictions.Eq("UploadState", SachetOrder.NEW_ORDER))
            );
        }

        /// <summary>
        /// These codes are compared with ==, a case-sensitive string value comparison, so stored
        /// codes must match them exactly.
        /// </summary>
        public static String NEW_ORDER = "NEW";
        public static String UPLOADING = "WIP";
        public static String UPLOADED = "UPLDED";
        public static String FAILED = "FAILED";
        public static String RETRY = "RETRY";
        public static String REVERSED = "REVRD";
        public static String RESUBMITTED = "RESUB";

        public String OrderStateDescription
        {
            get
            {
                // Only NEW, REVRD and RESUB get a label. Any other value, null included, shows as
                // an empty label.
                if (OrderState == NEW_ORDER)
                {
                    return "New";
                }
                else if (OrderState == REVERSED)
                {
                    return "Reversed";
                }
                else if (OrderState == RESUBMITTED)
                {
                    return "Resubmitted";
                }
                else
                {
                    return "";
                }
            }
        }

        public String UploadStateDescription
        {
            get
            {
                // Five of the seven codes get a label. REVRD, RESUB, null or any other value give
                // an empty one.
                if (UploadState == NEW_ORDER)
                {
                    return "Waiting";
                }
                else if (UploadState == UPLOADING)
                {
                    return "Uploading";
                }
                else if (UploadState == UPLOADED)
                {
                    return "Uploaded";
                }
                else if (UploadState == FAILED)
                {
                    return "Failed";
                }
                else if (UploadState == RETRY)
                {
                    return "Retry";
                }
                else
                {
                    return "";
                }
            }
        }

        public String PackTypeDescription
        {
            get
            {
                // R is labelled Packed. Codes must match exactly, and an unknown or null pack type
                // gives an empty label.
                if (this.PackType == "R")
                {
                    return "Packed";
                }
                else if (this.PackType == "PR")
                {
                    return "PRN";
                }
                else if (this.PackType == "CT")
                {
                    return "Cytotoxic";
                }
                else if (this.PackType == "WF")
                {
                    return "Warfarin";
                }
                else if (this.PackType == "SN")
                {
                    return "Sinemet";
                }
                else if (this.PackType == "SC")
                {
                    return "Shortcourse";
                }
                else if (this.PackType == "S8")
                {
                    return "S8";
                }
                else
                {
                    return "";
                }
            }
        }

        internal static SachetOrder[] FindOrders(Facility fac, string ward, DateTime fromDate, DateTime toDate)
        {
            // The pack start date range filters the results, along with fac and ward when given.
            Conjunction criteria = Restrictions.Conjunction();
            criteria.Add(Restrictions.Between("PackStartDate", fromDate, toDate));
            if (fac != null)
            {
                criteria.Add(Restrictions.Eq("Facility", fac));
            }
            if (!String.IsNullOrEmpty(ward))
            {
                criteria.Add(Restrictions.Eq("Ward", ward));
            }
            // No order is given, so rows come back in whatever order the database returns them.
            // fromDate and toDate themselves count as inside the range.
            return (SachetOrder[])FindAll(typeof(SachetOrder),
                criteria
           );
        }
    }

}
