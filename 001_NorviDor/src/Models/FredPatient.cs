/*
 * Plain data holder for a patient's concession, SafeNet, ward and repeat fields, with no behaviour
 * or persistence attributes.
 */
using System;
using Castle.ActiveRecord;

namespace NorviDor.Models
{
    public class FredPatient
    {
        public String ConcessionType { get; set; }
        public String ConcessionNumber { get; set; }
        public String SafeNetNumber { get; set; }
        public String WardNumber { get; set; }
        public String RepeatType { get; set; }
        public String RepeatNumber { get; set; }
    }
}
