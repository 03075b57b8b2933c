/*
 * Plain data holder pairing a foil id and a patient id with a first name, last name and label; it
 * has no persistence attributes and does nothing beyond get and set.
 */
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace NorviDor
{
    /// <summary>
    /// Nothing is validated, so any of the three strings stays null until it is set.
    /// </summary>
    public class FoilData
    {
        int _foilid;
        int _patId;
        string _firstname;
        string _lastname;
        string _label;

        public int PatId
        {
            get { return _patId; }
            set { _patId = value; }
        }

        public int FoilId
        {
            get { return _foilid; }
            set { _foilid = value; }
        }

        public string Firstname
        {
            get { return _firstname; }
            set { _firstname = value; }
        }
        public string Lastname
        {
            get { return _lastname; }
            set { _lastname = value; }
        }
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
    }
}
