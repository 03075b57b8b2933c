/*
 * Stores one audit row per prescription change. Each row holds the patient, foil label, drug code
 * and names, a change code, the time, the user, a comment, and JSON snapshots of the prescription
 * before and after. Save builds and inserts such a row and then records an event through
 * EventUtils. Changes lists a patient's rows newest first, DeletePatientChanges removes them with
 * raw SQL, and IsExistingID tests whether a key is present.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using NLog;
using NHibernate;
using Newtonsoft.Json;
using NorviDor.Models;

namespace NorviDor
{
    [ActiveRecord]
    class MedChangeHistory : ActiveRecordBase
    {
        /// <summary>
        /// These single-letter codes are what State holds; zState turns them into display words.
        /// </summary>
        public const string NEW = "N";
        public const string UPDATE = "U";
        public const string CEASE = "Z";
        public const string DELETE = "D";
        private int id;
        private String dcode;
        private string dname;
        private string altname;
        private string state;
        private string foilName;
        private DateTime modDate;
        private Patient patient;
        

		[PrimaryKey(PrimaryKeyType.Identity, "histId")]
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		[BelongsTo("hist_patId")]
		public Patient Patient
		{
			get { return patient; }
			set { patient = value; }
		}

		[Property]
		public String Dcode
		{
			get { return dcode; }
			set { dcode = value; }
		}

		[Property]
		public String Dname
		{
			get { return dname; }
			set { dname = value; }
		}

		[Property]
		public String Altname
		{
			get { return altname; }
			set { altname = value; }
		}

		[Property]
		public DateTime ModDate
		{
			get { return modDate; }
			set { modDate = value; }
        }

		[Property]
		public string State
		{
			get { return state; }
			set { state = value; }
        }

		[Property]
        public string FoilLabel
		{
			get { return foilName; }
			set { foilName = value; }
		}

		/// <summary>
		/// The patient and label are read from ps.Foil, so ps and its Foil must be non-null. The
		/// row key comes from Utils.GetNextID, not from the identity column, and is set before the
		/// insert.
		/// </summary>
		internal static void Save(Prescription old_ps, Prescription ps, string change, string comment, User user)
		{
			MedChangeHistory h = new MedChangeHistory();
			h.patient = ps.Foil.Patient;
			h.foilName = ps.Foil.Label;
			h.dcode = ps.DrugCode;
			h.dname = ps.DrugName;
			h.altname = ps.AltName;
			h.modDate = DateTime.Now;
			h.state = change;
            h.PrescriptionID = ps.Id;
            h.Comments = comment;
            h.UpdatedBy = user;
            h.Id = Utils.GetNextID(Consts.KEY_MEDCHANGE_HISTORY);

            if (old_ps == null)
            {
                // A missing earlier prescription, as when one is first created, is stored as the
                // empty JSON object {}.
                h.OldValue = "{}";
            }
            else
            {
                h.OldValue = JsonConvert.SerializeObject(old_ps, Formatting.Indented);
            }

            // This step changes the caller's prescription before it is serialised. When a
            // prescription is neither Shortcourse nor Sinemet and its foil is not a smart foil,
            // its four timeslots are overwritten with the foil's four headings. Both NewValue and
            // the caller's object then carry the headings and the IsSmartFoil flag.
            if (!(ps.Shortcourse || ps.Sinemet))
            {
                if (!ps.Foil.IsSmartFoil)
                {
                    ps.Timeslot1 = ps.Foil.Heading1;
                    ps.Timeslot2 = ps.Foil.Heading2;
                    ps.Timeslot3 = ps.Foil.Heading3;
                    ps.Timeslot4 = ps.Foil.Heading4;
                    ps.IsSmartFoil = false;
                }
                else
                    ps.IsSmartFoil = true;
            }

            h.NewValue = JsonConvert.SerializeObject(ps, Formatting.Indented);



			// The insert comes before the event call, so if CreateAndFlush throws, no event is
			// recorded.
			h.CreateAndFlush();

            EventUtils.Add(ps.Patient, ps.LogEntry, Consts.CATEGORY_PRESCRIPTION, change, ps);
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
		internal static MedChangeHistory[] Changes(Patient p)
		{
			// Filters on the Patient association and sorts by ModDate, newest first; a patient
			// with no history gives an empty array.
			return (MedChangeHistory[])MedChangeHistory.FindAll(typeof(MedChangeHistory), new Order[] { Order.Desc("ModDate") }, new ICriterion[] { Restrictions.Eq("Patient", p) });
		}

        public static void DeletePatientChanges(Patient p)
        {
            // Runs straight on the database with p.Id written into the statement text. It bypasses
            // NHibernate, so history objects already loaded elsewhere are not touched, and p must
            // be non-null.
            string sql = "delete from MedChangeHistory p where p.HIST_PATID =  " + p.Id;
            ISession ss = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase));
            try
            {
                System.Data.IDbConnection conn = ss.Connection;
                using (System.Data.IDbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = sql;
                    comm.ExecuteNonQuery();
                }
            }
            finally
            {
                ActiveRecordMediator.GetSessionFactoryHolder().ReleaseSession(ss);
            }
        }

        [Property("OLD_VALUE")]
        public string OldValue { get; set; }
        [Property("NEW_VALUE")]
        public string NewValue { get; set; }

        [Property("PRESCRIPTION_ID")]
        public int PrescriptionID { get; set; }

        [Property("USER_COMMENT")]
        public string Comments { get; set; }

        [BelongsTo("USER_ID")]
        public User UpdatedBy { get; set; }

        public string zState
        {
            get
            {
                if (state == DELETE) return "Delete";
                if (state == UPDATE) return "Changed";
                if (state == NEW) return "New";
                if (state == CEASE) return "Ceased";
                // A null or unrecognised code shows as an empty string.
                return "";
            }
        }

        internal static bool IsExistingID(int id)
        {
            bool result = false;
            string sql = string.Format("select p.Id from MedChangeHistory p where p.Id = {0}", id);
            Castle.ActiveRecord.Queries.SimpleQuery<object[]> query = new Castle.ActiveRecord.Queries.SimpleQuery<object[]>(typeof(MedChangeHistory), sql);

            // The id counts as existing only when the query returns at least one row and that
            // first row is non-empty.
            object[][] rows = query.Execute();
            if (rows.Length > 0)
            {
                result = rows[0].Length > 0;
            }

            return result;
        }


    }
}
