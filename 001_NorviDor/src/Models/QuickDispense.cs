/*
 * Maps QUICK_DISPENSE rows, which form a queue of dispenses. FredQuickDispense.Save adds rows,
 * FirstInQueue returns the lowest-ID row not yet dispensed, and SetRecordDispensed marks a row
 * done with its time. The application assigns keys through SmartSave.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace NorviDor.Models
{

    [ActiveRecord(Table = "QUICK_DISPENSE")]
    public class QuickDispense : ActiveRecordBase
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "DISPENSE_ID")]
        public int ID { get; set; }

        [Property("FRED_PAT_ID")]
        public int FredPatientID { get; set; }

        [Property("HAS_DISPENSED")]
        public bool Dispensed { get; set; }

        [Property("REPEAT_CODE")]
        public string RepeatCode { get; set; }

        [Property("DRUG_CODE")]
        public string DrugCode { get; set; }

        [Property("DRUG_NAME")]
        public string DrugName { get; set; }

        [Property("GEN_NAME")]
        public string GenericName { get; set; }

        [Property("TS_CREATED")]
        public DateTime DateCreate { get; set; }

        [Property("TS_DISPENSED")]
        public DateTime DateDispensed { get; set; }

        public QuickDispense()
        {
            DateCreate = DateTime.Now;
            Dispensed = false;
            DateDispensed = Consts.EmptyDate;  // Set to empty timestamp as nullable values cause trouble
        }

        public int SmartSave()
        {
            // ID 0 marks an unsaved record, so the next ID is drawn under the quick-dispense key
            // and the row is inserted. Any other ID updates the row. Either way the change is
            // flushed at once.
            if (ID == 0) // Key is not set we are doing a Insert
            {
                ID = Utils.GetNextID(Consts.KEY_QUICK_DISPENSE);

                CreateAndFlush();
            }
            else
            {
                UpdateAndFlush();
            }

            return ID;
        }

        internal static QuickDispense FirstInQueue()
        {
            // These criteria use mapped property names, so renaming ID or Dispensed means changing
            // these strings too.
            return (QuickDispense)FindFirst(typeof(QuickDispense),
                new[] { Order.Asc("ID") },
                /*wheres*/
                Restrictions.Eq("Dispensed", false)
                );
        }

        public static void Reset()
        {
            // Every row is deleted, dispensed or not.
            DeleteAll(typeof(QuickDispense));
        }

        public void SetRecordDispensed()
        {
            Dispensed = true;
            DateDispensed = DateTime.Now;
            SmartSave();
        }

        public static QuickDispense[] FindAllRows()
        {
            return (QuickDispense[])FindAll(typeof(QuickDispense));
        }
    }
}
