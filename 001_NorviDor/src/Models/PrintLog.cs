/*
 * Records each print job as a row in PRINT_LOG through Castle ActiveRecord: the kind of item
 * printed, the quantity, the time, the patient count, and an exclusion flag with a memo.
 * AddPrintLog writes a new row immediately, FindLogByDates and FindById read rows back, and
 * UpdateLog changes the flag and memo of an existing row. The short flags use 1 for yes, and the
 * text properties turn them into Consts.YES or Consts.NO for display.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;


namespace NorviDor.Models
{
    [ActiveRecord(Table="PRINT_LOG")]
    public class PrintLog : ActiveRecordBase
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        int id;
        int qtyPrinted;
        string code;
        string memo;
        DateTime datePrinted;
        short patientCount; // indicate how many patients are being packed
        short isExcluded;
        short isNursingHomePatient; // indicate it is community view or nh view


        [Property("IS_EXCLUDED")]
        public short IsExcluded
        {
            get { return isExcluded; }
            set { isExcluded = value; }
        }

        [Property("IS_NURSINGHOME")]
        public short IsNursingHomePatient
        {
            get { return isNursingHomePatient; }
            set { isNursingHomePatient = value; }
        }

        [Property("PATIENT_COUNT")]
        public short PatientCount
        {
            get { return patientCount; }
            set { patientCount = value; }
        }

        [Property("LOG_MEMO",Length=500)]
        public string Memo
        {
            get { return memo; }
            set { memo = value; }
        }

        [Property("DATE_PRINTED")]
        public DateTime DatePrinted
        {
            get { return datePrinted; }
            set { datePrinted = value; }
        }
        
        [Property("QTY_PRINTED")]
        public int QtyPrinted
	    {
		    get { return qtyPrinted;}
		    set { qtyPrinted = value;}
	    }

        [Property("PRODUCT_CODE", Length=32)]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// With HiLo, NHibernate allocates the id when the row is created, so callers leave Id
        /// unset.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.HiLo, Column = "PID")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string CodeName
        {
            get
            {
                // Any code other than the three print log constants shows as "Other".
                if (code == Consts.PRINT_LOG_FOIL)
                    return "Foil";
                else if (code == Consts.PRINT_LOG_DIVIDER)
                    return "Divider Label";
                else if (code == Consts.PRINT_LOG_FRONTLABEL)
                    return "Front Label";
                else
                    return "Other";
            }
        }

        public string IsCommunityPatientText
        {
            get
            {
                // Only the value 1 counts as nursing home, so 0 or any other value shows as a
                // community patient.
                if (isNursingHomePatient == 1)
                    return Consts.NO;
                else return Consts.YES;
            }
        }

        public string IsExcludedText
        {
            // Same rule as the nursing home flag: only 1 reads as excluded.
            get { return isExcluded == 1 ? Consts.YES : Consts.NO; }
        }

        #region Functions

        /// <summary>
        /// A counter of 0 or less writes nothing. Failures are logged by message only and are not
        /// rethrown, so a caller is never stopped by a logging error.
        /// </summary>
        public static void AddPrintLog(string code, int counter,
            short isExcluded, string memo, short patientCount, int isNHPatient)
        {
            if (counter <= 0) return;
            try
            {
                PrintLog p = new PrintLog();
                p.Code = code;
                p.DatePrinted = DateTime.Now;
                p.IsExcluded = isExcluded;
                p.Memo = memo;
                p.PatientCount = patientCount;
                p.QtyPrinted = counter;
                p.IsNursingHomePatient = (short)isNHPatient;

                // CreateAndFlush sends the insert at once instead of waiting for the session to
                // flush.
                p.CreateAndFlush();
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
            }
        }

        public static PrintLog[] FindLogByDates(DateTime fromDate, DateTime toDate)
        {
            // The restrictions name properties, not columns. Between includes both ends, so a
            // toDate at midnight leaves out rows printed later that day.
            return (PrintLog[])FindAll(typeof(PrintLog),
                                        new Order[] { Order.Asc("DatePrinted") },
                                        Restrictions.Between("DatePrinted", fromDate, toDate)
                                        );
        }

        public static PrintLog FindById(int id)
        {
            return (PrintLog)FindByPrimaryKey(typeof(PrintLog), id);
        }



        #endregion

        /// <summary>
        /// excluded must equal Consts.YES exactly; any other string, null included, sets the flag
        /// to 0. The fields are written directly, and the property setters hold no extra logic that
        /// would be skipped.
        /// </summary>
        internal static void UpdateLog(int pid, string excluded, string reason)
        {
            PrintLog pl = PrintLog.FindById(pid);
            if (excluded == Consts.YES) pl.isExcluded = 1;
            else pl.isExcluded = 0;
            pl.memo = reason;
            pl.Update();
        }
    }
}
