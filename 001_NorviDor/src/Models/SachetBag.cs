/*
 * Holds the text printed on one sachet bag: patient, facility and administration details, the
 * bag's place in the patient's roll, and its drugs joined into one string.
 */
using System;

namespace NorviDor.Models
{
    public class SachetBag
    {
        public string FacilityName { get; set; }
        public string PharmacyName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Room { get; set; }
        public string AdminDate { get; set; }

        public string AdminTime { get; set; }
		public string Prescriptions { get; set; }
        public int BagNum { get; set; }
        public int BagTotal { get; set; }
        public bool IsStartPatientRoll { get; set; }
        public bool IsEndPatientRoll { get; set; }

        public int DrugCount { get; set; }

        public SachetBag()
        {
            IsStartPatientRoll = false;
            IsEndPatientRoll = false;
            BagNum = 0;
            BagTotal = 0;
            DrugCount = 0;
            Prescriptions = "";
            AdminDate = "";
            AdminTime = "";
        }

        public void AddDrug(string drug)
        {
            // Drugs are joined with CRLF, so adding "A" then "B" gives "A\r\nB" and a DrugCount of
            // 2. Prescriptions must not be null, and the constructor starts it at "".
            if (Prescriptions.Length == 0)
            {
                Prescriptions = drug;
            }
            else
            {
                Prescriptions = String.Format("{0}\r\n{1}", Prescriptions, drug);
            }

            DrugCount++;
        }
     }
}
