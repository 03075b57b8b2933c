namespace HealthDataModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A resident (table patient). Facility is created with the header, because callers set and
    /// read its fields straight after construction.
    /// </summary>
    public class hdPatientHeader
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string Status { get; set; }
        public string Room { get; set; }
        public string PhotoFileName { get; set; }
        public string FacilityCode { get; set; }
        public DateTime Dob { get; set; }
        public hdFacility Facility { get; set; } = new hdFacility();
        public List<hdPatientProfile> PatientProfiles { get; set; } = new List<hdPatientProfile>();

        public string Fullname
        {
            get { return string.Format("{0} {1}", FirstName, LastName); }
        }
    }
}
