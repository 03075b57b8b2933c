/*
 * Holds a patient's name, facility, room, phone, status and flags together with an action and
 * event date, and sorts patients by room number through IComparable.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using NLog;

namespace NorviDor
{
    public class PatientData : IComparable
	{
        private int _id = 0;
		private string _title;
		private string _firstName;
		private string _lastName;
		private string _facilityName;
        private string _room;
		private string _telephone;
		private string _status;

		public bool InHospital { get; set; }

		public bool Deceased { get; set; }
		
		public DateTime LastMedChange { get; set; }

		public DateTime LastChecked { get; set; }

		public string Notes { get; set; }

        /// <summary>
        /// The event, last-change and last-checked dates start at Consts.EmptyDate instead of the
        /// DateTime default.
        /// </summary>
        public PatientData()
        {
            eventDate = Consts.EmptyDate;
            this.LastMedChange = Consts.EmptyDate;
            this.LastChecked = Consts.EmptyDate;
        }

		private string action;
		public string Action
		{
			get{ return action ;}
			set{ action = value; }
		}

        private DateTime eventDate;
		public DateTime EventDate
		{
			get{ return eventDate ;}
			set{ eventDate = value; }
		}

		public string Status
		{
			get{ return _status;}
			set{ _status = value;}
		}

		public string Telephone
		{
			get{ return _telephone;}
			set{ _telephone = value;}
		}

        public string Room
        {
            get { return _room; }
            set { _room = value; }
        }

		public string FacilityName
		{
			get{ return _facilityName;}
			set{ _facilityName = value;}
		}

		public string LastName
		{
			get{ return _lastName;}
			set{ _lastName = value;}
		}

		public string FirstName
		{
			get{ return _firstName;}
			set{ _firstName = value;}
		}

		public string Title
		{
			get{ return _title;}
			set{ _title = value;}
		}

		public int Id
		{
			get{ return _id;}
			set{ _id = value;}
		}

		/// <summary>
		/// Joins the id and the action, so id 42 with action "Admit" gives "42_Admit" and a null
		/// action gives "42_".
		/// </summary>
		public string CompareKey
		{
			get{ return string.Format("{0}_{1}", _id, action) ;}
		}

        /// <summary>
        /// Gives "Last, First" with both names trimmed; both names must be non-null.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, {1}", this.LastName.Trim(), this.FirstName.Trim());
        }

        /// <summary>
        /// Sorts by room number ascending, and obj must be a PatientData. thisNo holds the other
        /// object's number and destNo holds this one's. With this room 3 and the other 10, thisNo
        /// 10 &gt; destNo 3 returns -1, so this sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            var a = (PatientData)obj;
            int thisNo = Utils.ToN(a.Room);
            int destNo = Utils.ToN(this.Room);

            if (thisNo > destNo)
            {
                return -1;
            }
            else if (thisNo == destNo)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
	}
}
