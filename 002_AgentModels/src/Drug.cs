/*
 * Plain data record for a drug, marked with IObject, with its codes, names, form, strength and
 * pack size.
 */
using System;

namespace Agent.Models
{
    public class Drug : IObject
    {
        public String Code { get; set; }
        public String DrugName { get; set; }
        public String AUSTR { get; set; }
        public String Schedule { get; set; }
        public String Barcode { get; set; }
        public String GenericCode { get; set; }
        public String AltName { get; set; }

        public String Form { get; set; }

        public String FredDrugCode { get; set; }

        /// <summary>
        /// This is 0 when nothing sets it.
        /// </summary>
        public int PackSize { get; set; }

        public String Strength { get; set; }
    }
}
