/*
 * Persists a patient's foil (a label, a cycle code, up to eight timeslot headings and a list of
 * Prescription rows) through Castle ActiveRecord, and turns that list into FoilPack groupings for
 * printing. FoilPacksRequired and FoilTimeslotPacksRequired sort the prescriptions, then call
 * private compute helpers in a fixed order. Each helper filters the same prescriptions list by
 * expiry, special-drug flags, pack type and the dose for one timeslot, then appends its packs to a
 * shared output list, so list order follows call order. Static queries fetch light foil rows by
 * patient or facility. SmartSave assigns a key before the first insert, and SortTimeslot reorders
 * headings and moves each prescription's doses to match before saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NorviDor;
using NorviDor.Models;
using System.Windows.Forms;
using Common;
using System.Linq;
using HealthDataModel;

namespace NorviDor
{
	/// <summary>
	/// This entity represents a mapping eachof the medicine prescribed for a single patient in a pharmacy 
	/// room to a single administration time during the day, along with the amount to be taken for immediate 
	/// re-prescribing.
	/// </summary>
	/// <remarks>
	/// Each of the prescriptions for medicine is associated with one of a set of foils.
	/// This association is kept in the foil prescription table. Within the foil, the medicine is show at a
	/// particular time slot/amount combination.
	/// </remarks>
	/// <seealso cref="Patient"/>
	[ActiveRecord]
	public class Foil : ActiveRecordBase, IComparable
	{	
		#region Public Attributes
		
		/// <summary>
		/// Not mapped with a Property attribute, so it lives only in memory; CompareTo reads it to
		/// choose between room-then-name order and plain name order, and it is false on any foil
		/// built by the constructor.
		/// </summary>
		public bool SortByRoom { get; set; }
		/// <summary>
		/// Counts, for each of the eight dose columns, how many prescriptions have a positive dose
		/// there, then returns MaxValue over those eight counts. Example: three prescriptions with
		/// Dose1 &gt; 0 and one with Dose2 &gt; 0 pass the counts {3,1,0,0,0,0,0,0}. Expired,
		/// ceased and PRN prescriptions are counted like any other.
		/// </summary>
		public int MaxItemInAllTimeslot
		{
			get
			{
				int[] max = new int[8];
				foreach (Prescription p in prescriptions)
				{
					if (p.Dose1 > 0) max[0]++;
					if (p.Dose2 > 0) max[1]++;
					if (p.Dose3 > 0) max[2]++;
					if (p.Dose4 > 0) max[3]++;
					if (p.Dose5 > 0) max[4]++;
					if (p.Dose6 > 0) max[5]++;
					if (p.Dose7 > 0) max[6]++;
					if (p.Dose8 > 0) max[7]++;
				}

				return max.MaxValue();
			}
		}
		
		#endregion       
        /// <summary>
        /// Gives every string column a non-null default except FoilType and PackType, which stay
        /// null until set; Cycle starts at "A" and Status at true, the values PatientFoils and
        /// FindMatchedFoils select on.
        /// </summary>
        public Foil()
		{
			this.label = "";
			this.status = true;
			this.SortByRoom = false;
			this.cycle = "A";
			this.comment = "";
            this.alert =  "";
            this.heading1 = "";
            this.heading2 = "";
            this.heading3 = "";
            this.heading4 = "";
            this.heading5 = "";
            this.heading6 = "";
            this.heading7 = "";
            this.heading8 = "";
        }
		#region Public Attributes
		
		///<summary>The primary key</summary>
		[PrimaryKey(PrimaryKeyType.Assigned,"foilId")]
		public int Id { get {return id;} set {id = value;} }

		/// <summary>Some sort of comment on this foil type and its meaning</summary>
		[Property] public string Comment{get {return comment;}set {comment = value;}}
		
		/// <summary>The cycle period of this foil administration, commonly weekly or 4-weekly, 
		/// but can be anything</summary>
		[Property] public string Cycle{get { if (cycle == null || cycle =="") return "A"; else return cycle;}set {cycle = value;}}
		
		/// <summary>Indicates if this foil should be printed or is considered no longer relevant.</summary>
		[Property]public bool Status{get {return status;}set {status = value;}}
		
		/// <summary>The string to use as heading for the first foil column</summary>
		[Property(Length = 32)]public string Heading1{get {return heading1;}set {heading1 = value;}}
		
		/// <summary>The string to use as heading for the second foil column</summary>
		[Property(Length = 32)]public string Heading2{get {return heading2;}set {heading2 = value;}}
		
		/// <summary>The string to use as heading for the third foil column</summary>
		[Property(Length = 32)]public string Heading3{get {return heading3;}set {heading3 = value;}}
		
		/// <summary>The string to use as heading for the fourth foil column</summary>
		[Property(Length = 32)]public string Heading4{get {return heading4;}set {heading4 = value;}}
		
		/// <summary>The string to use as heading for the fifth foil column</summary>
		[Property(Length = 32)]public string Heading5{get {return heading5;}set {heading5 = value;}}
		
		/// <summary>The string to use as heading for the sixth foil column</summary>
		[Property(Length = 32)]public string Heading6{get {return heading6;}set {heading6 = value;}}
		
		/// <summary>The string to use as heading for the seventh foil column</summary>
		[Property(Length = 32)]public string Heading7{get {return heading7;}set {heading7 = value;}}
		
		/// <summary>The string to use as heading for the eight foil column</summary>
		[Property(Length = 32)]public string Heading8{get {return heading8;}set {heading8 = value;}}
		
		/// <summary>A string to display at the foillabel if it is not empty.</summary>
		[Property(Length = 250)]public string Alert{get {return alert;}set {alert = value;}}
		
		/// <summary>The label of this foil. Typically "Foil 1" or "Foil 3".</summary>
		[Property(Length = 32)]public string Label{get{return label;}set{label = value;}}
		
        /// <summary>
        /// One character: "S" marks a smart foil, while "" (from SetAsNormalFoil) or null mark a
        /// normal one; IsSmartFoil tests only for "S".
        /// </summary>
        [Property(Length = 1)]
        public string FoilType { get; set; }

        /// <summary>
        /// One-character pack mode read by IsSmartManualPack ("M") and IsSmartAutomaticPack ("A");
        /// any other value, null included, makes both false.
        /// </summary>
        [Property(Length = 1)]
        public string PackType { get; set; }

        public bool IsSmartFoil
        {
            get { return FoilType != null && FoilType == "S"; }
        }

        public bool IsSmartManualPack
        {
            get { return PackType != null && PackType == "M"; }
        }

        public bool IsSmartAutomaticPack
        {
            get { return PackType != null && PackType == "A"; }
        }

        public void SetAsSmartFoil()
        {
            FoilType = "S";
        }

        public void SetAsNormalFoil()
        {
            // Stores "" rather than null; either value makes IsSmartFoil false.
            FoilType = "";
        }

        public void SetSmartManualPack()
        {
            PackType = "M";
        }

        /// <summary>
        /// Stores "A", the value IsSmartAutomaticPack looks for, so a robotic pack reads back as
        /// automatic.
        /// </summary>
        public void SetSmartRoboticPack()
        {
            PackType = "A";
        }

		/// <summary>The patient this foil is assigned to.</summary>
		[BelongsTo("patId")] public Patient Patient { get { return patient; } set { patient = value; } }

		/// <summary>
		/// Loads the Prescription rows whose foilId matches this foil; the SaveUpdate cascade means
		/// saving or updating the foil also saves or updates the prescriptions in the list, while
		/// deleting the foil does not cascade.
		/// </summary>
		[HasMany(typeof(Prescription), Table = "Prescription", ColumnKey = "foilId", Cascade = ManyRelationCascadeEnum.SaveUpdate)]
		public IList Prescriptions 
		{
			get 
			{ 
				// Every read sorts the stored list in place through an ArrayList adapter with the
				// default comparer, so each Prescription must be comparable. The private field
				// itself is reordered, and callers iterating this property see the sorted order.
				ArrayList.Adapter(prescriptions).Sort();
				return prescriptions;
			} 
			set 
			{ 
				// Replaces the list reference without sorting; the next read of Prescriptions
				// sorts it.
				prescriptions = value; 
			} 
		}		
		#endregion
		#region Public class methods
		/// <summary>
		/// Runs an HQL projection for the patient's foils with Status = 1 and builds bare Foil
		/// objects holding only Id and label. Patient, headings and prescriptions keep constructor
		/// defaults, so these objects carry no patient and an empty prescription list.
		/// </summary>
		public static Foil[] PatientFoils(int patId)
		{
            String query = "select f.Id, f.Label from Foil f where f.Patient.Id = " + patId + " and f.Status = 1 ";
			SimpleQuery<Object[]> q = new SimpleQuery<object[]>(typeof(Foil), query);
			Object[][] rslt= q.Execute();
			List<Foil> fs = new List<Foil>();
			foreach(Object[] rl in rslt) 
			{
				Foil f = new Foil();
				// Column 0 is f.Id and column 1 is f.Label, in the order of the select clause; the
				// label goes straight into the field.
				f.Id = (int)rl[0];
				f.label = rl[1].ToString();
				fs.Add(f);
			}
			return fs.ToArray();
		}
		/// <summary>Find a single foil by ID</summary>
		/// <param name="id">The ID of the wanted foil</param>
		/// <returns>The foil, or null if not found</returns>
		public static Foil FindById(int id)
		{
			return (Foil)FindByPrimaryKey(typeof (Foil), id);
		}

        /// <summary>Delete all foil objects with the given patient ID</summary>
        /// <param name="patientID">ID of patient</param>
        public static void DeleteAllByPatientID(int patientID)
        {
            // The second argument is a where-fragment on patId, so every foil row of that patient,
            // active or not, is deleted.
            Foil.DeleteAll(typeof(Foil), string.Format(" patId = {0}", patientID));
        }

        /// <summary>
        /// Short column label for the first heading: "BREAKFAST" or "Morning" becomes "Morn", and
        /// any other value, "" included, is returned unchanged. The match is case-sensitive, so
        /// "morning" stays as it is.
        /// </summary>
        public string sHeading1
        {
            get
            {
                if (heading1 == "BREAKFAST" || heading1 =="Morning")
                    return "Morn";
                else
                    return heading1;
            }
        }

        /// <summary>
        /// Same scheme for heading2: "LUNCH" and "Noon" both give "Noon".
        /// </summary>
        public string sHeading2
        {
            get
            {
                if (heading2 == "LUNCH" || heading2 == "Noon")
                    return "Noon";
                else
                    return heading2;
            }
        }

        /// <summary>
        /// Same scheme for heading3: "DINNER" or "Evening" give "Even".
        /// </summary>
        public string sHeading3
        {
            get
            {
                if (heading3 == "DINNER" || heading3 == "Evening")
                    return "Even";
                else
                    return heading3;
            }
        }

        /// <summary>
        /// Same scheme for heading4: "BEDTIME" or "Bedtime" give "Btime"; headings 5 to 8 have no
        /// short form.
        /// </summary>
        public string sHeading4
        {
            get
            {
                if (heading4 == "BEDTIME" || heading4 == "Bedtime")
                    return "Btime";
                else
                    return heading4;
            }
        }

		/// <summary>
		/// Returns one FoilData row per foil of every active patient in the facility whose cycle
		/// fits the week. A foilWeek of 1 selects cycles 'A' and 'E'; any other value, 0 and 2
		/// included, selects 'A' and 'O'. Only the patient's Status is filtered, not the foil's.
		/// </summary>
		public static FoilData[] FindMatchedFoils(int facId, int foilWeek)
		{
			string criteria = " and f.Cycle in ('A', 'O') ";
			if (foilWeek == 1)
				criteria = " and f.Cycle in ('A', 'E') ";

			// The facility id and the cycle criteria are joined into the HQL text. The select
			// order fixes the indexes read below: 0 is the foil id, 1 and 2 are the names, 3 is
			// the label and 4 is the patient id.
			String query = "select f.Id, p.Firstname,p.Lastname, f.Label, p.Id "
				+ " from Patient p, Foil f where p.Status = 1 and p.Id = f.Patient.Id " 
				+ " and p.Facility.Id = " + facId + criteria;
			SimpleQuery<Object[]> q = new SimpleQuery<object[]>(typeof(Foil), query);
			Object[][] rslt= q.Execute();
			List<FoilData> fs = new List<FoilData>();
			foreach(Object[] rl in rslt) 
			{
				FoilData f = new FoilData();
				f.FoilId = (int)rl[0];
				f.Firstname= rl[1].ToString();
				f.Lastname = rl[2].ToString();
				f.Label  = rl[3].ToString();
				f.PatId = (int)rl[4];
				fs.Add(f);
			}
			return fs.ToArray();
		}
		#endregion
		#region Overrides of Object

		/// <summary>
		/// Returns the string label as stringified object representation.
		/// </summary>
		/// <returns></returns>
		public override string ToString() 
		{
			return label;
		}


        /// <summary>
        /// True as soon as one prescription that has not expired or ceased and is PACKED is flagged
        /// Sinemet or short-course; an empty list gives false.
        /// </summary>
        public bool hasSinemetOrShourtcourse
        {
            get {
                    bool result = false;
                    foreach (Prescription p in prescriptions)
                    {
                        if (!p.hasExpiredOrCeased && p.PackType == NorviDor.Consts.PACKED)
                        {
                            if (p.Sinemet || p.Shortcourse)
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                    return result;
                }
        }

        /// <summary>
        /// A wider test than hasSinemetOrShourtcourse: any active prescription flagged Sinemet,
        /// short-course, warfarin, S8 or cytotoxic counts, whatever its pack type.
        /// </summary>
        public bool hasSinemetOrShourtcourseOrWarfarinOrS8Cytotoxic
        {
            get
            {
                bool result = false;
                foreach (Prescription p in prescriptions)
                {
                    if (!p.hasExpiredOrCeased)
                    {
                        if (p.Sinemet || p.Shortcourse || p.Warfarin || p.IsS8Drug || p.IsCytotoxic)
                        {
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Moves every PACKED Sinemet or short-course prescription to UNPACKED in memory only;
        /// nothing is saved here, and expired or ceased prescriptions are changed as well.
        /// </summary>
        internal void SetSinemetOrShortcourseUnpacked()
        {
            foreach (Prescription p in prescriptions)
            {
                if (p.PackType == NorviDor.Consts.PACKED)
                {
                    if (p.Sinemet || p.Shortcourse)
                    {
                        p.PackType = NorviDor.Consts.UNPACKED;
                    }
                }
            }
        }

        /// <summary>
        /// Reverse step: every UNPACKED Sinemet or short-course prescription becomes PACKED. This
        /// includes any that were already UNPACKED before SetSinemetOrShortcourseUnpacked ran,
        /// since no earlier state is kept.
        /// </summary>
        internal void ResetSinemetAndShortcoursePackType()
        {
            foreach (Prescription p in prescriptions)
            {
                if (p.PackType == NorviDor.Consts.UNPACKED)
                {
                    if (p.Sinemet || p.Shortcourse)
                    {
                        p.PackType = NorviDor.Consts.PACKED;
                    }
                }
            }
        }

        /// <summary>
        /// An empty timeslot leaves heading1 untouched. Otherwise a positive dose names the column
        /// after the timeslot, and a zero or negative dose clears it. Example: (0.5, "08:00") sets
        /// "08:00", while (0, "08:00") sets "".
        /// </summary>
        internal void SetHeading1ByDose(double dose, string timeslot)
        {
            if (timeslot == "")
                return;

            if (dose > 0)
                this.heading1 = timeslot;
            else
                this.heading1 = "";
        }

        /// <summary>
        /// Same rule as SetHeading1ByDose, applied to heading2.
        /// </summary>
        internal void SetHeading2ByDose(double dose, string timeslot)
        {
            if (timeslot == "")
                return;

            if (dose > 0)
                this.heading2 = timeslot;
            else
                this.heading2 = "";
        }

        /// <summary>
        /// Same rule as SetHeading1ByDose, applied to heading3.
        /// </summary>
        internal void SetHeading3ByDose(double dose, string timeslot)
        {
            if (timeslot == "")
                return;

            if (dose > 0)
                this.heading3 = timeslot;
            else
                this.heading3 = "";
        }

        /// <summary>
        /// Same rule as SetHeading1ByDose, applied to heading4.
        /// </summary>
        internal void SetHeading4ByDose(double dose, string timeslot)
        {
            if (timeslot == "")
                return;

            if (dose > 0)
                this.heading4 = timeslot;
            else
                this.heading4 = "";
        }

        #region Logger attributes
        /// <summary>
        /// Reads patient.FirstNameLastName, so the foil must have its Patient set; foils built by
        /// PatientFoils or the bare constructor have none and throw here.
        /// </summary>
        public string LogEntry
		{
			get 
			{
				return String.Format("{0}, Foil={1}",
					this.patient.FirstNameLastName,
					this.label);
			}
		}


		#endregion

		/// <summary>
		/// Copies this foil's eight headings and its comment onto f, overwriting f's values; f's
		/// label, alert, cycle, status and prescriptions are left as they were.
		/// </summary>
		public void CloneHeadings(Foil f)
		{
			f.heading1 = this.heading1;
			f.heading2 = this.heading2;
			f.heading3 = this.heading3;
			f.heading4 = this.heading4;
			f.heading5 = this.heading5;
			f.heading6 = this.heading6;
			f.heading7 = this.heading7;
			f.heading8 = this.heading8;
			f.comment = this.comment;
		}
		#endregion
		#region Interface implementations

		#region IComparable Members

        /// <summary>
        /// Orders foils by patient. When this foil's SortByRoom is set, rooms are compared first as
        /// the values returned by Utils.ToN, and equal rooms fall back to LastNameFirstName;
        /// otherwise only LastNameFirstName is used. Only this foil's flag is consulted, not obj's.
        /// obj must be a Foil with a Patient, or the cast or the property access throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = 0;
            Foil e = (Foil)obj;

            if (SortByRoom)
            {
                //If both room number same, sort follow by last name then first name.
                if (Utils.ToN(this.patient.Room) > Utils.ToN(e.Patient.Room))
                    result = 1;
                else if (Utils.ToN(this.patient.Room) == Utils.ToN(e.Patient.Room))
                    result = 0;
                else
                    result = -1;

                if (result == 0)
                {
                    result = this.patient.LastNameFirstName.CompareTo(e.Patient.LastNameFirstName);
                }
            }
            else
            {
                result = this.patient.LastNameFirstName.CompareTo(e.Patient.LastNameFirstName);
            }

            return result;
        }

        #endregion
        #endregion
        #region Private attributes
        private int id;
        private string comment;
        private string cycle;
        private string heading1;
        private string heading2;
        private string heading3;
        private string heading4;
        private string alert;
        private string label;
        private string heading5;
        private string heading6;
        private string heading7;
        private string heading8;
        private bool status;
        private Patient patient;
        /// <summary>
        /// Starts as an empty ArrayList, so a foil made by the constructor can be iterated by every
        /// loop here before any prescriptions are assigned.
        /// </summary>
        private IList prescriptions = new ArrayList();
        #endregion

        #region Other / misc methods

        /// <summary>
        /// Returns list of packs required for checking sheets
        /// </summary>
        /// <returns></returns>
		public List<FoilPack> FoilTimeslotPacksRequired()
		{
			// Sorts the field in place first, so packs list prescriptions in the same order the
			// Prescriptions property shows them.
			ArrayList.Adapter(prescriptions).Sort();
			List<FoilPack> _packs = new List<FoilPack>();
			// Packed items come first, one pack per timeslot with no size limit, in breakfast,
			// lunch, dinner, bedtime order. The output list keeps this call order and is not
			// re-sorted by PackOrder here.
			computePacksForPatientCheckingSheet(_packs, Timeslot.BREAKFAST);
			computePacksForPatientCheckingSheet(_packs, Timeslot.LUNCH);
			computePacksForPatientCheckingSheet(_packs, Timeslot.DINNER);
			computePacksForPatientCheckingSheet(_packs, Timeslot.BEDTIME);

			// Unpacked items then get one pack per timeslot, each with PackOrder 450 and named
			// after that timeslot's heading.
			computeUnPackedOrPRNForPatientCheckingSheet(_packs, Timeslot.BREAKFAST, NorviDor.Consts.UNPACKED);
			computeUnPackedOrPRNForPatientCheckingSheet(_packs, Timeslot.LUNCH, NorviDor.Consts.UNPACKED);
			computeUnPackedOrPRNForPatientCheckingSheet(_packs, Timeslot.DINNER, NorviDor.Consts.UNPACKED);
			computeUnPackedOrPRNForPatientCheckingSheet(_packs, Timeslot.BEDTIME, NorviDor.Consts.UNPACKED);
			// PRN is gathered under the BREAKFAST timeslot only, so that helper's Dose1 filter
			// applies: a PRN prescription appears only when its Dose1 is positive, and all such
			// items share one "PRN" pack.
			computeUnPackedOrPRNForPatientCheckingSheet(_packs, Timeslot.BREAKFAST, NorviDor.Consts.PRN);

			// Sinemet, short-course, warfarin, S8 and cytotoxic items of any pack type come last,
			// one SHORTCOURSE pack per timeslot.
			computeShortcourseForPatientCheckingSheet(_packs, Timeslot.BREAKFAST);
			computeShortcourseForPatientCheckingSheet(_packs, Timeslot.LUNCH);
			computeShortcourseForPatientCheckingSheet(_packs, Timeslot.DINNER);
			computeShortcourseForPatientCheckingSheet(_packs, Timeslot.BEDTIME);

			return _packs;
		}

        /// <summary>
        /// Get Pack Timeslot information to print in the CommomCheckingSheetControl 
        /// (Patient Checking Sheet, Medication Cards, Label Reprint, Reconcile, Manual Medication IDS Report)
        /// </summary>
        /// <param name="maxItemPerBilster"></param>
        /// <param name="reportType"></param>
        /// <returns></returns>
        public List<FoilPack> FoilPacksRequired(int maxItemPerBilster, Printer.REPORT_INFO_TYPE reportType)
        {
            // Sorts in place first, so every helper below walks the prescriptions in the same
            // sorted order.
            ArrayList.Adapter(prescriptions).Sort();
            List<FoilPack> _packs = new List<FoilPack>();

            // A positive per-patient blister limit overrides the caller's value; zero or a
            // negative value keeps the argument.
            if (patient.MaxItemPerBlister > 0)
            {
                maxItemPerBilster = patient.MaxItemPerBlister;
            }

            // The facility flags are tested in this order, and the first true one wins. Weekly
            // multi-dose or Spak: one pack per special drug, then all packed drugs as one pack
            // plus unpacked packs capped at the limit (checking sheet only), then one pack per PRN
            // item. Monthly unit dose: the same special and PRN packs around packed drugs split by
            // timeslot at one item per pack. Weekly unit dose: packed drugs first, split by
            // timeslot at four per pack, then special and PRN packs. With no flag set, the list
            // stays empty.
            if (patient.Facility.IsWeeklyMultiDose || patient.Facility.IsSpak)
            {
                //one item per foil + Breaking down by indivdual timeslot
                computePacksForSinemetOrShourtcourseOrWarfarinOrS8(_packs, true, maxItemPerBilster);

                //separated by timeslot and break by maxItemPerBilster, Break down by indivdual timeslot
                computePacksForPackedDrugs(_packs, false, maxItemPerBilster, reportType);
      
                //One item per foil + break down by indivdual timeslot
                computePacksForPRN(_packs, 1);//One item per foil + Breaking down by indivdual timeslot
            }
            else if (patient.Facility.IsMonthlyUnitDose)
            {
                //one item per foil + Breaking down by indivdual timeslot
                computePacksForSinemetOrShourtcourseOrWarfarinOrS8(_packs, true, maxItemPerBilster);

                //one timeslot per foil + not breaking down by indivdual timeslot
                computePacksForPackedDrugs(_packs, true, 1, reportType);

                //One item per foil + break down by indivdual timeslot
                computePacksForPRN(_packs, 1);
            }       
            else if (patient.Facility.IsWeeklyUnitDose)
            {
                //one timeslot per foil + not breaking down by indivdual timeslot
                computePacksForPackedDrugs(_packs, true, 4, reportType);

                //one item per foil + Breaking down by indivdual timeslot
                computePacksForSinemetOrShourtcourseOrWarfarinOrS8(_packs, true, maxItemPerBilster);

                //One item per foil + break down by indivdual timeslot
                computePacksForPRN(_packs, 1);
            }

            // Packs appear in the order the helpers ran; the PackOrder values (200 special, 300
            // packed, 310 unpacked, 500 PRN) are only stamped on the packs and are not used to
            // order this list.
            return _packs;
        }
		
        /// <summary>
        /// Groups active PRN prescriptions into "PRN" packs of up to maxItemPerBilster items each.
        /// Sinemet, short-course and warfarin items are skipped, as are S8 or cytotoxic items that
        /// are packed or unpacked. Example with a limit of 2 and five PRN items: packs of 2, 2 and
        /// 1. A new pack starts only when the last one holds exactly the limit, so a limit of 0 or
        /// less puts every item in one pack. The new packs are appended to _packs and also
        /// returned.
        /// </summary>
        private List<FoilPack> computePacksForPRN(List<FoilPack> _packs, int maxItemPerBilster)
        {
			List<FoilPack> results = new List<FoilPack>();
			FoilPack p = null;
			foreach (Prescription _pres in prescriptions)
			{
				if (_pres.hasExpiredOrCeased || _pres.Sinemet || _pres.Shortcourse || _pres.Warfarin
					|| ((_pres.IsS8Drug || _pres.IsCytotoxic) && (_pres.IsPacked || _pres.IsUnpacked)) || _pres.PackType != NorviDor.Consts.PRN)
				{
					continue;
				}

				if (results.Count == 0)
				{
					p = new FoilPack();
					p.FoilLabel = this.label;
					p.PatientID = this.Patient.Id;
					p.PackType = FOILPACK_TYPE.PRN;
					p.PackOrder = 500;
					p.PackName = "PRN";
					p.Prescriptions.Add(_pres);
					results.Add(p);
				}
				else
				{
					if (results[results.Count - 1].Prescriptions.Count == maxItemPerBilster)
					{
						p = new FoilPack();
						p.FoilLabel = this.label;
						p.PatientID = this.Patient.Id;
						p.PackType = FOILPACK_TYPE.PRN;
						p.PackOrder = 500;
						p.PackName = "PRN";
						p.Prescriptions.Add(_pres);
						results.Add(p);
					}
					else
					{
						results[results.Count - 1].Prescriptions.Add(_pres);
					}
				}
			}
            
			if (results.Count > 0)
				_packs.AddRange(results);

            return results;

        }

		/// <summary>
		/// Builds PACKED packs for one timeslot, opening a new pack each time the current one
		/// reaches maxItemPerBlister counted items. Special drugs and PRN are always left out.
		/// UNPACKED items are left out too, except on the patient checking sheet, where they ride
		/// along in the packed packs without counting toward the limit.
		/// </summary>
		private void computePacksForMultidose(List<FoilPack> _packs, int maxItemPerBlister, Timeslot timeslot, Printer.REPORT_INFO_TYPE reportType)
		{
			List<FoilPack> results = new List<FoilPack>();
			FoilPack p = null;
			// Number of UNPACKED items in the open pack on the checking sheet; it is subtracted
			// from the pack size so that only packed items count against the limit.
			int unpackedItem = 0;

			foreach (Prescription _pres in prescriptions)
			{
				if (_pres.hasExpiredOrCeased)
				{
					continue;
				}

				if (reportType == Printer.REPORT_INFO_TYPE.PATIENT_CHECKING_SHEET)
				{
					if (_pres.Sinemet || _pres.Shortcourse || _pres.Warfarin || _pres.IsS8Drug || _pres.IsCytotoxic || _pres.PackType == NorviDor.Consts.PRN)
						continue;
				}
				else
				{
					if (_pres.Sinemet || _pres.Shortcourse || _pres.Warfarin || _pres.IsS8Drug || _pres.IsCytotoxic || _pres.PackType == NorviDor.Consts.UNPACKED || _pres.PackType == NorviDor.Consts.PRN)
						continue;
				}

				// Dose1 to Dose4 belong to breakfast, lunch, dinner and bedtime in that order, and
				// a zero or negative dose keeps the item out of that timeslot's packs; doses 5 to
				// 8 are not read here.
				if (timeslot == Timeslot.BREAKFAST && _pres.Dose1 <= 0) continue;
				if (timeslot == Timeslot.LUNCH && _pres.Dose2 <= 0) continue;
				if (timeslot == Timeslot.DINNER && _pres.Dose3 <= 0) continue;
				if (timeslot == Timeslot.BEDTIME && _pres.Dose4 <= 0) continue;

				// Counted before the fullness check, so an unpacked item lowers the count and
				// joins the open pack. Example with a limit of 2 and the order P1, P2, U, P3: P1
				// opens a pack and P2 joins (1 is not 2). U raises unpackedItem to 1, so 2-1 = 1
				// and U joins. P3 sees 3-1 = 2, equal to the limit, and opens a new pack.
				if (reportType == Printer.REPORT_INFO_TYPE.PATIENT_CHECKING_SHEET && _pres.PackType == NorviDor.Consts.UNPACKED)
					unpackedItem++; // These records are printed in seperate pack in case of Reprint Label Report

				if (results.Count == 0)
				{
					p = new FoilPack();
					p.FoilLabel = this.label;
					p.PatientID = this.Patient.Id;
					p.PackType = FOILPACK_TYPE.PACKED;
					p.PackOrder = 300;
					// The pack takes the foil's heading for its timeslot as its name, for example
					// heading1 for BREAKFAST.
					if (timeslot == Timeslot.BREAKFAST)
						p.PackName = this.heading1;
					else if (timeslot == Timeslot.LUNCH)
						p.PackName = this.heading2;
					else if (timeslot == Timeslot.DINNER)
						p.PackName = this.heading3;
					else if (timeslot == Timeslot.BEDTIME)
						p.PackName = this.heading4;
					p.Prescriptions.Add(_pres);
					p.Timeslot = timeslot;
					results.Add(p);
				}
				else
				{
					if (results[results.Count - 1].Prescriptions.Count - unpackedItem == maxItemPerBlister)
					{
						p = new FoilPack();
						p.FoilLabel = this.label;
						p.PatientID = this.Patient.Id;
						p.PackType = FOILPACK_TYPE.PACKED;
						p.PackOrder = 300;
						if (timeslot == Timeslot.BREAKFAST)
							p.PackName = this.heading1;
						else if (timeslot == Timeslot.LUNCH)
							p.PackName = this.heading2;
						else if (timeslot == Timeslot.DINNER)
							p.PackName = this.heading3;
						else if (timeslot == Timeslot.BEDTIME)
							p.PackName = this.heading4;
						p.Prescriptions.Add(_pres);
						p.Timeslot = timeslot;
						results.Add(p);

						// The new pack restarts the unpacked count, counting the current item if
						// it is UNPACKED.
						if (reportType == Printer.REPORT_INFO_TYPE.PATIENT_CHECKING_SHEET)
						{
							unpackedItem = 0;
							if (_pres.PackType == NorviDor.Consts.UNPACKED)
								unpackedItem++; // These records are printed in seperate pack in case of Reprint Label Report
						}
					}
					else
					{
						results[results.Count - 1].Prescriptions.Add(_pres);
					}
				}
			}

			if (results.Count > 0)
				_packs.AddRange(results);

		}
        /// <summary>
        /// Collects every active PACKED prescription that is not a special drug and has a positive
        /// dose in the given timeslot into a single pack named after that timeslot's heading. There
        /// is no size limit, and a timeslot with no such items adds nothing.
        /// </summary>
        private void computePacksForPatientCheckingSheet(List<FoilPack> _packs, Timeslot timeslot)
        {
            List<FoilPack> results = new List<FoilPack>();
            FoilPack p = null;

            foreach (Prescription _pres in prescriptions)
            {
                if (_pres.hasExpiredOrCeased || _pres.Sinemet || _pres.Shortcourse || _pres.Warfarin || _pres.IsS8Drug || _pres.IsCytotoxic || !_pres.IsPacked)
                {
                    continue;
                }

                if (timeslot == Timeslot.BREAKFAST && _pres.Dose1 <= 0) continue;
                if (timeslot == Timeslot.LUNCH && _pres.Dose2 <= 0) continue;
                if (timeslot == Timeslot.DINNER && _pres.Dose3 <= 0) continue;
                if (timeslot == Timeslot.BEDTIME && _pres.Dose4 <= 0) continue;

                if (results.Count == 0)
                {
                    p = new FoilPack();
                    p.FoilLabel = this.label;
					p.PatientID = this.Patient.Id;
                    p.PackType = FOILPACK_TYPE.PACKED;
                    p.PackOrder = 300;
                    if (timeslot == Timeslot.BREAKFAST)
                        p.PackName = this.heading1;
                    else if (timeslot == Timeslot.LUNCH)
                        p.PackName = this.heading2;
                    else if (timeslot == Timeslot.DINNER)
                        p.PackName = this.heading3;
                    else if (timeslot == Timeslot.BEDTIME)
                        p.PackName = this.heading4;
                    p.Prescriptions.Add(_pres);
                    p.Timeslot = timeslot;
                    results.Add(p);
                }
                else
                {
					results[results.Count - 1].Prescriptions.Add(_pres);
                }
            }

            if (results.Count > 0)
                _packs.AddRange(results);
        }


        /// <summary>
        /// Same single-pack grouping as computePacksForPatientCheckingSheet, but for prescriptions
        /// whose PackType equals packType (UNPACKED or PRN). PRN packs are named "PRN" with
        /// PackOrder 400; unpacked packs take the timeslot heading and PackOrder 450. S8 and
        /// cytotoxic items are dropped only when IsPacked or IsUnpacked is true.
        /// </summary>
        private void computeUnPackedOrPRNForPatientCheckingSheet(List<FoilPack> _packs, Timeslot timeslot, string packType)
        {
            List<FoilPack> results = new List<FoilPack>();
            FoilPack p = null;

            foreach (Prescription _pres in prescriptions)
            {
                if (_pres.hasExpiredOrCeased || _pres.Sinemet || _pres.Shortcourse || _pres.Warfarin
                    || ((_pres.IsS8Drug || _pres.IsCytotoxic) && (_pres.IsPacked || _pres.IsUnpacked))
                    || _pres.PackType != packType)
                {
                    //Skip the current prescription, if the prescription expired or sinemet or shortcourse or warfarin or S8 or Cytotoxic
                    //Skip the current prescription, if s8 or cytotoxic is packed or unpacked
                    //Skip the current prescription, if the prescription pack type is not matched (Unpacked or PRN)
                    continue;
                }

                if (timeslot == Timeslot.BREAKFAST && _pres.Dose1 <= 0) continue;
                if (timeslot == Timeslot.LUNCH && _pres.Dose2 <= 0) continue;
                if (timeslot == Timeslot.DINNER && _pres.Dose3 <= 0) continue;
                if (timeslot == Timeslot.BEDTIME && _pres.Dose4 <= 0) continue;

                if (results.Count == 0)
                {
                    p = new FoilPack();
                    p.FoilLabel = this.label;
					p.PatientID = this.Patient.Id;
                    if (packType == NorviDor.Consts.PRN)
                    {
                        p.PackType = FOILPACK_TYPE.PRN;
                        p.PackOrder = 400;
                        p.PackName = "PRN";
                    }
                    else
                    {
                        p.PackType = FOILPACK_TYPE.UNPACKED;
                        p.PackOrder = 450;
                        if (timeslot == Timeslot.BREAKFAST)
                            p.PackName = this.heading1;
                        else if (timeslot == Timeslot.LUNCH)
                            p.PackName = this.heading2;
                        else if (timeslot == Timeslot.DINNER)
                            p.PackName = this.heading3;
                        else if (timeslot == Timeslot.BEDTIME)
                            p.PackName = this.heading4;
                    }
                    p.Prescriptions.Add(_pres);
                    p.Timeslot = timeslot;
                    results.Add(p);
                }
                else
                {
					results[results.Count - 1].Prescriptions.Add(_pres);
                }
            }

            if (results.Count > 0)
                _packs.AddRange(results);
        }

        /// <summary>
        /// Gathers active Sinemet, short-course, warfarin, S8 and cytotoxic prescriptions with a
        /// positive dose in the timeslot into one SHORTCOURSE pack with PackOrder 500, whatever
        /// their PackType. A special item dosed at both breakfast and bedtime therefore appears in
        /// two packs.
        /// </summary>
        private void computeShortcourseForPatientCheckingSheet(List<FoilPack> _packs, Timeslot timeslot)
        {
            List<FoilPack> results = new List<FoilPack>();
            FoilPack p = null;

            foreach (Prescription _pres in prescriptions)
            {
                if (_pres.hasExpiredOrCeased || (!_pres.Sinemet && !_pres.Shortcourse && !_pres.Warfarin && !_pres.IsS8Drug && !_pres.IsCytotoxic))
                {
                    continue;
                }

                if (timeslot == Timeslot.BREAKFAST && _pres.Dose1 <= 0) continue;
                if (timeslot == Timeslot.LUNCH && _pres.Dose2 <= 0) continue;
                if (timeslot == Timeslot.DINNER && _pres.Dose3 <= 0) continue;
                if (timeslot == Timeslot.BEDTIME && _pres.Dose4 <= 0) continue;

                if (results.Count == 0)
                {
                    p = new FoilPack();
                    p.FoilLabel = this.label;
                    p.PatientID = this.Patient.Id;
                    p.PackType = FOILPACK_TYPE.SHORTCOURSE;
                    p.PackOrder = 500;
                    if (timeslot == Timeslot.BREAKFAST)
                        p.PackName = this.heading1;
                    else if (timeslot == Timeslot.LUNCH)
                        p.PackName = this.heading2;
                    else if (timeslot == Timeslot.DINNER)
                        p.PackName = this.heading3;
                    else if (timeslot == Timeslot.BEDTIME)
                        p.PackName = this.heading4;
                    p.Prescriptions.Add(_pres);
                    p.Timeslot = timeslot;
                    results.Add(p);
                }
                else
                {
                    results[results.Count - 1].Prescriptions.Add(_pres);
                }
            }

            if (results.Count > 0)
                _packs.AddRange(results);
        }

		/// <summary>
		/// With oneTimeSlotPerPack, delegates to computePacksForMultidose for each of the four
		/// timeslots, so packs follow breakfast-to-bedtime order and the limit applies per
		/// timeslot. Without it, all active non-special PACKED items go into one pack with no
		/// timeslot or name set. On the checking sheet, UNPACKED items also go into packs of at
		/// most maxItemPerBilster. Everything is appended to _packs, and the same packs are
		/// returned.
		/// </summary>
		private List<FoilPack> computePacksForPackedDrugs(List<FoilPack> _packs, bool oneTimeSlotPerPack, int maxItemPerBilster, Printer.REPORT_INFO_TYPE reportType)
		{
			List<FoilPack> results = new List<FoilPack>();
			if (oneTimeSlotPerPack)
			{
				// computePacksForMultidose appends into results here, and results is added to
				// _packs once at the end.
				computePacksForMultidose( results, maxItemPerBilster, Timeslot.BREAKFAST, reportType);
				computePacksForMultidose(results, maxItemPerBilster, Timeslot.LUNCH, reportType);
				computePacksForMultidose(results, maxItemPerBilster, Timeslot.DINNER, reportType);
				computePacksForMultidose(results, maxItemPerBilster, Timeslot.BEDTIME, reportType);
			}
			else
			{
				//Foil logic again.. for Unpacked item, we only get unpacked drugs..
				FoilPack packedPack = new FoilPack();
				packedPack.FoilLabel = this.label;
				packedPack.PatientID = this.Patient.Id;
				packedPack.PackType = FOILPACK_TYPE.PACKED;
				packedPack.PackOrder = 300;

				FoilPack unpackedPack = new FoilPack();
				unpackedPack.FoilLabel = this.label;
				unpackedPack.PatientID = this.Patient.Id;
				unpackedPack.PackType = FOILPACK_TYPE.UNPACKED;
				unpackedPack.PackOrder = 310;

				foreach (Prescription p in prescriptions)
				{
					if (p.Sinemet || p.Shortcourse || p.Warfarin || p.IsS8Drug || p.IsCytotoxic || p.hasExpiredOrCeased)
						continue;

					if (reportType == Printer.REPORT_INFO_TYPE.PATIENT_CHECKING_SHEET)
					{
						if (p.PackType == NorviDor.Consts.PACKED)
						{
							packedPack.Prescriptions.Add(p);
						}
						else if (p.PackType == NorviDor.Consts.UNPACKED)
						{
							// A full unpacked pack is emitted before the current item is added.
							// With a limit of 3 and seven unpacked items, packs of 3 and 3 enter
							// results during the loop, and the last pack of 1 is added after the
							// packed pack. The results order is therefore 3, 3, packed, 1.
							if (unpackedPack.Prescriptions.Count >= maxItemPerBilster)
							{
								results.Add(unpackedPack);
								unpackedPack = new FoilPack();
								unpackedPack.FoilLabel = this.label;
								unpackedPack.PatientID = this.Patient.Id;
								unpackedPack.PackType = FOILPACK_TYPE.UNPACKED;
								unpackedPack.PackOrder = 310;
							}
							unpackedPack.Prescriptions.Add(p);
						}
					}
					else
					{
						// Other reports take PACKED items only; UNPACKED ones are dropped rather
						// than grouped.
						if (p.PackType == NorviDor.Consts.PACKED)
						{
							packedPack.Prescriptions.Add(p);
						}
					}
				}

				if (packedPack.Prescriptions.Count > 0)
					results.Add(packedPack);
				if (unpackedPack.Prescriptions.Count > 0)
					results.Add(unpackedPack);
			}
			if (results.Count > 0)
				_packs.AddRange(results);

			return results;
		}

		/// <summary>
		/// Puts Sinemet, short-course and warfarin prescriptions of any pack type, plus S8 or
		/// cytotoxic ones that are packed or unpacked, into SHORTCOURSE packs with PackOrder 200.
		/// Packs are named by the prescription's LabelForSinemetShortCourseWarfarinS8Cytotoxic.
		/// With oneDrugPerPack each item gets its own pack; otherwise all go into one pack named
		/// after the first.
		/// </summary>
		private List<FoilPack> computePacksForSinemetOrShourtcourseOrWarfarinOrS8(List<FoilPack> _packs, bool oneDrugPerPack, int maxItemPerBilster)
		{
			List<FoilPack> results = new List<FoilPack>();
			FoilPack pack = null;

			foreach (Prescription p in prescriptions)
			{
				if (p.Sinemet || p.Shortcourse || p.Warfarin || ((p.IsS8Drug || p.IsCytotoxic) && (p.IsPacked || p.IsUnpacked)))
				{
					if (oneDrugPerPack)
					{
						pack = new FoilPack();
						pack.FoilLabel = this.label;
						pack.PatientID = this.Patient.Id;
						pack.PackType = FOILPACK_TYPE.SHORTCOURSE;
						pack.PackOrder = 200;
						pack.PackName = p.LabelForSinemetShortCourseWarfarinS8Cytotoxic;
						pack.Prescriptions.Add(p);
						results.Add(pack);
					}
					else if (results.Count > 0)
					{
						results[results.Count - 1].Prescriptions.Add(p);
					}
					else
					{
						pack = new FoilPack();
						pack.FoilLabel = this.label;
						pack.PatientID = this.Patient.Id;
						pack.PackType = FOILPACK_TYPE.SHORTCOURSE;
						pack.PackOrder = 200;
						pack.PackName = p.LabelForSinemetShortCourseWarfarinS8Cytotoxic;

						pack.Prescriptions.Add(p);
						results.Add(pack);
					}
				}
			}

			if (results.Count > 0)
				_packs.AddRange(results);

			return results;
		}

		#endregion

        /// <summary>
        /// Copies the mapped fields into a new Foil, but the copy shares this foil's Patient and
        /// the very same prescriptions list object, so adding to or sorting one foil's
        /// prescriptions changes the other's. FoilType and PackType are not copied and stay null,
        /// and SortByRoom is false. The id is kept, so SmartSave on the copy takes the update path.
        /// </summary>
        public Foil Clone()
        {
			Foil foil = new Foil()
			{
				comment = this.comment,
				alert = this.alert,
				cycle = this.cycle,
				heading1 = this.heading1,
				heading2 = this.heading2,
				heading3 = this.heading3,
				heading4 = this.heading4,
				heading5 = this.heading5,
				heading6 = this.heading6,
				heading7 = this.heading7,
				heading8 = this.heading8,
				id = this.id,
				label = this.label,
				patient = this.patient,
				prescriptions = this.prescriptions,
				status = this.status
			};
			
			return foil;
        }

        /// <summary>
        /// Sums Dose1 over PACKED prescriptions whose IsDailyMedication is true; PRN and UNPACKED
        /// items add nothing. Example: packed daily doses of 1 and 0.5 give 1.5.
        /// </summary>
        public double TotalMorningDose
        {
            get 
            {
                double result = 0;
                foreach (var prescriptions in this.prescriptions)
                {
                    if (((Prescription)prescriptions).PackType == NorviDor.Consts.PACKED && ((Prescription)prescriptions).IsDailyMedication)
                    {
                        result = result + ((Prescription)prescriptions).Dose1;
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// Same sum as TotalMorningDose, over Dose2.
        /// </summary>
        public double TotalNoonDose
        {
            get
            {
                double result = 0;
                foreach (var prescriptions in this.prescriptions)
                {
                    if (((Prescription)prescriptions).PackType == NorviDor.Consts.PACKED && ((Prescription)prescriptions).IsDailyMedication)
                    {
                        result = result + ((Prescription)prescriptions).Dose2;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Same sum over Dose3, the column the pack helpers treat as dinner.
        /// </summary>
        public double TotalAfternoonDose
        {
            get
            {
                double result = 0;
                foreach (var prescriptions in this.prescriptions)
                {
                    if (((Prescription)prescriptions).PackType == NorviDor.Consts.PACKED && ((Prescription)prescriptions).IsDailyMedication)
                    {
                        result = result + ((Prescription)prescriptions).Dose3;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Same sum over Dose4, the bedtime column.
        /// </summary>
        public double TotalBedtimeDose
        {
            get
            {
                double result = 0;
                foreach (var prescriptions in this.prescriptions)
                {
                    if (((Prescription)prescriptions).PackType == NorviDor.Consts.PACKED && ((Prescription)prescriptions).IsDailyMedication)
                    {
                        result = result + ((Prescription)prescriptions).Dose4;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Selects the id through HQL and returns true when a row comes back; an unknown id yields
        /// an empty result and false.
        /// </summary>
        public static Boolean IsExistingID(int id)
        {
            bool result = false;
            string likeExistingId = string.Format("select p.Id from Foil p where p.Id = {0}", id);
            SimpleQuery<Object[]> q = new SimpleQuery<object[]>(typeof(Foil), likeExistingId);
            Object[][] rslt = q.Execute();
            if (rslt.Length > 0)
            {
                result = rslt[0].Length > 0 ? true : false;
            }
            return result;
        }

        /// <summary>
        /// Because the primary key is Assigned, an id of 0 marks a foil never stored: it draws the
        /// next id from Utils.GetNextID under KEY_FOIL, then inserts and flushes. Any other id
        /// updates and flushes the row with that id. The id is returned in both cases.
        /// </summary>
        public Int32 SmartSave()
        {
            if (id == 0)
            {
                id = Utils.GetNextID(Consts.KEY_FOIL);
                this.CreateAndFlush();
            }
            else
                this.UpdateAndFlush();
                       
            return id;
        }

        /// <summary>
        /// True when an active prescription carries exactly this drug code; the string comparison
        /// is case-sensitive, and any pack type counts.
        /// </summary>
        internal bool IsDrugInFoil(string drugcode)
        {
            bool result = false;
            foreach (Prescription p in prescriptions)
            {
                if (!p.hasExpiredOrCeased && p.DrugCode == drugcode)
                {
                    result = true;
                    break;
                }
            }
            return result;

        }

        /// <summary>
        /// Looks up each active prescription's drug by code and returns the first whose GenericCode
        /// matches _drug's but whose Code differs; returns null when none matches. One Drug lookup
        /// runs per active prescription until a match is found.
        /// </summary>
        internal Prescription GetGenericInFoil(Drug _drug)
        {
            Prescription p1 = null;
            foreach (Prescription p in prescriptions)
            {
                if (!p.hasExpiredOrCeased)
                {
                    Drug d2 = Drug.FindByCode2(p.DrugCode);
                    if (d2 != null && d2.GenericCode == _drug.GenericCode && d2.Code != _drug.Code)
                    {
                        p1 = p;
                        break;
                    }
                }
            }
            return p1;
        }

        /// <summary>
        /// Like IsDrugInFoil, but only PACKED prescriptions count.
        /// </summary>
        internal bool IsDrugActiveAndPacked(string drugcode)
        {
            bool result = false;
            foreach (Prescription p in prescriptions)
            {
                if (!p.hasExpiredOrCeased && p.PackType == Consts.PACKED && (p.DrugCode == drugcode))
                {
                    result = true;
                    break;
                }
            }
            return result;

        }

        /// <summary>
        /// True for any active prescription with this drug code, in any pack type.
        /// </summary>
        internal bool IsDrugActive(string drugcode)
        {
            bool result = false;
            foreach (Prescription p in prescriptions)
            {
                if (!p.hasExpiredOrCeased && p.DrugCode == drugcode)
                {
                    result = true;
                    break;
                }
            }
            return result;

        }

        /// <summary>
        /// Lists active PACKED prescriptions whose drug is found and is not marked
        /// AuthorisedMedicine; a drug code with no Drug record is skipped rather than reported.
        /// </summary>
        internal List<Prescription> UnauthorisedMedicines()
        {
            List<Prescription> results = new List<Prescription>();
            foreach (Prescription p in prescriptions)
            {
                if (p.PackType != Consts.PACKED || p.hasExpiredOrCeased)
                    continue;

                Drug _drug = Drug.FindByCode2(p.DrugCode);
                if (_drug != null && !_drug.AuthorisedMedicine)
                {
                    results.Add(p);
                }
            }
            return results;
        }

        /// <summary>
        /// Lists active packed or unpacked prescriptions that are temporary substitutes and whose
        /// original drug, looked up by OriginalCode, is marked authorised. PRN items and
        /// substitutes without an original code are skipped.
        /// </summary>
        internal List<Prescription> RestockedMedicines()
        {
            List<Prescription> results = new List<Prescription>();
            foreach (Prescription p in prescriptions)
            {
                if (p.PackType != Consts.PACKED && p.PackType != Consts.UNPACKED)
                    continue;

                if (p.hasExpiredOrCeased)
                    continue;

                if (p.TemporarySubstitute && !string.IsNullOrEmpty(p.OriginalCode))
                {
                    Drug _drug = Drug.FindByCode2(p.OriginalCode);
                    if (_drug != null && _drug.AuthorisedMedicine)
                    {
                        results.Add(p);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Builds a default foil and saves nothing. Blister facilities get a normal foil "Foil 1"
        /// with the patient's four headings. Every other facility gets a smart foil "Sachet Foil 1"
        /// with the facility's eight default timeslots. PackType stays null in both cases.
        /// </summary>
        internal static Foil GetDefaultFoil(Patient patient)
        {
            Foil _foil = new Foil();
            if (patient.Facility.IsBlister)
            {
                _foil.SetAsNormalFoil();
                _foil.label = "Foil 1";
                _foil.heading1 = patient.Heading1;
                _foil.heading2 = patient.Heading2;
                _foil.heading3 = patient.Heading3;
                _foil.heading4 = patient.Heading4;
                _foil.cycle = "A";
                _foil.patient = patient;
            }
            else
            {
                _foil.SetAsSmartFoil();
                _foil.label = "Sachet Foil 1";
                _foil.heading1 = patient.Facility.DefaultTimeslot1;
                _foil.heading2 = patient.Facility.DefaultTimeslot2;
                _foil.heading3 = patient.Facility.DefaultTimeslot3;
                _foil.heading4 = patient.Facility.DefaultTimeslot4;
                _foil.heading5 = patient.Facility.DefaultTimeslot5;
                _foil.heading6 = patient.Facility.DefaultTimeslot6;
                _foil.heading7 = patient.Facility.DefaultTimeslot7;
                _foil.heading8 = patient.Facility.DefaultTimeslot8;
                _foil.cycle = "A";
                _foil.patient = patient;
            }
            return _foil;
        }

        /// <summary>
        /// Creates a PACKED prescription on this foil from the drug's details and saves it with
        /// SmartSave. It then writes a change-history entry with code "N" that quotes the script
        /// number. Doses and timeslots stay at their Prescription defaults.
        /// </summary>
        internal void AddMed(Drug drug, User user, string scriptNum, string direction)
        {
            Prescription p = new Prescription();
            p.PackType = NorviDor.Consts.PACKED;
            p.DrugCode = drug.Code;
            p.DrugName = drug.Name;
            p.AltName = drug.Genname;
            p.Dir = direction;
            p.Colour = drug.Colour;
            p.Marking = drug.Marking;
            p.Shape = drug.Shape;
            p.Warning = drug.Warning;
            p.AltBrands = drug.AltBrands;
            p.DrugType = drug.Type;
            p.DoNotCrush = drug.DoNotCrush;
            p.Cytotoxic = drug.IsCytotoxic ? (Int16)1 : (Int16)0;
            p.S8Drug = drug.IsSchedule8 ? (Int16)1 : (Int16)0;
            p.Foil = this;
            p.SmartSave();
            MedChangeHistory.Save(null, p, "N", string.Format("Added via Script Tracking. Script #{0}", scriptNum), user);
        }

        /// <summary>
        /// Reorders the eight headings so that non-blank ones come first, in ascending
        /// String.Compare order of their trimmed text, and blank ones follow in their original
        /// order. It then moves every prescription's doses to stay under the same heading and saves
        /// the foil. Example: headings "20:00", "08:00", "", "12:00" and four blanks become
        /// "08:00", "12:00", "20:00", "" and so on. Each prescription's new Dose1, Dose2 and Dose3
        /// then take its old Dose2, Dose4 and Dose1.
        /// </summary>
        internal static void SortTimeslot(Foil foil)
        {
            // Each pair records which column a heading came from; SortPrescriptionTimeslot reads
            // the Key back to move the matching dose.
            KeyValuePair<string, string>[] orderMappings = new KeyValuePair<string, string>[8]
            {
                new KeyValuePair<string, string>("Heading1", foil.heading1),
                new KeyValuePair<string, string>("Heading2", foil.heading2),
                new KeyValuePair<string, string>("Heading3", foil.heading3),
                new KeyValuePair<string, string>("Heading4", foil.heading4),
                new KeyValuePair<string, string>("Heading5", foil.heading5),
                new KeyValuePair<string, string>("Heading6", foil.heading6),
                new KeyValuePair<string, string>("Heading7", foil.heading7),
                new KeyValuePair<string, string>("Heading8", foil.heading8)
            };

            List<KeyValuePair<string, string>> validTimeslot = new List<KeyValuePair<string, string>>();
            List<KeyValuePair<string, string>> emptyTimeslot = new List<KeyValuePair<string,string>>();

            // Ends as the number of non-blank headings, the length of the prefix to sort; blank
            // headings stay out of the sort, so Trim never runs on a null value.
            int validCount = orderMappings.Length;
            for (int i = 0; i < orderMappings.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(orderMappings[i].Value))
                {
                    validCount--;
                    emptyTimeslot.Add(orderMappings[i]);
                }
                else
                {
                    validTimeslot.Add(orderMappings[i]);
                }
            }

            validTimeslot.AddRange(emptyTimeslot);

            KeyValuePair<string, string>[] orderMappings2 = validTimeslot.ToArray();
            // With no non-blank heading, right is -1 and the sort does nothing.
            QuickSortForFoilTimeslot(orderMappings2, 0, validCount-1);

            foil.heading1 = orderMappings2[0].Value;
            foil.heading2 = orderMappings2[1].Value;
            foil.heading3 = orderMappings2[2].Value;
            foil.heading4 = orderMappings2[3].Value;
            foil.heading5 = orderMappings2[4].Value;
            foil.heading6 = orderMappings2[5].Value;
            foil.heading7 = orderMappings2[6].Value;
            foil.heading8 = orderMappings2[7].Value;

            // Doses are moved after the headings are rewritten, and SmartSave runs last; saving
            // the foil reaches the changed prescriptions through the SaveUpdate cascade on the
            // mapping.
            SortPrescriptionTimeslot(orderMappings2, foil);
            foil.SmartSave();
        }

        /// <summary>
        /// Recursive quicksort over items[left..right] by trimmed Value; a range of one element or
        /// fewer ends the recursion.
        /// </summary>
        private static void QuickSortForFoilTimeslot(KeyValuePair<string, string>[] items, int left, int right)
        {
            if (left < right)
            {
                int i = UnitSortForFoilTimeslot(items, left, right);
                QuickSortForFoilTimeslot(items, left, i - 1);
                QuickSortForFoilTimeslot(items, i + 1, right);
            }
        }

        /// <summary>
        /// Partitions around the first element. The pivot is lifted out, then right moves down past
        /// larger values and left moves up past smaller-or-equal ones, and each stop copies an
        /// element into the hole. When the indexes meet, the pivot fills the hole, so the returned
        /// right is its final index. Example: "20:00", "08:00", "12:00" becomes "12:00", "08:00",
        /// "20:00" with 2 returned.
        /// </summary>
        private static int UnitSortForFoilTimeslot(KeyValuePair<string, string>[] items, int left, int right)
        {
            // Put the pivot to the front of the list
            KeyValuePair<string, string> pivot = items[left];
            while (left < right)
            {
                while (String.Compare(items[right].Value.Trim(), pivot.Value.Trim()) > 0 && right > left)
                    // The item at right is greater than the pivot
                    right--;
                // Move the lower item to the left
                items[left] = items[right];
                while (String.Compare(items[left].Value.Trim(), pivot.Value.Trim()) <= 0 && right > left)
                    left++;
                // Move the higher item to the right
                items[right] = items[left];
            }
            // Only for you to remember: Every item from left index to i are lower than the pivot.
            // And every item from i + 1 to the end of the list are greater than the pivot

            // Put the pivot back at the place left == right

            items[left] = pivot;
            // Return the index where the pivot is
            return right;
        }

        /// <summary>
        /// Rewrites each prescription's Timeslot1..8 and Dose1..8 by reflection, so that position i
        /// holds the sorted heading and the dose formerly in the column its Key names. The old
        /// doses are copied into prescriptionDoses first, because setting Dose1 would otherwise
        /// overwrite a value that a later position still needs. If Prescription lacks a property of
        /// one of these names, GetProperty returns null and the call throws.
        /// </summary>
        private static void SortPrescriptionTimeslot(KeyValuePair<string, string>[] orderMappings, Foil foil)
        {
            KeyValuePair<int, double>[] prescriptionDoses;
            Type T;
            foreach (Prescription prescription in foil.prescriptions)
            {
                prescriptionDoses = new KeyValuePair<int, double>[8];
                prescriptionDoses[0] = new KeyValuePair<int, double>(1, prescription.Dose1);
                prescriptionDoses[1] = new KeyValuePair<int, double>(2, prescription.Dose2);
                prescriptionDoses[2] = new KeyValuePair<int, double>(3, prescription.Dose3);
                prescriptionDoses[3] = new KeyValuePair<int, double>(4, prescription.Dose4);
                prescriptionDoses[4] = new KeyValuePair<int, double>(5, prescription.Dose5);
                prescriptionDoses[5] = new KeyValuePair<int, double>(6, prescription.Dose6);
                prescriptionDoses[6] = new KeyValuePair<int, double>(7, prescription.Dose7);
                prescriptionDoses[7] = new KeyValuePair<int, double>(8, prescription.Dose8);
                
                T = prescription.GetType();
                for (int i = 0; i < orderMappings.Length; i++)
                {
                    // A Key of "Heading3" gives col 3, so index col-1 = 2 picks the old Dose3.
                    int col = int.Parse(orderMappings[i].Key.Replace("Heading", ""));
 
					T.GetProperty("Timeslot" + (i + 1)).SetValue(prescription, orderMappings[i].Value);
					T.GetProperty("Dose" + (i + 1)).SetValue(prescription, prescriptionDoses[col-1].Value);
                }
			}
        }

        /// <summary>
        /// Returns the direction of the first active PACKED or PRN prescription with this drug
        /// code, in the list's current order. UNPACKED matches are passed over, and no match gives
        /// "".
        /// </summary>
        internal string GetDrugDirection(string drugcode)
        {
            string result = "";
            foreach (Prescription p in prescriptions)
            {
                if (!p.hasExpiredOrCeased && p.DrugCode == drugcode)                
                {
                    if (p.PackType == NorviDor.Consts.PACKED || p.PackType == NorviDor.Consts.PRN)
                    {
                        result = p.Dir;
                        break;
                    }
                }
            }
            return result;
        }
    }

}
