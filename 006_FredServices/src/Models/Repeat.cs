namespace FredServices.Models
{
    using System;

    /// <summary>
    /// One script of the dispensing database (table script) as read by RepeatManager.PopRepeat.
    /// A blank Repeat (ScriptNumber 0) stands for "no script"; its strings are empty, not null.
    /// </summary>
    public class Repeat
    {
        public int ScriptNumber { get; set; }
        public DateTime DateDispensed { get; set; }
        public string DrugCode { get; set; } = "";
        public string DrugName { get; set; } = "";
        public string AltName { get; set; } = "";
        public double Qty { get; set; }
        /// <summary>SRPTRXNO: the script this one links on to, 0 for none.</summary>
        public int RepeatScriptNumber { get; set; }
        /// <summary>SMAXDISP</summary>
        public int MaxDispense { get; set; }
        /// <summary>SDISPNO: dispenses so far.</summary>
        public int RepeatCounter { get; set; }
        public string ScriptType { get; set; } = "";
        public string OriginalScriptNumber { get; set; } = "";
        /// <summary>A active, D deferred, O owing.</summary>
        public string ScriptStatus { get; set; } = "";
        /// <summary>SRPTNO, written to DORPTS.DRPTNO.</summary>
        public string RepeatCode { get; set; } = "";
        public DateTime DateScripted { get; set; }

        /// <summary>
        /// MaxDispense less RepeatCounter, one less for a deferred script; 0 for a script without
        /// repeats (MaxDispense 1 or less), as uImportScript shows them.
        /// </summary>
        public int RepeatsLeft
        {
            get
            {
                if (MaxDispense <= 1)
                    return 0;
                int left = MaxDispense - RepeatCounter - (ScriptStatus == "D" ? 1 : 0);
                return left > 0 ? left : 0;
            }
        }

        public bool IsValid
        {
            get { return ScriptNumber > 0; }
        }

        public bool IsOwing
        {
            get { return ScriptStatus == "O"; }
        }

        /// <summary>
        /// True when scripted more than the given number of months ago, as RepeatManager.HasExpired.
        /// </summary>
        public bool HasExpired(int months)
        {
            return DateScripted < DateTime.Now.Date.AddMonths(months * -1);
        }
    }
}
