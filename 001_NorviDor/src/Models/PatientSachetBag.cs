using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NorviDor.Models
{
    /// <summary>
    /// Splits one patient's sachet doses into bags. Each bag holds at most maxItemPerBag drugs, all
    /// for one admin date and time.
    /// </summary>
    public class PatientSachetBag
    {
        private int maxItemPerBag;

        Facility facility { get; set; }
        Patient patient { get; set; }
        string pharmacyName {get;set;}
        /// <summary>
        /// Each Patient Sachet can have a list of bags
        /// </summary>
        public List<SachetBag> bags { get; set; }

        public PatientSachetBag(Facility _facility, Patient _patient, string _pharmacyName, int _maxItemPerBag)
        {
            facility = _facility;
            patient = _patient;
            pharmacyName = _pharmacyName;
            maxItemPerBag = _maxItemPerBag;
            bags = new List<SachetBag>();
        }


        /// <summary>
        /// This is extremely important function for sachet!!
        /// this function add a smartmed drug to the patient bags. There is an
        /// automatic detection of bag break. This is done here
        /// </summary>
        /// <param name="p"></param>
        public void AddDrug(SmartmedDATLine p)
        {
            // Bags are compared using this formatted date string. Changing the format changes how
            // bags are grouped only if it drops the day or month.
            string dDateFormat = "ddd dd/MM/yyyy";
            SachetBag currBag = null;

            if (bags.Count == 0) // bag is empty, added a bag first
            {
                currBag = AddBag(p.adminDate.ToString(dDateFormat), p.adminTime);
            }
            else // One bag at least exists. so check whether it has reached maxitem bag
            {
                currBag = bags[bags.Count - 1];
            }

            // if current bag reached its maximum drug perbag, or a drug have a different date
            // then create a new bag to contains it.
            if (currBag.DrugCount >= maxItemPerBag ||
                (currBag.DrugCount > 0 && (currBag.AdminDate != p.adminDate.ToString(dDateFormat) || currBag.AdminTime != p.adminTime)))
            {
                currBag = AddBag(p.adminDate.ToString(dDateFormat), p.adminTime);
            }


            // Now add drug one by one


            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(p.prescription.Colour))
                sb.Append(string.Format("{0}, ", p.prescription.Colour));
            if (!string.IsNullOrEmpty(p.prescription.Shape))
                sb.Append(string.Format("{0}, ", p.prescription.Shape));
            if (!string.IsNullOrEmpty(p.prescription.Marking))
                sb.Append(string.Format("{0}, ", p.prescription.Marking));
            if (p.prescription.doNotCrush)
                sb.Append("Do not Crush");
            else
                sb.Append("");

            // remove last ,
            string appearance = sb.ToString().Trim();
            if(appearance.EndsWith(","))
                appearance = appearance.Substring(0, appearance.Length - 1);

            

            // Leaves out the appearance field when empty, so the line does not end in a stray ",
            // ".
            if (appearance.Length > 0)
            {
                currBag.AddDrug(string.Format("{0}, {1}, {2}, {3}", p.prescription.DrugName, p.prescription.AltName, p.dose, appearance));
            }
            else
            {
                currBag.AddDrug(string.Format("{0}, {1}, {2}", p.prescription.DrugName, p.prescription.AltName, p.dose));
            }
        }

        private SachetBag AddBag(string _adminDate, string _adminTime)
        {
            SachetBag newBag = new SachetBag();
            newBag.PharmacyName = pharmacyName;
            newBag.FacilityName = facility.Name;
            newBag.FirstName = patient.Firstname;
            newBag.LastName = patient.Lastname;

            newBag.AdminDate = _adminDate;
            newBag.AdminTime = _adminTime;

            this.bags.Add(newBag);

            return this.bags[this.bags.Count - 1];
        }


        //When all drugs are added, the start and end patient roll bags are mannaully created in here
        public void AddStartAndEndBag()
        {
            // inseart real bag number and total
            int num = 1;
            int bagTotal = this.bags.Count;
            foreach (SachetBag bag in bags)
            {
                bag.BagNum = num++;
                bag.BagTotal = bagTotal;
            }

            // add the startRoll bag
            SachetBag startRoll = new SachetBag();
            startRoll.IsStartPatientRoll = true;
            startRoll.PharmacyName = this.pharmacyName;
            startRoll.FacilityName = this.facility.Name;
            startRoll.FirstName = this.patient.Firstname;
            startRoll.LastName = this.patient.Lastname;
            startRoll.BagTotal = bagTotal;
            this.bags.Insert(0, startRoll);


            SachetBag endRoll = new SachetBag();
            endRoll.IsEndPatientRoll = true;
            endRoll.PharmacyName = this.pharmacyName;
            endRoll.FacilityName = this.facility.Name;
            endRoll.FirstName = this.patient.Firstname;
            endRoll.LastName = this.patient.Lastname;
            endRoll.BagTotal = bagTotal;
            this.bags.Add(endRoll);
        }
    }
}
