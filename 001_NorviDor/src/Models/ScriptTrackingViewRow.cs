/*
 * Presents one tracked script as a display row. Patient, facility and drug names are read live
 * from the Patient and Drug objects it is given, and the stored status code is turned into a
 * readable label.
 */
using System;

namespace NorviDor.Models
{
    public class ScriptTrackingViewRow
    {
        /// <summary>
        /// Set through the write-only Patient property; PatientName, FacilityName and
        /// HasActiveMedOnSameGeneric read through it, so it must be set before they are used.
        /// </summary>
        private Patient patient;
        /// <summary>
        /// Set through the write-only Drug property and read by DrugName and
        /// HasActiveMedOnSameGeneric, so it must be set first.
        /// </summary>
        private Drug drug;
        /// <summary>
        /// Holds the raw ScriptTrackingStatus code; the Status getter turns it into a label, while
        /// the Is methods compare the raw code.
        /// </summary>
        private string status;

        public string PatientName { get { return patient.FirstNameLastNameCap; } }
        public string FacilityName { get { return patient.Facility.Name; } }
        public int TrackingID { get; set; }
        public int ScriptNumber { get; set; }

        public string Status
        {
            get 
            {
                if (status == ScriptTrackingStatus.Active)
                {
                    return("Active");
                }
                else if (status == ScriptTrackingStatus.Cancelled)
                {
                    return("Cancelled");
                }
                else if (status == ScriptTrackingStatus.QuantityChanged)
                {
                    return("Quantity Changed");
                }
                else if (status == ScriptTrackingStatus.Ceased)
                {
                    return("Ceased");
                }
                else if (status == ScriptTrackingStatus.New)
                {
                    return("New");
                }
                else if (status == ScriptTrackingStatus.ScriptOwing)
                {
                    return("Owing");
                }
                else if (status == ScriptTrackingStatus.ScriptDeferred)
                {
                    return ("Deferred");
                }

                // Any other code, including null, gives an empty label.
                return ("");
            }
            set { status = value; }
        }
        public string DrugName { get { return drug.TradeNameDrugCode; } }
        public double Quantity { get; set; }
        public double NewQuantity { get; set; }
        public DateTime? DateDispensed { get; set; }
        public DateTime? DateModified { get; set; }
        public bool Selected { get; set; }
        public string Direction { get; set; }

        public bool IsNew()
        {
            return (status == ScriptTrackingStatus.New);
        }

        public bool IsCancelled()
        {
            return (status == ScriptTrackingStatus.Cancelled);
        }

        public bool IsQuantityChanged()
        {
            return (status == ScriptTrackingStatus.QuantityChanged);
        }

        public bool IsNewCancelledOrChanged()
        {
            // Active, Owing, Ceased and Deferred rows give false.
            return (IsNew() || IsCancelled() || IsQuantityChanged());
        }

        /// <summary>
        /// A plain flag set by callers; HasActiveMedOnSameGeneric does not update it.
        /// </summary>
        public bool IsActiveMedOnSameGeneric { get; set; }

        public bool HasActiveMedOnSameGeneric()
        {
            // A null or blank generic code means no generic match is possible, so false is
            // returned.
            if ((drug.GenericCode == null) || (drug.GenericCode.Trim().Length == 0))
            {
                return (false);
            }

            // Asks the patient's profile for a prescription on this drug's generic; any match
            // gives true.
            Prescription p = patient.GetGenericInProfile(drug);

            return (p != null);
        }

        public Patient Patient { set { this.patient = value; } }
        public Patient GetPatient() { return (patient); }

        public Drug Drug { set { this.drug = value; } }
        public Drug GetDrug() { return (drug); }
    }
}
