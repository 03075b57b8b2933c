/*
 * Record for one dispensed script, linked to a patient by PatientId and to a facility by code. It
 * can carry a Drug object whose name, AUST R number and barcode it passes through. Its one-letter
 * Status comes from three flags.
 */
using System;

namespace Agent.Models
{
    public class Script
    {
        public int ScriptNumber { get; set; }
        public int PreviousScriptNumber { get; set; }
        public String DrugCode { get; set; }
        public String GenericCode { get; set; }
        public DateTime? DateDispensed { get; set; }
        public double Qty { get; set; }
        public int NumOfRepeats { get; set; }
        public bool IsDeferred { get; set; }
        public bool IsOwing { get; set; }
        public bool IsCancelled { get; set; }
        public int PatientId { get; set; }
        public String FacilityCode { get; set; }
        public Drug Drug { get; set; }
        public String Direction1 { get; set; }
        public String Direction2 { get; set; }
        public String Direction3 { get; set; }
        public String Type { get; set; }

        /// <summary>
        /// The three flags start false, so a new script reports status "A" until a flag is set.
        /// </summary>
        public Script()
        {
            this.IsDeferred = false;
            this.IsOwing = false;
            this.IsCancelled = false;
        }

        /// <summary>
        /// DrugName, AUSTR and Barcode return "" when no Drug is attached; they can still return
        /// null if the Drug's own field is null.
        /// </summary>
        public String DrugName {
            get
            {
                if (this.Drug == null) return "";
                else return this.Drug.DrugName;
            }
        }
        public String AUSTR {
            get
            {
                if (this.Drug == null) return "";
                else return this.Drug.AUSTR;
            }
        }
        public String Barcode {
            get
            {
                if (this.Drug == null) return "";
                else return this.Drug.Barcode;
            }
        }

        /// <summary>
        /// The flags are checked in a fixed order: cancelled, then deferred, then owing. A script
        /// that is both deferred and owing reports "D", and "A" is returned only when no flag is
        /// set.
        /// </summary>
        public String Status {
            get
            {
                if (IsCancelled) return "X";
                if (IsDeferred) return "D";
                if (IsOwing) return "O";
                return "A";
            }
        }

    }
}
