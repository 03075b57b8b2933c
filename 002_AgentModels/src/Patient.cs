/*
 * Plain patient record holding contact details, date of birth, facility, ward, card numbers, a
 * doctor code and a status. Note is the only computed member.
 */
using System;

namespace Agent.Models
{
    public class Patient
    {
        public int PatientId { get; set; }
        public String Type { get; set; }
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String Address { get; set; }
        public String Suburb { get; set; }
        public String Postcode { get; set; }
        public String State { get; set; }
        public String PhoneNumer { get; set; }
        public String FaxNumber { get; set; }
        public String WorkNumer { get; set; }
        /// <summary>
        /// Nullable, so a patient with no known birth date holds null rather than a default date.
        /// </summary>
        public DateTime? DOB { get; set; }
        public String Gender { get; set; }
        public String FacilityCode { get; set; }
        public String Ward { get; set; }
        public String MedicareCardNo { get; set; }
        public String ConcessionNo { get; set; }
        public String SafetyNetNo { get; set; }
        public String RepatNo { get; set; }
        public String DoctorCode { get; set; }
        public String Status { get; set; }
        /// <summary>
        /// Read-only and derived from DoctorCode, for example "JOSM" gives "DR[JOSM]". A null
        /// DoctorCode is formatted as empty, giving "DR[]".
        /// </summary>
        public String Note { 
            get {
                return String.Format("DR[{0}]", this.DoctorCode);
            }
        }
    }
}
