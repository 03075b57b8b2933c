namespace FredServices.Models
{
    using System;

    /// <summary>
    /// A patient's script of the dispensing database (table script) as read by
    /// ScriptManager.FindScriptsWithGenericCode. Strings are empty, not null.
    /// </summary>
    public class Script
    {
        public int PatientId { get; set; }
        public int FredPatientId { get; set; }
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public int ScriptNumber { get; set; }
        public DateTime DateDispensed { get; set; }
        public string DrugCode { get; set; } = "";
        public string DrugName { get; set; } = "";
        public string AltName { get; set; } = "";
        public double Qty { get; set; }
        /// <summary>SRPTRXNO: the script this one links on to, 0 for none.</summary>
        public int RepeatScriptNumber { get; set; }
        /// <summary>SMAXDISP</summary>
        public int MaxDispenseAllowed { get; set; }
        /// <summary>SDISPNO: dispenses so far.</summary>
        public int RepeatNumber { get; set; }
        public string Type { get; set; } = "";
        public string FirstScriptNumber { get; set; } = "";
        /// <summary>A active, D deferred, O owing.</summary>
        public string Status { get; set; } = "";
        public string GenericCode { get; set; } = "";

        public string FirstNameLastName
        {
            get { return string.Format("{0} {1}", FirstName, LastName); }
        }

        /// <summary>
        /// As Repeat.RepeatsLeft.
        /// </summary>
        public int RepeatsLeft
        {
            get
            {
                if (MaxDispenseAllowed <= 1)
                    return 0;
                int left = MaxDispenseAllowed - RepeatNumber - (Status == "D" ? 1 : 0);
                return left > 0 ? left : 0;
            }
        }
    }
}
