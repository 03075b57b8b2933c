/*
 * Keeps one database row per stock transaction for a patient's drug, mapped through Castle
 * ActiveRecord. Each row holds a signed quantity, a transaction type, a script or batch number and
 * three dates. Static finders read rows back by script number, patient, drug, facility or date,
 * through NHibernate criteria or through HQL queries whose projected columns are copied by hand
 * into new objects. Within this class, records are saved through SmartSave, which takes the next
 * id from Utils.GetNextID when Id is 0 and inserts, and otherwise updates. Subtract, Addition and
 * AddTransaction build and save records, and whether a record has been reverted is read from the
 * year of DateReverted.
 */
namespace NorviDor
{
    using System;
    using System.Collections.Generic;
    using Castle.ActiveRecord;
    using NHibernate.Criterion;
    using Common;
    using Castle.ActiveRecord.Queries;
    using NHibernate.Type;
    using NorviDor.Models;

    [ActiveRecord()]
    public class VPB_History : ActiveRecordBase
    {
        #region instances

        // import sources
        private const string SACHET_IMPORT_SOURCE = "SACHET";

        /// <summary>
        /// These hold the values behind the three date properties. The getters return only the
        /// .Date part, so a RecordedDate set from DateTime.Now at 14:30 reads back as 00:00 of that
        /// day.
        /// </summary>
        private DateTime _RecordedDate;
        private DateTime _TransactionDate;
        private DateTime _DateReverted;

        /// <summary>
        /// new instance
        /// </summary>
        public VPB_History()
        {
            // DateReverted starts at Consts.EmptyDate rather than the DateTime default; Revert,
            // HasReverted and HasScriptImported judge reversion only from this value's year.
            this.DateReverted = Consts.EmptyDate;
        }
        #endregion

        #region fields

        /// <summary>
        /// history record id
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "VPB_HISTORY_ID")]
        public int Id { get; set; }

        /// <summary>
        /// transaction type
        /// </summary>
        [Property("TRANS_TYPE", Length = 3)]
        public string TransType { get; set; }

        /// <summary>
        /// script number
        /// </summary>
        [Property("SCRIPT_NUM", Length = 20)]
        public string ScriptNumber { get; set; }

        /// <summary>
        /// transaction date
        /// </summary>
        [Property("DATE_TRANS")]
        public DateTime TransactionDate
        {
            get { return _TransactionDate.Date; }
            set { _TransactionDate = value; }
        }

        /// <summary>
        /// date reverted
        /// </summary>
        [Property("DATE_REVERTED")]
        public DateTime DateReverted
        {
            get { return _DateReverted.Date; }
            set { _DateReverted = value; }
        }

        /// <summary>
        /// recorded date the transaction
        /// </summary>
        [Property("DATE_RECORDED")]
        public DateTime RecordedDate
        {
            get { return _RecordedDate.Date; }
            set { _RecordedDate = value; }
        }

        /// <summary>
        /// NorviDor patient id
        /// </summary>
        [Property("PPP_PAT_NUM")]
        public int PatientNumber { get; set; }

        /// <summary>
        /// Fred patient Id
        /// </summary>
        [Property("FRED_PAT_NUM")]
        public int FredPatientNumber { get; set; }

        /// <summary>
        /// patient Firstname
        /// </summary>
        [Property("FIRST_NAME", Length = 150)]
        public string FirstName { get; set; }

        /// <summary>
        /// patient Lastname
        /// </summary>
        [Property("LAST_NAME", Length = 150)]
        public string LastName { get; set; }

        /// <summary>
        /// Drug code
        /// </summary>
        [Property("DRUG_CODE", Length = 50)]
        public string DrugCode { get; set; }

        /// <summary>
        /// Drug name
        /// </summary>
        [Property("DRUG_NAME", Length = 250)]
        public string DrugName { get; set; }

        /// <summary>
        /// Drug generic name
        /// </summary>
        [Property("GENERIC_NAME", Length = 250)]
        public string GenericName { get; set; }

        /// <summary>
        /// Drug note
        /// </summary>
        [Property("NOTE", Length = 512)]
        public string Note { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        [Property("QTY")]
        public double Qty { get; set; }

        /// <summary>
        /// timeslot
        /// </summary>
        [Property("TIMESLOT")]
        public short Timeslot { get; set; }

        /// <summary>
        /// zeroed timeslot
        /// </summary>
        [Property("ZTIMESLOT")]
        public string zTimeslot { get; set; }

        /// <summary>
        /// ImportSource
        /// </summary>
        [Property("IMPORT_SOURCE")]
        public string ImportSource { get; set; }

        /// <summary>
        /// Revert transaction string
        /// </summary>
        public string Revert
        {
            get
            {
                // Year 1900 itself counts as unreverted both here and in HasReverted, so the
                // two always agree.
                if (this.DateReverted.Year <= 1900) { return "Revert"; }
                else { return "N/A"; }
            }
        }

        /// <summary>
        /// Transaction is reverted?
        /// </summary>
        public bool HasReverted
        {
            get
            {
                return this.DateReverted.Year > 1900;
            }
        }

        /// <summary>
        /// find VPB_History by Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static VPB_History FindById(int id)
        {
            return (VPB_History)VPB_History.FindByPrimaryKey(typeof(VPB_History), id);
        }

        /// <summary>
        /// find histories by script number
        /// </summary>
        /// <param name="scriptnum"></param>
        /// <returns></returns>
        public static VPB_History[] FindByScriptNumber(string scriptnum)
        {
            // Matches on the mapped property name ScriptNumber, not on the column name.
            return (VPB_History[])VPB_History.FindAllByProperty(typeof(VPB_History), "ScriptNumber", scriptnum);
        }

        /// <summary>
        /// has imported scriptnumber
        /// </summary>
        /// <param name="scriptNum"></param>
        /// <returns></returns>
        public static bool HasScriptImported(string scriptNum)
        {
            bool result = false;
            VPB_History[] histories = VPB_History.FindByScriptNumber(scriptNum);
            foreach (VPB_History history in histories)
            {
                // One unreverted record is enough: the loop stops at the first history whose
                // DateReverted year is at or below Consts.NULL_YEAR. A script whose records are
                // all reverted, or that has no records, reports false.
                if (history.DateReverted.Year <= Consts.NULL_YEAR)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// find by patient number and drug
        /// </summary>
        /// <param name="patnum"></param>
        /// <param name="drugCode"></param>
        /// <returns></returns>
        public static VPB_History[] FindByPatientNumberDrugCode(int patnum, string drugCode, string drugName)
        {
            // All three must be equal: patient number, drug code and drug name. The two-argument
            // overload further down drops the name test.
            return (VPB_History[])VPB_History.FindAll(typeof(VPB_History), Expression.And(
                Expression.And(
                    Expression.Eq("PatientNumber", patnum), Expression.Eq("DrugCode", drugCode)
                ), Expression.Eq("DrugName", drugName)));
        }

        /// <summary>
        /// find histories by patient number
        /// </summary>
        /// <param name="patnum"></param>
        /// <returns></returns>
        public static VPB_History[] FindByPatientNumber(int patnum)
        {
            // The only finder here that sorts its result, ascending by DrugCode.
            return (VPB_History[])VPB_History.FindAll(typeof(VPB_History),
                new Order[] { Order.Asc("DrugCode") },
                new ICriterion[] { Expression.Eq("PatientNumber", patnum) });
        }

        public static VPB_History[] FindByPatientNumberBeforePackDate(int patnum, DateTime packDate)
        {
            // Lt is strict, so a record whose TransactionDate equals packDate is left out.
            return (VPB_History[])VPB_History.FindAll(typeof(VPB_History), Expression.And(
                Expression.Eq("PatientNumber", patnum),
                Expression.Lt("TransactionDate", packDate)
                ));
        }

        /// <summary>
        /// find by patient number and drug
        /// </summary>
        /// <param name="patnum"></param>
        /// <param name="drugCode"></param>
        /// <returns></returns>
        public static VPB_History[] FindByPatientNumberDrugCode(int patnum, string drugCode)
        {
            return (VPB_History[])VPB_History.FindAll(typeof(VPB_History), Expression.And(
                Expression.Eq("PatientNumber", patnum), Expression.Eq("DrugCode", drugCode)));
        }

        /// <summary>
        /// find by drug code
        /// </summary>
        /// <param name="drugCode"></param>
        /// <returns></returns>
        public static VPB_History[] FindByDrugCode(string drugCode)
        {
            return (VPB_History[])VPB_History.FindAll(typeof(VPB_History),
                Expression.Eq("DrugCode", drugCode));
        }

        /// <summary>
        /// find by drug name and altname
        /// </summary>
        /// <param name="drugName"></param>
        /// <returns></returns>
        public static VPB_History[] FindByDrugName(string drugName, string altName)
        {
            // Both must match: DrugName equals drugName and GenericName equals altName.
            return (VPB_History[])VPB_History.FindAll(typeof(VPB_History), Expression.And(
                Expression.Eq("DrugName", drugName), Expression.Eq("GenericName", altName)
                ));
        }

        /// <summary>
        /// find packed patients within date for facility
        /// </summary>
        /// <param name="facilityId"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static VPB_History[] FindPackedPatientByFacilityDate(int facilityId, DateTime from, DateTime to)
        {
            // The facility's patients are loaded first only to collect their ids for the In test;
            // the false argument is passed through as is.
            PatientData[] patients = Patient.FindFacilityAllPatientData(facilityId, false);
            int[] patientIds = new int[patients.Length];
            for (int i = 0; i < patients.Length; i++)
            {
                patientIds[i] = patients[i].Id;
            }

            // Only PAK transactions count, and Between includes both the from and the to date.
            return (VPB_History[])VPB_History.FindAll(typeof(VPB_History), Expression.And(
                Expression.Eq("TransType", "PAK"), Expression.And(
                    Expression.In("PatientNumber", patientIds),
                    Expression.Between("TransactionDate", from, to))));
        }
        #endregion

        #region Methods

        public int SmartSave()
        {
            // Id 0 marks an unsaved record. Ids are assigned rather than generated by the
            // database, so the next value is taken before CreateAndFlush. Any other Id is treated
            // as existing and updated, so an object built with an Id that was never inserted goes
            // down the update path.
            if (this.Id == 0)
            {
                this.Id = Utils.GetNextID(Consts.KEY_VPB_HISTORY);
                this.CreateAndFlush();
            }
            else
            {
                this.UpdateAndFlush();
            }
            return this.Id;
        }

        /// <summary>
        /// True: record id exist
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal static bool IsExistingID(int id)
        {
            bool result = false;
            // The int id is formatted into the HQL text; a match returns one row holding the
            // projected Id, so a non-empty first row means the record exists.
            string strQuery = string.Format("select p.Id from VPB_History p where p.Id = {0}", id);
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(VPB_History), strQuery);
            object[][] objs = q.Execute();
            if (objs.Length > 0)
            {
                result = objs[0].Length > 0;
            }
            return result;
        }

        internal static VPB_History[] HistoriesByFacility(int facilityId, string drugCode)
        {
            // Joins each history to its patient through PatientNumber = pat.Id and keeps the rows
            // for the given facility; facilityId is formatted into the text, while drugCode is
            // bound to the ? parameter.
            string strQuery = string.Format(@"select p.Id, p.TransType, p.ScriptNumber, p.TransactionDate,
                    p.DateReverted, p.RecordedDate, p.PatientNumber, p.FredPatientNumber,
                    p.FirstName, p.LastName, p.DrugCode, p.DrugName, p.GenericName,
                    p.Note, p.Qty, p.Timeslot, p.zTimeslot, p.ImportSource
                    from VPB_History p, Patient pat 
                    where p.PatientNumber = pat.Id and pat.Facility.Id = {0} and p.DrugCode = ?", facilityId);
            SimpleQuery<object[]> query = new SimpleQuery<object[]>(typeof(VPB_History), strQuery, drugCode);
            object[][] result = query.Execute();

            List<VPB_History> histories = new List<VPB_History>();
            VPB_History history;
            // Each row is an object[] in select-list order, from os[0] Id through os[17]
            // ImportSource, so adding or moving a selected column means changing the indexes below
            // too.
            foreach (object[] os in result)
            {
                // These objects are built by hand rather than loaded by the session, so SmartSave
                // on one takes the update path whenever the copied Id is non-zero.
                history = new VPB_History();
                history.Id = Utils.ToI(os[0]);
                history.TransType = Utils.ToZ(os[1]);
                history.ScriptNumber = Utils.ToZ(os[2]);
                history.TransactionDate = Utils.toDT(os[3]);
                history.DateReverted = Utils.toDT(os[4]);
                history.RecordedDate = Utils.toDT(os[5]);
                history.PatientNumber = Utils.ToI(os[6]);
                history.FredPatientNumber = Utils.ToI(os[7]);
                history.FirstName = Utils.ToZ(os[8]);
                history.LastName = Utils.ToZ(os[9]);
                history.DrugCode = Utils.ToZ(os[10]);
                history.DrugName = Utils.ToZ(os[11]);
                history.GenericName = Utils.ToZ(os[12]);
                history.Note = Utils.ToZ(os[13]);
                history.Qty = Utils.toD(os[14]);
                history.Timeslot = Convert.ToInt16(os[15]);
                history.zTimeslot = Utils.ToZ(os[16]);
                history.ImportSource = Utils.ToZ(os[17]);
                histories.Add(history);
            }
            return histories.ToArray();
        }

        internal static VPB_History[] PatientBalanceHistories(int patientId, string drugCode, DateTime fromDate, DateTime toDate)
        {
            // Same projection and mapping as HistoriesByFacility, but for one patient and with
            // RecordedDate between the two dates. Both dates are formatted as yyyy-MM-dd, so any
            // time of day in fromDate or toDate is ignored, and between includes both ends.
            string strQuery = string.Format(@"select p.Id, p.TransType, p.ScriptNumber, p.TransactionDate,
                    p.DateReverted, p.RecordedDate, p.PatientNumber, p.FredPatientNumber,
                    p.FirstName, p.LastName, p.DrugCode, p.DrugName, p.GenericName,
                    p.Note, p.Qty, p.Timeslot, p.zTimeslot, p.ImportSource
                    from VPB_History p, Patient pat 
                    where p.PatientNumber = pat.Id and pat.Id = {0} and p.DrugCode = ?
                    and p.RecordedDate between '{1}' and '{2}'",
                    patientId, fromDate.ToString("yyyy-MM-dd"), toDate.ToString("yyyy-MM-dd")
                    );
            SimpleQuery<object[]> query = new SimpleQuery<object[]>(typeof(VPB_History), strQuery, drugCode);
            object[][] result = query.Execute();

            List<VPB_History> histories = new List<VPB_History>();
            VPB_History history;
            foreach (object[] os in result)
            {
                history = new VPB_History();
                history.Id = Utils.ToI(os[0]);
                history.TransType = Utils.ToZ(os[1]);
                history.ScriptNumber = Utils.ToZ(os[2]);
                history.TransactionDate = Utils.toDT(os[3]);
                history.DateReverted = Utils.toDT(os[4]);
                history.RecordedDate = Utils.toDT(os[5]);
                history.PatientNumber = Utils.ToI(os[6]);
                history.FredPatientNumber = Utils.ToI(os[7]);
                history.FirstName = Utils.ToZ(os[8]);
                history.LastName = Utils.ToZ(os[9]);
                history.DrugCode = Utils.ToZ(os[10]);
                history.DrugName = Utils.ToZ(os[11]);
                history.GenericName = Utils.ToZ(os[12]);
                history.Note = Utils.ToZ(os[13]);
                history.Qty = Utils.toD(os[14]);
                history.Timeslot = Convert.ToInt16(os[15]);
                history.zTimeslot = Utils.ToZ(os[16]);
                history.ImportSource = Utils.ToZ(os[17]);
                histories.Add(history);
            }
            return histories.ToArray();
        }

        /// <summary>
        /// is in medication history
        /// </summary>
        /// <param name="patientNumber"></param>
        /// <param name="drugCode"></param>
        /// <param name="packStartDate"></param>
        /// <returns></returns>
        internal static bool IsInHistory(int patientNumber, string drugCode, DateTime packStartDate, ref short timeslot)
        {
            bool result = false;
            string strQuery = "";

            // A timeslot of -1 means any timeslot; any other value adds a test, e.g. 3 adds
            // p.Timeslot = 3. Both forms look for records on or after packStartDate whose
            // DateReverted is at or before 1900-01-01, the unreverted ones.
            if (timeslot == -1)
            {
                strQuery = string.Format(@"select p.Id from VPB_History p where p.PatientNumber = {0} and p.DrugCode = ? 
            and p.TransactionDate >= '{1}' and p.DateReverted <= '1900-01-01'",
                    patientNumber, packStartDate.ToString("yyyy-MM-dd"));
            }
            else
            {
                strQuery = string.Format(@"select p.Id from VPB_History p where p.PatientNumber = {0} and p.DrugCode = ? 
            and p.TransactionDate >= '{1}' and p.DateReverted <= '1900-01-01' and p.Timeslot = {2}",
                    patientNumber, packStartDate.ToString("yyyy-MM-dd"), timeslot);
            }
            SimpleQuery<Object> q = new SimpleQuery<object>(typeof(VPB_History), strQuery, drugCode);
            // Execute hands back the matching ids as an object; when it is an array, any element
            // means a matching record was found, and false stays otherwise.
            object obj = q.Execute();
            Type objType = obj.GetType();
            if (objType.IsArray)
            {
                object[] objs = (object[])obj;
                if (objs.Length > 0) { result = true; }
            }
            return result;
        }

        public string cuiDrugName
        {
            get
            {
                // GenericName and DrugName must not be null. With a generic name, GenericName
                // "Abc" and DrugName "xyz" give "abc - XYZ"; with an empty generic name the result
                // is just "XYZ".
                return this.GenericName.Length == 0 ? Utils.ToZ(string.Format("{0}", this.DrugName.ToUpper())) :
                    Utils.ToZ(string.Format("{0} - {1}", this.GenericName.ToLower(), this.DrugName.ToUpper()));
            }
        }

        public static VPB_History Subtract(Patient patient, Prescription p,
            DateTime adminDate, string adminTime, short timeslot, double dose, SmartmedDATFile datfile,
            bool forSachet=true)
        {
            // Nothing is saved and null is returned when the time text is blank or the dose is
            // zero or negative; adminTime itself must not be null, because Trim is called on it.
            if (string.IsNullOrEmpty(adminTime.Trim()) || dose <= 0) { return null; }

            VPB_History h = new VPB_History();
            h.DrugCode = p.DrugCode;
            h.DrugName = p.DrugName;
            h.FirstName = patient.Firstname;
            h.FredPatientNumber = patient.FredPatientId;
            h.GenericName = p.AltName;
            h.LastName = patient.Lastname;
            h.PatientNumber = patient.Id;
            h.RecordedDate = DateTime.Now;
            // The script number column holds the DAT file's batch number, so every record made
            // from one file shares it.
            h.ScriptNumber = datfile.BatchNumber.ToString();
            h.TransactionDate = adminDate;
            h.TransType = Consts.VPB_PACKING;
            // Stored as a negative quantity: a dose of 1.5 becomes Qty -1.5, while Addition stores
            // the same dose as 1.5.
            h.Qty = dose * -1;
            h.Timeslot = timeslot;
            h.zTimeslot = adminTime;
            // With forSachet false, ImportSource stays unset.
            if (forSachet)
            {
                // imported from sachets
                h.ImportSource = VPB_History.SACHET_IMPORT_SOURCE;
            }
            h.SmartSave();
            return h;
        }

        public static VPB_History Addition(Patient patient, Prescription p,
            DateTime adminDate, string adminTime, short timeslot, double dose, SmartmedDATFile datfile)
        {
            // Same guard as Subtract: a blank time or a non-positive dose returns null without
            // saving.
            if (string.IsNullOrEmpty(adminTime.Trim()) || dose <= 0) { return null; }

            VPB_History h = new VPB_History();
            h.DrugCode = p.DrugCode;
            h.DrugName = p.DrugName;
            h.FirstName = patient.Firstname;
            h.FredPatientNumber = patient.FredPatientId;
            h.GenericName = p.AltName;
            h.LastName = patient.Lastname;
            h.PatientNumber = patient.Id;
            h.RecordedDate = DateTime.Now;
            h.ScriptNumber = datfile.BatchNumber.ToString();
            h.TransactionDate = adminDate;
            h.TransType = Consts.VPB_PACKING;
            h.Qty = dose;
            h.Timeslot = timeslot;
            h.zTimeslot = adminTime;

            // imported from sachets
            h.ImportSource = VPB_History.SACHET_IMPORT_SOURCE;

            h.SmartSave();
            return h;
        }

        /// <summary>
        /// Records a transaction with the caller's type and date and takes the drug details from
        /// the balance. The quantity is stored exactly as passed, so the caller chooses its sign.
        /// Timeslot keeps its default of 0, ImportSource is not set, and nothing is returned.
        /// </summary>
        public static void AddTransaction(
            string transType, DateTime transDate,
            Patient patient, VPB_Balance balance, string scriptNum, double qty, string note)
        {
            VPB_History h = new VPB_History();
            h.TransType = transType;
            h.TransactionDate = transDate;
            h.RecordedDate = DateTime.Now;
            h.FredPatientNumber = patient.FredPatientId;
            h.FirstName = patient.Firstname;
            h.LastName = patient.Lastname;
            h.DrugCode = balance.DrugCode;
            h.DrugName = balance.DrugName;
            h.GenericName = balance.GenericName;
            h.ScriptNumber = scriptNum;
            h.Qty = qty;
            h.Note = note;
            h.PatientNumber = patient.Id;
            h.SmartSave();
        }

        #endregion

    }
}
