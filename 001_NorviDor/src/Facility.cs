/*
 * Models a facility as a Castle ActiveRecord entity. Mapped properties hold contact details,
 * timeslots, pack type and packing-cycle settings, and computed properties turn the stored codes
 * into flags and display text. CalculateDateRange finds packing due dates from PackingStartDate,
 * the cycle length from DaysInCycle and LeadTime, and both IsPackingDue properties call it with
 * today's date. SmartSave takes a new row's key from Utils.GetNextID before inserting it. Static
 * finders and HQL queries read facilities, active patient counts and a lightweight FacilityData
 * list, which is a plain holder for the list query's columns with its own display text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NorviDor.Models;
using Newtonsoft.Json;
using NHibernate.SqlCommand;
using NHibernate.Criterion;

namespace NorviDor
{
    /// <summary>
    /// Maps to a table named after the class, since none is given. Its key is Id, which the code
    /// assigns rather than the database generating it.
    /// </summary>
    [ActiveRecord]
    public class Facility : ActiveRecordBase
    {
		/// <summary>
		/// Codes stored in PackType. IsBlister, IsSachet and IsAnyPackType compare against them,
		/// and a null PackType counts as any.
		/// </summary>
		public const string BLISTER_TYPE = "B";
		public const string SACHET_TYPE = "S";
		public const string ANY_TYPE = "A";

        /// <summary>
        /// Codes stored in PackingCycle. DaysInCycle turns them into 7, 14 or 28 days, and
        /// IsPackingCycleSetup is true only for one of these three.
        /// </summary>
        public const string WEEKLY_PACKING_CYCLE = "W";
        public const string FORTNIGHTLY_PACKING_CYCLE = "F";
        public const string MONTHLY_PACKING_CYCLE = "M";

        /// <summary>
        /// Backing field for Id. SmartSave treats 0 as a facility that has not been saved yet.
        /// </summary>
        private int id;

        private int startday;
        private int hidestartday;
        private int forCommunity;

        private string code;
        private string name;
        private string frequency;
        private string address;
        private string suburb;
        private string state;
        private string postcode;
        private string country;
        private string telephone;
        private string fax;
        private string contact;

        private string _DefaultTimeslot1;
        private string _DefaultTimeslot2;
        private string _DefaultTimeslot3;
        private string _DefaultTimeslot4;
        private string _DefaultTimeslot5;
        private string _DefaultTimeslot6;
        private string _DefaultTimeslot7;
        private string _DefaultTimeslot8;

        private int beds;
        /// <summary>
        /// Starts as an empty list, so patients can be added to a new facility before it is saved.
        /// </summary>
        private IList patients = new System.Collections.ArrayList();      // one-to-many

        public Facility()
        {
            // Stored until set. IsCommunityPacking and IsNursingHomePacking compare this value
            // with Consts codes.
            forCommunity = 0;

            // to default to every Monday (mimic prior behavior)
            RegularSendDay = 1;
            // FirstDayToUseText reads 1 as Monday.
            FirstDayToUse = 1;
            // With LeadTime 0, CalculateDateRange never pushes a period a further cycle ahead,
            // because the next boundary is always at least one day away.
            LeadTime = 0;
        }

        #region Shortcourse Timeslot
        /// <summary>
        /// Stored and returned as given, unlike the default timeslots, whose getters pass through
        /// Utils.ToZ.
        /// </summary>
        [Property("SC_TIMESLOT1", Length = 32)]
        public string ShortcourseTimeslot1 { get; set; }

        [Property("SC_TIMESLOT2", Length = 32)]
        public string ShortcourseTimeslot2 { get; set; }

        [Property("SC_TIMESLOT3", Length = 32)]
        public string ShortcourseTimeslot3 { get; set; }

        [Property("SC_TIMESLOT4", Length = 32)]
        public string ShortcourseTimeslot4 { get; set; }

        [Property("SC_TIMESLOT5", Length = 32)]
        public string ShortcourseTimeslot5 { get; set; }

        [Property("SC_TIMESLOT6", Length = 32)]
        public string ShortcourseTimeslot6 { get; set; }

        [Property("SC_TIMESLOT7", Length = 32)]
        public string ShortcourseTimeslot7 { get; set; }

        [Property("SC_TIMESLOT8", Length = 32)]
        public string ShortcourseTimeslot8 { get; set; }
        #endregion

        #region Default Timeslot
        /// <summary>
        /// Each of the eight default timeslots maps its own column. The getter returns Utils.ToZ of
        /// the stored field, while the setter stores the raw value, so what is read always goes
        /// through that call.
        /// </summary>
        [Property("DEFAULTTIMESLOT1", Length = 32)]
        public string DefaultTimeslot1
        {
            get
            {
                return Utils.ToZ(_DefaultTimeslot1);
            }
            set
            {
                _DefaultTimeslot1 = value;
            }
        }
        [Property("DEFAULTTIMESLOT2", Length = 32)]
        public string DefaultTimeslot2
        {
            get
            {
                return Utils.ToZ(_DefaultTimeslot2);
            }
            set
            {
                _DefaultTimeslot2 = value;
            }
        }
        [Property("DEFAULTTIMESLOT3", Length = 32)]
        public string DefaultTimeslot3
        {
            get
            {
                return Utils.ToZ(_DefaultTimeslot3);
            }
            set
            {
                _DefaultTimeslot3 = value;
            }
        }

        [Property("DEFAULTTIMESLOT4", Length = 32)]
        public string DefaultTimeslot4
        {
            get
            {
                return Utils.ToZ(_DefaultTimeslot4);
            }
            set
            {
                _DefaultTimeslot4 = value;
            }
        }

        [Property("DEFAULTTIMESLOT5", Length = 32)]
        public string DefaultTimeslot5
        {
            get
            {
                return Utils.ToZ(_DefaultTimeslot5);
            }
            set
            {
                _DefaultTimeslot5 = value;
            }
        }

        [Property("DEFAULTTIMESLOT6", Length = 32)]
        public string DefaultTimeslot6
        {
            get
            {
                return Utils.ToZ(_DefaultTimeslot6);
            }
            set
            {
                _DefaultTimeslot6 = value;
            }
        }

        [Property("DEFAULTTIMESLOT7", Length = 32)]
        public string DefaultTimeslot7
        {
            get
            {
                return Utils.ToZ(_DefaultTimeslot7);
            }
            set
            {
                _DefaultTimeslot7 = value;
            }
        }

        [Property("DEFAULTTIMESLOT8", Length = 32)]
        public string DefaultTimeslot8
        {
            get
            {
                return Utils.ToZ(_DefaultTimeslot8);
            }
            set
            {
                _DefaultTimeslot8 = value;
            }
        }
        #endregion

        /// <summary>
        /// Subtracted from FromDate by both due checks, and compared by CalculateDateRange with the
        /// days left until the next cycle boundary.
        /// </summary>
        [Property("LEAD_TIME")]
        public int LeadTime { get; set; }          // number of days to do the pack before cycle is finished

        [JsonIgnore]
        public bool IsPackingDueYesterdayTodayOrTomorrow
        {
            get
            {
                var today = Utils.ToStartOfDay(DateTime.Now);
                // Calling CalculateDateRange also overwrites Remainder and PotentialStartDate on
                // this instance, so reading this property changes them.
                PackingDateRange packingDateRange = this.CalculateDateRange(today, DaysInCycle);
                // Packing falls due LeadTime days before the period starts. Because the absolute
                // difference is taken, a due date one day in the past also counts, unlike
                // IsPackingDueTodayOrTomorrow.
                var pendingCalc = packingDateRange.FromDate.AddDays(LeadTime * -1);
                TimeSpan diff = pendingCalc - today;

                int differenceInDays = Math.Abs(diff.Days);

                return differenceInDays == 0 || differenceInDays == 1;
            }
        }

        [JsonIgnore]
        public bool IsPackingDueTodayOrTomorrow
        {
            get
            {
                var today = Utils.ToStartOfDay(DateTime.Now);
                PackingDateRange packingDateRange = this.CalculateDateRange(today, DaysInCycle);
                var pendingCalc = packingDateRange.FromDate.AddDays(LeadTime * -1);
                TimeSpan diff = pendingCalc - today;
                // The signed difference means only a due date of today or one day ahead counts.
                // Example: a weekly cycle with Remainder 3 and LeadTime 3 gives FromDate today + 4
                // and a due date of today + 1, so the result is true.
                return (diff.Days == 0 || diff.Days == 1);
            }
        }

        [JsonIgnore]
        public int DaysInCycle                          // based on packing cycle
        {
            get
            {
                // Weekly, and any unset or unknown PackingCycle, fall back to 7 days. Monthly is a
                // fixed 28 days, not a calendar month.
                var days = 7;

                if (PackingCycle == Facility.FORTNIGHTLY_PACKING_CYCLE)
                {
                    days = 14;
                }
                if (PackingCycle == Facility.MONTHLY_PACKING_CYCLE)
                {
                    days = 28;
                }

                return days;
            }
        }
        /// <summary>
        /// Has no Property attribute, so it is not persisted. CalculateDateRange writes today's
        /// position in the cycle here, and the value holds until the next call.
        /// </summary>
        public int Remainder { get; set; }

        /// <summary>
        /// Not persisted either. CalculateDateRange sets it to the next cycle boundary before the
        /// LeadTime check, so it can be one cycle earlier than the returned FromDate.
        /// </summary>
        public DateTime PotentialStartDate { get; set; }

        /// <summary>
        /// Works out the next packing period from PackingStartDate and the cycle length, skipping
        /// any period too near to prepare within LeadTime. It also stores Remainder and
        /// PotentialStartDate on this instance as side effects. daysInCycle must not be zero.
        /// </summary>
        public PackingDateRange CalculateDateRange(DateTime today, int daysInCycle)
        {
            // Both dates pass through the same Utils.ToStartOfDay call, so they are measured the
            // same way before being subtracted.
            today = Utils.ToStartOfDay(today);
            DateTime packingStartDate = Utils.ToStartOfDay(PackingStartDate);

            PackingDateRange range = new PackingDateRange();

            // Days since PackingStartDate, taken modulo the cycle length, give today's position
            // inside the current cycle. If the start date is later than today, C# % keeps the
            // sign, so the result is shifted back into the range 0 to daysInCycle - 1. Example: a
            // weekly cycle started 10 days ago gives 10 % 7 = 3.
            Remainder = ((today - packingStartDate).Days % daysInCycle + daysInCycle) % daysInCycle;
            // On a boundary day the next period starts a full cycle later, not today: a weekly
            // cycle with Remainder 0 gives today + 7. PotentialStartDate is therefore always 1 to
            // daysInCycle days ahead.
            if (Remainder == 0)
            {
                PotentialStartDate = today.AddDays(daysInCycle);
            }
            else
            {
                // Moves forward to the next cycle boundary. With the weekly example (Remainder 3),
                // that is today + 4.
                PotentialStartDate = today.AddDays(daysInCycle - Remainder);
            }

            // A period that starts fewer than LeadTime days away is skipped in favour of the one
            // after it. Weekly with Remainder 3 gives PotentialStartDate today + 4: LeadTime 5
            // moves FromDate to today + 11, while LeadTime 4 keeps today + 4.
            if ((PotentialStartDate - today).Days < LeadTime)
            {
                range.FromDate = PotentialStartDate.AddDays(daysInCycle);
            }
            else
            {
                range.FromDate = PotentialStartDate;
            }

            // ToDate is inclusive, so the range spans exactly daysInCycle days. A weekly FromDate
            // of today + 4 gives ToDate today + 10.
            range.ToDate = range.FromDate.AddDays(daysInCycle - 1);

            return range;
        }

        [Property("PACKING_START_DATE")]      // For calculation fo P'Pak packing date
        public DateTime PackingStartDate { get; set; }        

        [Property("PACKING_CYCLE", Length = 1)]
        public string PackingCycle { get; set; }

        [Property("REGULAR_SEND_DAY")]
        public short RegularSendDay { get; set; }     // -- Day of the week see DaysOfWeek.cs

        [Property("REGULAR_SEND_TIME")]
        public DateTime RegularSendTime { get; set; }

        [Property("OUTOFCYCLE_SEND_TIME")]
        public DateTime OutOfCycleSendTime { get; set; }

        /// <summary>
        /// Day-of-week number read by FirstDayToUseText, with 0 for Sunday through 6 for Saturday.
        /// </summary>
        [Property("FIRSTDAY_TO_USE")]
        public short FirstDayToUse { get; set; }

        public bool IsPackingCycleSetup
        {
            get
            {
                // Only the three cycle codes count. Null or any other value means the cycle is not
                // set up, even though DaysInCycle would still return 7 for it.
                return PackingCycle == WEEKLY_PACKING_CYCLE || PackingCycle == FORTNIGHTLY_PACKING_CYCLE || PackingCycle == MONTHLY_PACKING_CYCLE;
            }
        }
        public string PackingCycleText
        {
            get
            {
                // A null or unknown PackingCycle gives empty text.
                var cycle = "";
                if (PackingCycle == WEEKLY_PACKING_CYCLE)
                {
                    cycle = "Weekly";
                }
                else if (PackingCycle == FORTNIGHTLY_PACKING_CYCLE)
                {
                    cycle = "Fortnightly";
                }
                else if (PackingCycle == MONTHLY_PACKING_CYCLE)
                {
                    cycle = "Monthly";
                }
                return cycle;
            }
        }
        public string FirstDayToUseText
        {
            get
            {
                // Numbers outside 0 to 6 give empty text.
                var day = "";
                if (FirstDayToUse == 0)
                {
                    day = "Sunday";
                }
                else if (FirstDayToUse == 1)
                {
                    day = "Monday";
                }
                else if (FirstDayToUse == 2)
                {
                    day = "Tuesday";
                }
                else if (FirstDayToUse == 3)
                {
                    day = "Wednesday";
                }
                else if (FirstDayToUse == 4)
                {
                    day = "Thursday";
                }
                else if (FirstDayToUse == 5)
                {
                    day = "Friday";
                }
                else if (FirstDayToUse == 6)
                {
                    day = "Saturday";
                }
                return day;
            }
        }

        [Property(Length = 1)]
        public string PackType { get; set; }  // B for blister, S for sachet, A (or null) for any

        public bool IsBlister
        {
            get
            {
                return this.PackType == BLISTER_TYPE;
            }
        }

		public bool IsAnyPackType
		{
			get
			{
				// Null counts as any pack type, so a facility whose PackType was never set matches
				// here but not IsBlister or IsSachet.
				return this.PackType == null || this.PackType == ANY_TYPE;
			}
		}

		public bool IsSachet
        {
            get
            {
                return this.PackType != null && this.PackType == SACHET_TYPE;
            }
        }

        public void SetPackTypeBlister()
        {
           this.PackType = BLISTER_TYPE;
        }

        public void SetPackTypeSachet()
        {
           this.PackType = SACHET_TYPE;
        }

		public void SetPackTypeAny()
		{
			// Stores the A code explicitly. IsAnyPackType treats this the same as null.
			this.PackType = ANY_TYPE;
		}

        [Property(Length = 200)]
        public string Contact
        {
            get { return contact; }
            set { contact = value; }
        }
        [Property(Length = 20)]
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }
        [Property(Length = 20)]
        public string Telephone
        {
            get { return telephone; }
            set { telephone = value; }
        }
        [Property(Length = 20)]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }
        [Property(Length = 6)]
        public string Postcode
        {
            get { return postcode; }
            set { postcode = value; }
        }
        [Property(Length = 20)]
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        [Property(Length = 120)]
        public string Suburb
        {
            get { return suburb; }
            set { suburb = value; }
        }
        [Property(Length = 250)]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        /// <summary>
        /// Holds a frequency code that IsRPak, IsPPak, the dose properties and _freq compare with
        /// Consts values. A code matching none of them gives false for every flag and no display
        /// text.
        /// </summary>
        [Property(Length = 6)]
        public string Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }
        [Property(Length = 32)]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        [Property(Length = 250)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Property()]
        public int Beds
        {
            get { return beds; }
            set { beds = value; }
        }
        [Property()]
        public int StartDay
        {
            get { return startday; }
            set { startday = value; }
        }
        [Property()]
        public int HideStartDay
        {
            get { return hidestartday; }
            set { hidestartday = value; }
        }
        [Property()]
        public int ForCommunity
        {
            get { return forCommunity; }
            set { forCommunity = value; }
        }
        [Property()]
        public int iCareHealth { get; set; }

        /// <summary>
        /// Stored as an int. IsPrintSameAsOnFrontLabel reads and writes it as 1 or 0.
        /// </summary>
        [Property("PRN_SAMEAS_FLABEL")]
        public int PrintSameAsOnFrontLabel { get; set; }

        public bool IsPrintSameAsOnFrontLabel
        {
            get
            {
                // Any stored value other than 1 reads as false.
                return PrintSameAsOnFrontLabel == 1;
            }
            set
            {
                if (value)
                {
                    PrintSameAsOnFrontLabel = 1;
                }
                else
                {
                    PrintSameAsOnFrontLabel = 0;
                }
            }
        }

        /// <summary>
        ///     Sort Patient by Room 
        /// </summary>
        [Property()]
        public short ListPatientByRoom { get; set; }

        public bool IsSortPatientByRoom
        {
            get
            {
                // Only the value 1 turns on sorting by room.
                return ListPatientByRoom == 1;
            }
        }

        public bool IsConnectedToiCare
        {
            get { return iCareHealth == Consts.CONNECT_TO_ICAREHEALTH; }
        }
        
        public bool IsCommunityPacking
        {
            get { return forCommunity == Consts.FOR_COMMUNITY_PATIENT; }
        }
        public bool IsNursingHomePacking
        {
            get { return forCommunity == Consts.FOR_NURSING_HOME; }
        }

        public bool IsRPak
        {
            // True only for the three R codes, while IsPPak checks the P codes. A SPAK or unknown
            // frequency is neither.
            get { return frequency == Consts.R_MONTHLY_UNITDOSE ||
                        frequency == Consts.R_WEEKLY_MULTIDOSE ||
                        frequency == Consts.R_WEEKLY_UNITDOSE; }
        }
        public bool IsPPak
        {
            get { return frequency == Consts.P_MONTHLY_UNITDOSE ||
                        frequency == Consts.P_WEEKLY_MULTIDOSE ||
                        frequency == Consts.P_WEEKLY_UNITDOSE; }
        }

        
        public String zStartDay
        {
            get
            {
                // Uses its own numbering, unlike FirstDayToUseText: 2 to 7 map to Tuesday through
                // Sunday, and 1, 0 or any other value falls back to Monday.
                string day = "Monday";
                if (startday == 2)
                     day = "Tuesday";
                else if (startday == 3)
                     day = "Wednesday";
                else if (startday == 4)
                     day = "Thursday";
                else if (startday == 5)
                     day = "Friday";
                else if (startday == 6)
                     day = "Saturday";
                else if (startday == 7)
                     day = "Sunday";
               
                return day;
            }
        }

        /// <summary>
        /// Assigned key: NHibernate does not generate it, so SmartSave must set it from
        /// Utils.GetNextID before the first insert.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "facId")]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Patients load on first access, and saving or updating the facility cascades to them.
        /// JsonIgnore keeps the list out of JSON output.
        /// </summary>
        [JsonIgnore]
        [HasMany(typeof(Patient), Table = "Patient", ColumnKey = "fac_patId", Lazy = true, Cascade = ManyRelationCascadeEnum.SaveUpdate)]
        public IList Patients
        {
            get
            {
                return patients;
            }
            set
            {
                patients = value;
            }
        }

        public static Facility FindById(int id)
        {
            return (Facility)ActiveRecordBase.FindByPrimaryKey(typeof(Facility), id);
        }

        public static Facility[] FindAll()
        {
            return (Facility[])ActiveRecordBase.FindAll(typeof(Facility));
        }

        public static FacilityData[] FindAllFacilityData()
        {
            // Returns only the list columns, so whole Facility rows are not loaded. Code, Name,
            // Address and Suburb are converted with Convert.ToString, so null becomes empty.
            SimpleQuery<Object[]> q = new SimpleQuery<Object[]>(typeof(Facility), "select f.Id,f.Code,f.Name,f.Address,f.Suburb, "  +
                                                                                   "f.Frequency from Facility f ");
            Object[][] res = q.Execute();

            List<FacilityData> list = new List<FacilityData>();
            FacilityData fd;
            foreach (Object[] row in res)
            {
                fd = new FacilityData();
                // The id column is unboxed straight to Int32, so a null there would throw.
                fd.ID = (Int32)row[0];
                fd.Code = Convert.ToString(row[1]);
                fd.Name = Convert.ToString(row[2]);
                fd.Address = Convert.ToString(row[3]);
                fd.Suburb = Convert.ToString(row[4]);
                // Freq holds the display text from _freq, not the raw code, and is empty for a
                // null or unknown code.
                if (row[5] != null)
                {
                    fd.Freq = _freq(row[5].ToString());
                }
                else
                {
                    fd.Freq = "";
                }

                list.Add(fd);
            }

            return list.ToArray();
        }

        public int ActivePatientCount
        {
            get
            {
                // Reading this property runs queries and also recomputes BlisterPackCount, so
                // BlisterPackCount reflects the last read of ActivePatientCount.
                int count = 0;

                // Active means Status 1. The result is the number of rows, and only the first
                // column, the patient Id, is used below.
                string hql = @"select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, p.Status from Patient p " +
                              " where p.Status = 1 and p.Facility.Id = " + id;

                SimpleQuery<Object[]> q = new SimpleQuery<Object[]>(typeof(Patient), hql);
                    
                Object[][] res = q.Execute();
                count = res.Length;

                // Reset before summing so that repeated reads do not add onto an earlier total.
                BlisterPackCount = 0;

                foreach (Object[] row in res)
                {
                    // Each patient is loaded in its own session scope that never flushes, so
                    // nothing changed while loading is written back.
                    using (new SessionScope(FlushAction.Never))
                    {
                        int patID = (int)row[0];
                        Patient p = Patient.FindById(patID);
                        foreach (Foil foil in p.Foils)
                        {
                            // Only foils whose Status is true add to the total. Each adds the
                            // number of packs FoilPacksRequired returns for the front-label item
                            // limit in the user settings.
                            if (foil.Status)
                            {
                                var f = foil.FoilPacksRequired(fmPPP.userSettings.FrontLabelMaxItemPerBilster, NorviDor.Printer.REPORT_INFO_TYPE.PACKING_DELIVERY);
                                BlisterPackCount += f.Count;
                            }
                        }
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Not persisted. Holds the total from the last read of ActivePatientCount, and 0 before
        /// any read.
        /// </summary>
        public int BlisterPackCount { get; set; }

        public static Facility[] FindByCode(string code)
        {
            // Returns every facility whose Code equals the value exactly, so the array may be
            // empty or hold several.
            return (Facility[])ActiveRecordBase.FindAll(typeof(Facility), Restrictions.Eq("Code", code));
        }

        public override string ToString()
        {
            // Without recognised frequency text only the name is shown. Otherwise the result looks
            // like "Name - Weekly Unit-Dose PPAK".
            if (zFreq == "")
            {
                return string.Format("{0}", name);
            }
            return string.Format("{0} - {1}",
                                        name, zFreq);
        }
        private string zFreq
        {
            get
            {
                return _freq(frequency);
            }
        }

        internal static string _freq(string freq)
        {
            // Maps a frequency code to display text. Any code not listed here gives an empty
            // string.
            if (freq == Consts.P_MONTHLY_UNITDOSE)
            {
                return "Monthly Unit-Dose PPAK";
            }
            else if (freq == Consts.P_WEEKLY_MULTIDOSE)
            {
                return "Weekly Multi-Dose PPAK";
            }
            else if (freq == Consts.P_WEEKLY_UNITDOSE)
            {
                return "Weekly Unit-Dose PPAK";
            }
            else if (freq == Consts.R_MONTHLY_UNITDOSE)
            {
                return "Monthly Unit-Dose RPAK";
            }
            else if (freq == Consts.R_WEEKLY_MULTIDOSE)
            {
                return "Weekly Multi-Dose RPAK";
            }
            else if (freq == Consts.R_WEEKLY_UNITDOSE)
            {
                return "Weekly Unit-Dose RPAK";
            }
            else if (freq == Consts.SPAK)
            {
                return "Spak";
            }
            return "";
        }

        public bool IsWeeklyUnitDose { get { return frequency == Consts.P_WEEKLY_UNITDOSE || frequency == Consts.R_WEEKLY_UNITDOSE; } }
        public bool IsMonthlyUnitDose { get { return frequency == Consts.P_MONTHLY_UNITDOSE || frequency == Consts.R_MONTHLY_UNITDOSE; } }

        public bool IsWeeklyMultiDose { get { return frequency == Consts.P_WEEKLY_MULTIDOSE || frequency == Consts.R_WEEKLY_MULTIDOSE; } }
        public bool IsSpak { get { return frequency == Consts.SPAK; } }

        /// <summary>
        /// Suburb, state and postcode are appended only when they are not blank. A null value among
        /// them is treated as blank.
        /// </summary>
        public string FullAddress
        {
            get
            {
                // The address itself is not checked, and string.Format writes a null as empty.
                // Example: address "1 Main St", suburb "Town", a blank state and postcode "3000"
                // give "1 Main St, Town, 3000".
                string addr = address;
                if ((suburb ?? "").Trim().Length > 0)
                {
                    addr = string.Format("{0}, {1}", addr,suburb);
                }
                if ((state ?? "").Trim().Length > 0)
                {
                    addr = string.Format("{0}, {1}", addr, state);
                }
                if ((postcode ?? "").Trim().Length > 0)
                {
                    addr = string.Format("{0}, {1}", addr, postcode);
                }
                return addr;
            }
        }

        public int SmartSave()
        {
            // An id of 0 marks a new facility. The key is fetched first because it is assigned,
            // then the row is inserted and flushed at once; otherwise the existing row is updated
            // and flushed.
            if (this.id == 0)
            {
                this.id = Utils.GetNextID(Consts.KEY_FACILITY);
                this.CreateAndFlush();
            }
            else
            {
                this.UpdateAndFlush();
            }

            // For a new facility this is the id just assigned.
            return id;
        }

        internal static bool IsExistingID(int id)
        {
            bool found = false;
            // True when the query returns a row with at least one column for this id. No Facility
            // entity is loaded.
            string hql = String.Format("select p.Id from Facility p where p.Id = {0}", id);
            SimpleQuery<Object[]> q = new SimpleQuery<object[]>(typeof(Facility), hql);
            Object[][] res = q.Execute();
            if (res.Length > 0)
            {
                found = res[0].Length > 0;
            }
            return found;
        }

        [JsonIgnore]
        public bool HasSachetOrders
        {
            get
            {
                // Runs a query on every read, and is true when SachetOrder.FindLastOrder returns a
                // non-null order for this facility.
                var lastSachetOrder = SachetOrder.FindLastOrder(this);
                return lastSachetOrder != null;
            }
        }
    }

    /// <summary>
    /// Holds the columns read by Facility.FindAllFacilityData, with Freq already turned into
    /// display text.
    /// </summary>
    public class FacilityData
    {
        private int _id;
        private string _code;
        private string _name;
        private string _address;
        private string _suburb;
        private string _freq;

        public string Freq
        {
            get
            {
                return _freq;
            }
            set
            {
                _freq = value;
            }
        }
        public string Suburb
        {
            get
            {
                return _suburb;
            }
            set
            {
                _suburb = value;
            }
        }
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public override string ToString()
        {
            // With no frequency text the code is shown in parentheses, as in "Name (ABC)", or just
            // the name when the code is empty. With frequency text the code is left out, as in
            // "Name - Spak".
            if (_freq == null || _freq.Length == 0)
            {
                if (string.IsNullOrEmpty(_code))
                {
                    return string.Format("{0}", _name);    
                }
                else
                {
                    return string.Format("{0} ({1})", _name, _code);
                }
            }
            return string.Format("{0} - {1}", _name, _freq); 
        }
    }
}
