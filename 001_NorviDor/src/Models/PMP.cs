using System;

namespace NorviDor.Models
{
    /// <summary>
    /// An in-memory packing profile: the XML state for one patient under one profile id, plus the
    /// finalisation details.
    /// </summary>
    public class PMP
    {
        Patient pat;
        /// <summary>
        /// Profile Id is the main primary key that is used to seprate packings
        /// For example, Currently We have patient profile with Id, #100, created two time
        /// These two time should be given two different profile Id, so when user load the profile
        /// under the Profile Save/Load system, they are different profiles
        /// Profile Id needs to be inseart/Update into Inpak_XmlState asociate it with #100 patient
        /// 
        /// Therefore all profiles should eb able to be loaded by patiend Id 
        /// </summary>
        Guid profileId;

        DateTime dateCreated; // when the very first time a pmp created.( this really is not used much

        /// <summary>
        /// Only printed xml should be set as finalized
        /// </summary>
        DateTime datefinalised;

        string xml;

        string additionalNote; // some user prefer keep additional notes
        public int PmpNum
        {
            get { return pmpNum; }
            set { pmpNum = value; }
        }
        int pmpNum; // this will be made after printing the pmp (finalizing the pmp - checking datefinalized

        public DateTime Datefinalised
        {
            get { return datefinalised; }
            set { datefinalised = value; }
        }

        /// <summary>
        /// will return false if the pmp is not finalised yet.
        /// </summary>
        public bool IsFinalised
        {
            // An unset DateTime is year 1 (DateTime.MinValue). Any real finalised date counts as
            // finalised, whatever the pmpNum.
            get { return datefinalised.Year != 1; }
        }

        public string Xml
        {
            get { return xml; }
            set { xml = value; }
        }

        public PMP(Patient p, Guid pid)
        {
            this.pat = p;
            this.profileId = pid;
        }

        public Patient Pat
        {
            get { return pat; }
            set { pat = value; }
        }

        public Guid ProfileId
        {
            get { return profileId; }
            set { profileId = value; }
        }

        public DateTime DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }

        public string AdditionalNote
        {
            get { return additionalNote; }
            set { additionalNote = value; }
        }

        public override string ToString()
        {
            // {0:0000000} pads pmpNum to seven digits, for example 42 becomes 0000042. The
            // unfinalised branch passes an unused blank value as {0}.
            if (IsFinalised)
                return string.Format("Created-{1}, Printed-{2}  [{0:0000000}]",
                     pmpNum,dateCreated.ToString("dd/MM/yy"),datefinalised.ToString("dd/MM/yy"));
            else
                return string.Format("Created-{1}", "",dateCreated.ToString("dd/MM/yy"));
        }
    }
}
