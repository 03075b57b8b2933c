/*
 * Tracks each patient's scripts in SCRIPT_TRACKING, with a one-letter status from
 * ScriptTrackingStatus. AddScriptToTrack either updates the first row found for a patient and
 * script number or creates one, saving through SmartSave, which draws IDs from the application's
 * ID source. The other static methods look rows up by ID, script number or patient, or find the
 * highest script number. Two members test a row's status against the codes.
 */
using System;

using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace NorviDor.Models
{
    /// <summary>
    /// These one-letter codes are stored in SCRIPT_STATUS and compared with ==, so stored values
    /// must match them exactly, including case.
    /// </summary>
    internal class ScriptTrackingStatus
    {
        internal static readonly string Active = "A";
        internal static readonly string Cancelled = "X";
        internal static readonly string ScriptOwing = "O";
        internal static readonly string ScriptDeferred = "D";
        internal static readonly string QuantityChanged = "Q";
        internal static readonly string Ceased = "Z";
        internal static readonly string New = "N";
    }

	[ActiveRecord(Table = "SCRIPT_TRACKING")]
    public class ScriptTracking: ActiveRecordBase
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "TRACKING_ID")]
        public int ID { get; set; }

        [Property("PAT_NUM")]
        public int PatientID { get; set; }

        [Property("EXTERNAL_PAT_NUM")]
        public int ExternalPatientID { get; set; }

        [Property("SCRIPT_NUM")]
        public int ScriptNumber { get; set; }

        // Values "A" for active or "X" cancelled, "O" OWING, "D" for Deferred
        [Property("SCRIPT_STATUS")]
        public string Status { get; set; }

        [Property("DRUG_CODE")]
        public string DrugCode { get; set; }

        /// <summary>
        /// Nullable here, so an undispensed row can hold null. New rows from AddScriptToTrack leave
        /// DateModified null.
        /// </summary>
        [Property("DATE_DISPENSED")]
        public DateTime? DateDispensed { get; set; }

        [Property("DATE_MODIFIED")]
        public DateTime? DateModified { get; set; }

        [Property("QUANTITY")]
        public double Quantity { get; set; }

        [Property("NEW_QUANTITY")]
        public double NewQuantity { get; set; }

        [Property("SUBST_DRUG_CODE", Length = 32)]
        public String SubstitutedByDrugCode { get; set; }

        public ScriptTracking()
        {
        }


        public int SmartSave()
        {
            // ID 0 means a new row, so an ID is drawn under the script-tracking key and the row is
            // inserted. Otherwise the row is updated. Either way the change is flushed at once.
            if (ID == 0) // Key is not set we are doing a Insert
            {
                ID = Utils.GetNextID(Consts.KEY_SCRIPT_TRACKING);

                CreateAndFlush();
            }
            else
            {
                UpdateAndFlush();
            }

            return ID;
        }

        public static ScriptTracking[] FindAll()
        {
            return (ScriptTracking[])FindAll(typeof(ScriptTracking),
                new[] { Order.Asc("PatientID"), Order.Asc("ScriptNumber") });
        }

        public static ScriptTracking FindByID(int id)
        {
            return (ScriptTracking)FindFirst(typeof(ScriptTracking),
                Restrictions.Eq("ID", id));
        }

        public static ScriptTracking FindByScriptNumber(int scritNum)
        {
            // Matching is on script number alone, across all patients, with no order given. If
            // several rows share the number, which one returns is not fixed.
            return (ScriptTracking)FindFirst(typeof(ScriptTracking),
                Restrictions.Eq("ScriptNumber", scritNum));
        }

        public static ScriptTracking[] FindByPatientScript(int patNum, int scriptNum)
        {
            return (ScriptTracking[])FindAll(typeof(ScriptTracking),
                        Restrictions.And(
                            Restrictions.Eq("PatientID", patNum),
                            Restrictions.Eq("ScriptNumber", scriptNum))
                );
        }

        public static int GetPatientLastScript(int patNum)
        {
            int result = 0;

            // Returns the highest ScriptNumber for the patient, or 0 when the patient has no rows.
            ScriptTracking record = (ScriptTracking)FindFirst(typeof(ScriptTracking),
                    new Order[] { Order.Desc("ScriptNumber") },
                    Restrictions.Eq("PatientID", patNum)
            );

            if (record != null)
            {
                result = record.ScriptNumber;
            }

            return result;
        }

        public static ScriptTracking AddScriptToTrack(Patient p, int scriptNum, String drugCode, String status, DateTime dateDispensed, double qty, string substitutedByDrugCode)
        {
            // Where rows already exist, only the first is changed: status, modified time and
            // substitute code are replaced. Drug code, quantity and dispense date keep their
            // stored values, so re-tracking script 5 as Cancelled keeps its original quantity.
            ScriptTracking[] tracks = FindByPatientScript(p.Id, scriptNum);

            if (tracks.Length > 0)
            {
                ScriptTracking track = tracks[0];
                track.Status = status;
                track.DateModified = DateTime.Now;
                track.SubstitutedByDrugCode = substitutedByDrugCode;
                track.SmartSave();

                return tracks[0];
            }

            // New rows store both the patient's Id and its FredPatientId. NewQuantity stays 0 and
            // DateModified stays null.
            ScriptTracking aNewScript = new ScriptTracking();
            aNewScript.PatientID = p.Id;
            aNewScript.ExternalPatientID = p.FredPatientId;
            aNewScript.ScriptNumber = scriptNum;
            aNewScript.DrugCode = drugCode;
            aNewScript.Status = status;
            aNewScript.DateDispensed = dateDispensed;
            aNewScript.Quantity = qty;
            aNewScript.SubstitutedByDrugCode = substitutedByDrugCode;
            aNewScript.SmartSave();


            return aNewScript;
        }

        internal static ScriptTracking LastScript()
        {
            // Finds the highest script number across every patient.
            return (ScriptTracking)FindFirst(typeof(ScriptTracking), new[] { Order.Desc("ScriptNumber") });
        }

        public bool IsScriptNewCancelledOrChanged
        {
            get
            {
                // True for New, Cancelled and QuantityChanged. Active, ScriptOwing,
                // ScriptDeferred, Ceased and any other value give false.
                return Status == ScriptTrackingStatus.New
                    || Status == ScriptTrackingStatus.Cancelled
                        || Status == ScriptTrackingStatus.QuantityChanged;
            }
        }

        internal static bool HasScriptMarkedAsCeased(int scriptnum)
        {
            bool result = false;

            // The lookup goes through FindByScriptNumber, so the patient is ignored, and no row at
            // all gives false.
            ScriptTracking record = FindByScriptNumber(scriptnum);

            if (record != null)
            {
                result = (record.Status == ScriptTrackingStatus.Ceased);
            }

            return result;
        }
    }
}
