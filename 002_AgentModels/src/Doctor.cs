namespace Agent.Models
{
    /// <summary>
    /// A prescriber as the agent writes it to the DOCTOR table.
    /// </summary>
    public class Doctor
    {
        public string Code { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string RegistrationNumber { get; set; }
    }
}
