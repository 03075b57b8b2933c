/*
 * Keeps one patient record in the database through Castle ActiveRecord on NHibernate, and links it
 * to a doctor, a facility and a lazily loaded list of foils. The profile checks and the medicine
 * methods walk those foils and their prescriptions. Static finders fetch whole Patient objects
 * with NHibernate criteria. The PatientData finders instead run HQL projections and copy each
 * returned object[] row into a PatientData by column position. SmartSave takes a key from a
 * counter before the first insert. The doNotCrashMeds buffer is filled by the HasNotToBeCrushedMed
 * getter and read back by DoNotCrushMedications, so that getter must run first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using Castle.ActiveRecord.Queries;
using NorviDor.Properties;
using NorviDor.Models;
using Newtonsoft.Json;

namespace NorviDor
{
    /// <summary>
    /// Mapped by ActiveRecord with default naming, so the table and unnamed columns take their
    /// names from the class and its properties. Only members carrying Property, BelongsTo, HasMany
    /// or PrimaryKey attributes are persisted.
    /// </summary>
    [ActiveRecordAttribute()]
    public class Patient : ActiveRecordBase
    {
        /// <summary>
        /// The key type is Assigned, so NHibernate never generates it. A new patient must get its
        /// id from code, which SmartSave does through Utils.GetNextID, before CreateAndFlush runs.
        /// </summary>
        [PrimaryKeyAttribute(PrimaryKeyType.Assigned, "patId")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Many-to-one join on column doc_patId. JsonIgnore keeps the doctor object out of
        /// Newtonsoft output; DoctorFullname and DoctorPhone read it as plain strings instead.
        /// </summary>
        [BelongsTo("doc_patId")]
        [JsonIgnore()]
        public Doctor Doctor
        {
            get { return doctor; }
            set { doctor = value; }
        }

        [BelongsTo("fac_patId")]
        [JsonIgnore()]
        public Facility Facility
        {
            get { return facility; }
            set { facility = value; }
        }

        /// <summary>
        /// Inverse means the Foil side writes the patId column, so adding a Foil here without
        /// setting its patient does not link it. Lazy means the list loads on first access, which
        /// needs an open session. SaveUpdate cascades saves and updates of this patient to its
        /// foils, but not deletes.
        /// </summary>
        [JsonIgnore()]
        [HasMany(typeof(Foil), Table = "Foil", ColumnKey = "patId", Inverse = true, Lazy = true, Cascade = ManyRelationCascadeEnum.SaveUpdate)]
        public System.Collections.IList Foils
        {
            get { return foils; }
            set { foils = value; }
        }

        /// <summary>
        /// Has no mapping attribute, so the list lives only in memory and is never loaded or saved
        /// with the patient.
        /// </summary>
        [JsonIgnore()]
        public System.Collections.Generic.List<PatientDocument> Documents
        {
            get { return documents; }
            set { documents = value; }
        }

        /// <summary>
        /// Stored in column LINKEDPHYDB, which holds at most 4 characters.
        /// </summary>
        [Property("LINKEDPHYDB", Length = 4)]
        public string LinkedPharmacyDatabase { get; set; }

        /// <summary>
        /// The HQL finders below filter with p.Status = 1 for active patients. The constructor
        /// starts every new patient as true.
        /// </summary>
        [Property()]
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }

        [Property()]
        public DateTime? Dob
        {
            get { return dob; }
            set { dob = value; }
        }

        [Property()]
        public DateTime? PhotoTakenDate
        {
            get { return photoTakenDate; }
            set { photoTakenDate = value; }
        }

        [Property(Length = 32)]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        [Property(Length = 100)]
        public string Firstname
        {
            get { return firstname; }
            set { firstname = value; }
        }

        [Property(Length = 100)]
        public string Lastname
        {
            get { return lastname; }
            set { lastname = value; }
        }

        [Property(Length = 1)]
        public string Gender
        {
            get { return gender; }
            set { gender = value; }
        }

        [Property(Length = 250)]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        [Property(Length = 100)]
        public string Suburb
        {
            get { return suburb; }
            set { suburb = value; }
        }

        [Property(Length = 32)]
        public string State
        {
            get { return state; }
            set { state = value; }
        }

        [Property(Length = 6)]
        public string Postcode
        {
            get { return postcode; }
            set { postcode = value; }
        }

        [Property(Length = 32)]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        [Property(Length = 32)]
        public string Telephone
        {
            get { return telephone; }
            set { telephone = value; }
        }

        [Property(Length = 32)]
        public string Room
        {
            get { return room; }
            set { room = value; }
        }

        [Property(Length = 250)]
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        [Property(Length = 120)]
        public string Contact
        {
            get { return contact; }
            set { contact = value; }
        }

        /// <summary>
        /// Has no mapping attribute and reads and writes the same contact field as Contact. A value
        /// set through CarerName is therefore saved in the Contact column, and the two can never
        /// differ.
        /// </summary>
        public string CarerName
        {
            get { return contact; }
            set { contact = value; }
        }

        [Property(Length = 120)]
        public string Chemist
        {
            get { return chemist; }
            set { chemist = value; }
        }

        [Property(Length = 250)]
        public string Allergies
        {
            get { return allergies; }
            set { allergies = value; }
        }

        [Property(Length = 512)]
        public string AdverseReactions
        {
            get { return adverseReactions; }
            set { adverseReactions = value; }
        }
        /// <summary>
        /// Unmapped and read-only. With allergies "Penicillin" it returns "Allergies: Penicillin",
        /// and with null allergies it returns "Allergies: ", because String.Format writes null as
        /// empty.
        /// </summary>
        public string zAllergies
        {
            get { return string.Format("Allergies: {0}", allergies); }
        }


        [Property(Length = 32)]
        public string Concession
        {
            get { return concession; }
            set { concession = value; }
        }

        [Property(Length = 32)]
        public string Heading1
        {
            get { return heading1; }
            set { heading1 = value; }
        }

        [Property(Length = 32)]
        public string Heading2
        {
            get { return heading2; }
            set { heading2 = value; }
        }

        [Property(Length = 32)]
        public string Heading3
        {
            get { return heading3; }
            set { heading3 = value; }
        }

        [Property(Length = 32)]
        public string Heading4
        {
            get { return heading4; }
            set { heading4 = value; }
        }

        /// <summary>
        /// Stored as a binary blob of up to 5,000,000 bytes. It is excluded from JSON, so
        /// serialized patients carry no image data.
        /// </summary>
        [Property(ColumnType = "BinaryBlob", Length = 5000000)]
        [JsonIgnore()]
        public byte[] Photo
        {
            get { return photo; }
            set { photo = value; }
        }

        [Property(Length = 1024)]
        public string Diagnosis
        {
            get { return diagnosis; }
            set { diagnosis = value; }
        }

        /// <summary>
        /// Stored in column MAXITEM as a 16-bit value.
        /// </summary>
        [Property("MAXITEM")]
        public short MaxItemPerBlister { get; set; }

        [Property()]
        public DateTime? DateLastChecked { get; set; }

        [Property()]
        public int? CheckedByUser { get; set; }

        /// <summary>
        /// The setter is private, so code outside this class changes the stored flag only through
        /// IsDirty.
        /// </summary>
        [Property()]
        public string NeedCheck { get; private set; }

        /// <summary>
        /// True only when NeedCheck parses to a number above zero: null or "" gives false, and "1"
        /// gives true. Text that is not an integer makes int.Parse throw a FormatException. The
        /// setter writes "1" for true and "0" for false.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                int tmp = string.IsNullOrEmpty(NeedCheck) ? 0 : int.Parse(NeedCheck);
                return tmp > 0;
            }
            set { NeedCheck = value ? "1" : "0"; }

        }
        #region Finders
        public static Patient FindById(int id)
        {
            return (Patient)FindByPrimaryKey(typeof(Patient), id);
        }
        public static Patient[] FindByIdByProperty(int id)
        {
            return (Patient[])FindAllByProperty(typeof(Patient), "Id", id);
        }
        /// <summary>
        /// Filters on the mapped FredPatientId property and returns every match as an array, which
        /// is empty when none match.
        /// </summary>
        public static Patient[] FindByFredPatientId(int fredPatientId)
        {
            return (Patient[])FindAllByProperty(typeof(Patient), "FredPatientId", fredPatientId);
        }

        /// <summary>
        /// Same filter as FindByFredPatientId, but only the first match comes back.
        /// GetDrugDirection tests the result for null before using it.
        /// </summary>
        public static Patient FindByFredPatientNumber(int fredPatientId)
        {
            return (Patient)FindFirst(typeof(Patient), Restrictions.Eq("FredPatientId", fredPatientId));
        }

        public static Patient[] FindByLastname(string lastname)
        {
            return (Patient[])FindAllByProperty(typeof(Patient), "Lastname", lastname);
        }
        /// <summary>
        /// Compares the Doctor association, so it matches on the doctor's key.
        /// </summary>
        public static Patient[] FindByDoctor(Doctor doc)
        {
            return (Patient[])FindAllByProperty(typeof(Patient), "Doctor", doc);
        }
        /// <summary>Used when moving patient</summary>
        public static Patient[] FindByFistNameAndLastName(string firstName, string lastName)
        {
            // Both names must be equal, not just similar, and each is compared as given.
            return (Patient[])FindAll(typeof(Patient), Restrictions.And(Restrictions.Eq("Firstname", firstName), Restrictions.Eq("Lastname", lastName)));
        }

        /// <summary>Used when finding palliative care</summary>
        public static Patient[] FindByFistNameOrLastName(string name)
        {
            // Prefix match on either name: "Sm" becomes the pattern "Sm%", which finds "Smith" as
            // a last name as well as "Smyth" as a first name. Case sensitivity follows the
            // database collation.
            return (Patient[])FindAll(typeof(Patient), Restrictions.Or(Restrictions.Like("Firstname", name, MatchMode.Start), Restrictions.Like("Lastname", name, MatchMode.Start)));
        }

        public static Patient[] FindByFacility(Facility fac)
        {
            return (Patient[])FindAll(typeof(Patient), Restrictions.And(Restrictions.Like("Facility", fac), Restrictions.Like("Status", true)));
        }

        /// <summary>
        /// Both branches sort by the Facility association and then Lastname. With showInactive
        /// false, only rows with Status true come back; with true, all rows come back.
        /// </summary>
        public static Patient[] FindAll(bool showInactive)
        {
            if (!showInactive)
                return (Patient[])FindAll(typeof(Patient), new Order[] { Order.Asc("Facility"), Order.Asc("Lastname") }, Restrictions.Eq("Status", true));
            else
                return (Patient[])FindAll(typeof(Patient), new Order[] { Order.Asc("Facility"), Order.Asc("Lastname") });
        }

        #region PatientData

        /// <summary>
        /// Columns 0 to 12 of the select list are copied by position in the loop below, so adding,
        /// removing or reordering a selected column means changing every index after it.
        /// </summary>
        public static PatientData[] FindAllPatientData(bool showInactive, bool sortByRoom)
        {
            string hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, " +
                " p.Status, p.InHospital, p.Deceased, p.LastMedChange, p.Notes, p.DateLastChecked " +
                "from Patient p  where p.Status = 1 ";
            // Replaces the whole statement, not only the where clause, so the Status filter is
            // gone and every patient is returned.
            if (showInactive)
            {
                hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility, " +
                    " p.Status, p.InHospital, p.Deceased, p.LastMedChange, p.Notes, p.DateLastChecked " +
                    "from Patient p ";
            }
            // Both orderings group by facility name first; sortByRoom only adds Room before the
            // case-insensitive last-name and first-name keys.
            if (sortByRoom)
            {
                hql += " Order by p.Facility.Name, p.Room, Upper(p.Lastname), Upper(p.Firstname)";
            }
            else
            {
                hql += " Order by p.Facility.Name, Upper(p.Lastname), Upper(p.Firstname)";
            }

            // With a multi-column select, each result row is an object[] in select order, and
            // Execute returns them as a jagged array.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql);

            object[][] result = q.Execute();
            List<PatientData> data = new List<PatientData>();
            foreach (object[] item in result)
            {
                PatientData pd = new PatientData();
                // Id is unboxed straight to int. First name, last name and facility name are read
                // with ToString and no null check, so every returned row needs them set. The other
                // text columns pass through Utils.ToZ.
                pd.Id = (int)item[0];
                pd.Title = Utils.ToZ(item[1]);
                pd.FirstName = item[2].ToString();
                pd.LastName = item[3].ToString();
                pd.Room = Utils.ToZ(item[4]);
                pd.Telephone = Utils.ToZ(item[5]);
                pd.FacilityName = item[6].ToString();
                pd.Status = item[7].ToString();
                // A flag counts as set only when Utils.ToI gives exactly 1.
                pd.InHospital = Utils.ToI(item[8]) == 1;
                pd.Deceased = Utils.ToI(item[9]) == 1;
                pd.LastMedChange = Utils.toDT(item[10]);
                pd.Notes = Utils.ToZ(item[11]);
                pd.LastChecked = Utils.toDT(item[12]);
                data.Add(pd);
            }
            return data.ToArray();

        }

        public static PatientData[] FindAllPatientData(bool showInactive, string patName, bool sortByRoom)
        {
            // Upper-cases the search text and appends a wildcard, so "sm" becomes "SM%". Compared
            // against upper(Lastname) and upper(Firstname), this matches regardless of case. A
            // null patName throws here.
            string namePattern = patName.ToUpper() + "%";
            // The parentheses around the two like tests make Status = 1 apply to both. Without
            // them an inactive patient whose first name matched would slip through.
            string hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, " +
                " p.Status, p.LastMedChange, p.Notes, p.DateLastChecked " +
                "from Patient p  where p.Status = 1  and (upper(p.Lastname) like ? or upper(p.Firstname) like ? )";
            if (showInactive)
            {
                hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility, " +
                    " p.Status, p.LastMedChange, p.Notes, p.DateLastChecked " +
                    "from Patient p  where upper(p.Lastname) like ? or upper(p.Firstname) like ? ";
            }
            if (sortByRoom)
            {
                hql += " order by p.Facility.Name,p.Room, Upper(p.Lastname), Upper(p.Firstname)";
            }
            else
            {
                hql += " Order by p.Facility.Name, Upper(p.Lastname), Upper(p.Firstname)";
            }
            // The two ? markers are bound in order, and both receive the same namePattern.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql, namePattern, namePattern);

            object[][] result = q.Execute();
            List<PatientData> data = new List<PatientData>();
            foreach (object[] item in result)
            {
                PatientData pd = new PatientData();
                pd.Id = (int)item[0];
                pd.Title = Utils.ToZ(item[1]);
                pd.FirstName = item[2].ToString();
                pd.LastName = item[3].ToString();
                pd.Room = Utils.ToZ(item[4]);
                pd.Telephone = Utils.ToZ(item[5]);
                pd.FacilityName = item[6].ToString();
                pd.Status = item[7].ToString();
                // This select has no InHospital or Deceased, so LastMedChange, Notes and
                // DateLastChecked sit at positions 8, 9 and 10 rather than 10, 11 and 12 as in the
                // overload above.
                pd.LastMedChange = Utils.toDT(item[8]);
                pd.Notes = Utils.ToZ(item[9]);
                pd.LastChecked = Utils.toDT(item[10]);
                data.Add(pd);
            }
            return data.ToArray();

        }

        /// <summary>
        /// Combines the name prefix search with one facility. facId is an int written into the HQL
        /// text, while the name goes through parameters. Only columns 0 to 7 are selected, so the
        /// date and note fields of each PatientData stay unset.
        /// </summary>
        public static PatientData[] FindFacilityPatientData(bool showInactive, int facId, string patName, bool sortByRoom)
        {
            string namePattern = patName.ToUpper() + "%";
            string hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, p.Status from Patient p " +
                " where p.Status = 1  and (upper(p.Lastname) like ? or upper(p.Firstname) like ? )" +
                " and p.Facility.Id = " + facId;
            if (showInactive)
            {
                hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility, p.Status from Patient p " +
                    " where (upper(p.Lastname) like ? or upper(p.Firstname) like ? ) " +
                    " and p.Facility.Id = " + facId;
            }
            if (sortByRoom)
            {
                hql += " Order by p.Facility.Name, p.Room, Upper(p.Lastname), Upper(p.Firstname)";
            }
            else
            {
                hql += " Order by p.Facility.Name, Upper(p.Lastname), Upper(p.Firstname)";
            }


            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql, namePattern, namePattern);

            object[][] result = q.Execute();
            List<PatientData> data = new List<PatientData>();
            foreach (object[] item in result)
            {
                PatientData pd = new PatientData();
                pd.Id = (int)item[0];
                pd.Title = Utils.ToZ(item[1]);
                pd.FirstName = item[2].ToString();
                pd.LastName = item[3].ToString();
                pd.Room = Utils.ToZ(item[4]);
                pd.Telephone = Utils.ToZ(item[5]);
                pd.FacilityName = item[6].ToString();
                pd.Status = item[7].ToString();
                data.Add(pd);
            }
            return data.ToArray();
        }

        /// <summary>
        /// Looks up one active patient by id through a projection rather than loading the entity.
        /// </summary>
        public static PatientData FindPatientData(int patientId)
        {

            string hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, " +
                " p.Status from Patient p " +
                " where p.Status = 1  and p.Id = " + patientId;


            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql);

            object[][] result = q.Execute();
            List<PatientData> data = new List<PatientData>();
            foreach (object[] item in result)
            {
                PatientData pd = new PatientData();
                pd.Id = (int)item[0];
                pd.Title = Utils.ToZ(item[1]);
                pd.FirstName = item[2].ToString();
                pd.LastName = item[3].ToString();
                pd.Room = Utils.ToZ(item[4]);
                pd.Telephone = Utils.ToZ(item[5]);
                pd.FacilityName = item[6].ToString();
                pd.Status = item[7].ToString();
                data.Add(pd);
            }
            // Null comes back both when no patient has this id and when the patient exists but
            // Status is not 1. When rows do come back, only the first is used.
            if (data.Count == 0) return null;
            return data[0];
        }

        /// <summary>
        /// Lists one facility's patients, with the same columns and row mapping as the first
        /// FindAllPatientData except for DateLastChecked. showInactive drops only the Status test;
        /// the facility test stays.
        /// </summary>
        public static PatientData[] FindFacilityPatients(bool showInactive, int facilityID, bool sortByRoom)
        {
            string hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, p.Status, " +
                " p.InHospital, p.Deceased, p.LastMedChange, p.Notes from Patient p " +
                " where p.Status = 1  and p.Facility.Id= " + facilityID.ToString();
            if (showInactive)
            {
                hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, p.Status, " +
                    " p.InHospital, p.Deceased, p.LastMedChange, p.Notes from Patient p " +
                    " where p.Facility.Id= " + facilityID.ToString();
            }
            if (sortByRoom)
            {
                hql += " Order by p.Facility.Name, p.Room, Upper(p.Lastname), Upper(p.Firstname)";
            }
            else
            {
                hql += " Order by p.Facility.Name, Upper(p.Lastname), Upper(p.Firstname)";
            }

            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql);

            object[][] result = q.Execute();
            List<PatientData> data = new List<PatientData>();
            foreach (object[] item in result)
            {
                PatientData pd = new PatientData();
                pd.Id = (int)item[0];
                pd.Title = Utils.ToZ(item[1]);
                pd.FirstName = item[2].ToString();
                pd.LastName = item[3].ToString();
                pd.Room = Utils.ToZ(item[4]);
                pd.Telephone = Utils.ToZ(item[5]);
                pd.FacilityName = item[6].ToString();
                pd.Status = item[7].ToString();
                pd.InHospital = Utils.ToI(item[8]) == 1;
                pd.Deceased = Utils.ToI(item[9]) == 1;
                pd.LastMedChange = Utils.toDT(item[10]);
                pd.Notes = Utils.ToZ(item[11]);
                data.Add(pd);
            }
            return data.ToArray();

        }
        /// <summary>
        /// Same columns, filter switch and ordering as FindFacilityPatients, but keyed on the
        /// doctor's id instead of the facility's.
        /// </summary>
        public static PatientData[] FindDoctorPatients(bool showInactive, int doctorId, bool sortByRoom)
        {
            string hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, p.Status, " +
                " p.InHospital, p.Deceased, p.LastMedChange, p.Notes from Patient p " +
                " where p.Status = 1  and p.Doctor.Id= " + doctorId.ToString();
            if (showInactive)
            {
                hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, p.Status, " +
                    " p.InHospital, p.Deceased, p.LastMedChange, p.Notes from Patient p " +
                    " where p.Doctor.Id= " + doctorId.ToString();
            }
            if (sortByRoom)
            {
                hql += " Order by p.Facility.Name, p.Room, Upper(p.Lastname), Upper(p.Firstname)";
            }
            else
            {
                hql += " Order by p.Facility.Name, Upper(p.Lastname), Upper(p.Firstname)";
            }


            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql);

            object[][] result = q.Execute();
            List<PatientData> data = new List<PatientData>();
            foreach (object[] item in result)
            {
                PatientData pd = new PatientData();
                pd.Id = (int)item[0];
                pd.Title = Utils.ToZ(item[1]);
                pd.FirstName = item[2].ToString();
                pd.LastName = item[3].ToString();
                pd.Room = Utils.ToZ(item[4]);
                pd.Telephone = Utils.ToZ(item[5]);
                pd.FacilityName = item[6].ToString();
                pd.Status = item[7].ToString();
                pd.InHospital = Utils.ToI(item[8]) == 1;
                pd.Deceased = Utils.ToI(item[9]) == 1;
                pd.LastMedChange = Utils.toDT(item[10]);
                pd.Notes = Utils.ToZ(item[11]);
                data.Add(pd);
            }
            return data.ToArray();

        }

        /// <summary>Returns the patient on the supplied drug.  This includes patients who were on it at some stage, and was either deleted or changed.</summary>
        public static PatientData[] FindPatientsOnThisDrug(int facilityId, string drugcode, bool sortByRoom)
        {
            // We want to guarantee no duplicates
            List<string> ids = new List<string>();

            // First pass: patients who have a prescription with this drug code on one of their
            // foils. Prescription, Foil and Patient are joined through the where clause. Each
            // match yields one row, so a patient with the code on two foils appears twice.
            string hql = @"select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,
                 p.Facility.Name, p.Status, d.Dir, d.DateDispensed 
                 from Prescription d, Foil f, Patient p 
                 where (upper(d.DrugCode) = ?) 
                 and d.Foil.Id = f.Id and f.Patient.Id  = p.Id  ";
            // A facilityId of 0 or less leaves out the facility test, which searches every
            // facility.
            if (facilityId > 0)
            {
                hql = string.Format(@"{0}  and p.Facility.Id = {1} ", hql, facilityId);
            }
            if (sortByRoom)
            {
                hql += " Order by p.Facility.Name, p.Room, Upper(p.Lastname), Upper(p.Firstname)";
            }
            else
            {
                hql += " order by p.Facility.Name, Upper(p.Lastname), Upper(p.Firstname)";
            }


            // Both sides are upper-cased (upper() in HQL, ToUpper here), so "abc1" matches a
            // stored "ABC1".
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql, drugcode.ToUpper());

            object[][] result = q.Execute();
            List<PatientData> data = new List<PatientData>();
            foreach (object[] item in result)
            {
                PatientData pd = new PatientData();
                pd.Id = (int)item[0];
                pd.Title = Utils.ToZ(item[1]);
                pd.FirstName = item[2].ToString();
                pd.LastName = item[3].ToString();
                pd.Room = Utils.ToZ(item[4]);
                pd.Telephone = Utils.ToZ(item[8]);
                pd.FacilityName = item[6].ToString();
                pd.Status = item[7].ToString();
                pd.EventDate = Utils.toDT(item[9]);
                // Every current prescription row is tagged "Add", with EventDate taken from
                // DateDispensed at column 9.
                pd.Action = "Add";
                data.Add(pd);
                ids.Add(pd.CompareKey);
            }
            // Now go find the deleted ones
            hql = @"select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone, p.Facility.Name, p.Status, f.ModDate, f.State 
 from MedChangeHistory f, Patient p 
 where (upper(f.Dcode) = ?) 
 and f.Patient.Id  = p.Id  ";
            if (facilityId > 0)
            {
                hql = string.Format(@"{0}  and p.Facility.Id = {1} ", hql, facilityId);
            }
            if (sortByRoom)
            {
                hql += " Order by p.Facility.Name, p.Room, Upper(p.Lastname), Upper(p.Firstname)";
            }
            else
            {
                hql += " order by p.Facility.Name, Upper(p.Lastname), Upper(p.Firstname)";
            }


            // Second pass: change-history rows for the same code, with the same facility filter
            // and ordering. Here ModDate is column 8 and the history State code is column 9.
            q = new SimpleQuery<object[]>(typeof(Patient), hql, drugcode.ToUpper());

            result = q.Execute();
            int id;
            string action;
            foreach (object[] item in result)
            {
                // A history row is skipped when ids already holds the key formed from the patient
                // id and the state code; patient 42 with state "D" gives "42_D". Each row that is
                // added puts its own CompareKey in ids, so repeats within this pass are dropped
                // too.
                id = (int)item[0];
                action = item[9].ToString();
                if (!ids.Contains(string.Format("{0}_{1}", id, action)))
                {
                    PatientData pd = new PatientData();
                    pd.Id = id;
                    pd.Title = Utils.ToZ(item[1]);
                    pd.FirstName = item[2].ToString();
                    pd.LastName = item[3].ToString();
                    pd.Room = Utils.ToZ(item[4]);
                    pd.Telephone = "";
                    pd.FacilityName = item[6].ToString();
                    pd.Status = item[7].ToString();
                    pd.EventDate = Utils.toDT(item[8]);
                    // History states map as N to "Add", U to "Changed" and D to "Deleted"; any
                    // other code leaves Action empty. Telephone is always blank for these rows.
                    if (action == "N")
                    {
                        pd.Action = "Add";
                    }
                    else if (action == "U")
                    {
                        pd.Action = "Changed";
                    }
                    else if (action == "D")
                    {
                        pd.Action = "Deleted";
                    }
                    else
                    {
                        pd.Action = "";
                    }
                    
                    data.Add(pd);
                    ids.Add(pd.CompareKey);
                }
            }
            ids.Clear();
            ids = null;
            // All prescription rows come first, then all history rows. Each block is sorted on its
            // own, so the array as a whole is not in one sorted order.
            return data.ToArray();

        }
        /// <summary>
        /// Lists active patients of one facility, leaving out those flagged InHospital. Only
        /// columns 0 to 7 are copied, as in FindFacilityPatientData.
        /// </summary>
        public static PatientData[] FindFacilityPatientData(int facilityId, bool sortByRoom)
        {
            string hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone, p.Facility.Name, p.Status from Patient p " +
                "where p.InHospital in (null, 0) and  p.Status = 1 and p.Facility.Id = " + facilityId;
            if (sortByRoom)
            {
                // Only one facility is in the result, so no facility-name key is needed. Room, if
                // chosen, comes first, then the case-insensitive name keys.
                hql += " order by p.Room, Upper(p.Lastname), Upper(p.Firstname) ";
            }
            else
            {
                hql += " order by Upper(p.Lastname), Upper(p.Firstname) ";
            }
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql);

            object[][] result = q.Execute();
            List<PatientData> data = new List<PatientData>();
            foreach (object[] item in result)
            {
                PatientData pd = new PatientData();
                pd.Id = (int)item[0];
                pd.Title = Utils.ToZ(item[1]);
                pd.FirstName = item[2].ToString();
                pd.LastName = item[3].ToString();
                pd.Room = Utils.ToZ(item[4]);
                pd.Telephone = Utils.ToZ(item[5]);
                pd.FacilityName = item[6].ToString();
                pd.Status = item[7].ToString();
                data.Add(pd);
            }
            return data.ToArray();
        }

        /// <summary>
        /// Same as the overload above but without the Status and InHospital tests, so inactive and
        /// hospitalised patients of the facility are included.
        /// </summary>
        public static PatientData[] FindFacilityAllPatientData(int facilityId, bool sortByRoom)
        {
            string hql = "select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone, p.Facility.Name, p.Status from Patient p " +
                "where p.Facility.Id = " + facilityId;
            if (sortByRoom)
            {
                hql += " order by p.Room, Upper(p.Lastname), Upper(p.Firstname) ";
            }
            else
            {
                hql += " order by Upper(p.Lastname), Upper(p.Firstname) ";
            }
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql);

            object[][] result = q.Execute();
            List<PatientData> data = new List<PatientData>();
            foreach (object[] item in result)
            {
                PatientData pd = new PatientData();
                pd.Id = (int)item[0];
                pd.Title = Utils.ToZ(item[1]);
                pd.FirstName = item[2].ToString();
                pd.LastName = item[3].ToString();
                pd.Room = Utils.ToZ(item[4]);
                pd.Telephone = Utils.ToZ(item[5]);
                pd.FacilityName = item[6].ToString();
                pd.Status = item[7].ToString();
                data.Add(pd);
            }
            return data.ToArray();
        }
        #endregion PatientData

        /// <summary>
        /// Returns only patients with Status false, in the same Facility-then-Lastname order as
        /// FindAll.
        /// </summary>
        public static Patient[] FindAllInactive()
        {
            return (Patient[])FindAll(typeof(Patient), new Order[] { Order.Asc("Facility"), Order.Asc("Lastname") }, Restrictions.Eq("Status", false));
        }

        /// <summary>
        /// Gives the same text as FirstNameLastName and ToString, for example "John Smith".
        /// </summary>
        public string Fullname
        {
            get
            {
                return String.Format("{0} {1}", firstname, lastname);
            }
        }
        /// <summary>
        /// For first name "John" and last name "Smith", gives "Smith, John".
        /// LastNameFirstNameNoComma gives "Smith John".
        /// </summary>
        public string LastNameFirstName
        {
            get
            {
                return String.Format("{0}, {1}", lastname, firstname);
            }
        }
        public string LastNameFirstNameNoComma
        {
            get
            {
                return String.Format("{0} {1}", lastname, firstname);
            }
        }
        public string FirstNameLastName
        {
            get
            {
                return String.Format("{0} {1}", firstname, lastname);
            }
        }
        /// <summary>
        /// Shortens the first name before the last name. With "Jonathan" and "Smith" and a limit of
        /// 12, the full text "Jonathan Smith" has 14 characters. firstnameMax is 12 - 5 - 1 = 6, so
        /// the result is "Jonath Smith", which is exactly 12 characters.
        /// </summary>
        public string FirstNameLastNameWithMaxLength(int maxLength)
        {
            string name = FirstNameLastName;
            if (name.Length > maxLength)
            {
                // Cut the firstname
                // But if the lastname is greater then maxlength, cut that first.
                if (lastname.Length >= maxLength)
                {
                    // When the last name alone fills the limit, the first name is dropped entirely
                    // and the last name goes through Utils.ToZ with maxLength.
                    return Utils.ToZ(lastname, maxLength);
                }
                // The 1 left over is the space between the two names.
                int firstnameMax = maxLength - lastname.Length - 1;
                if (firstname.Length > firstnameMax)
                {
                    return string.Format("{0} {1}", firstname.Substring(0, firstnameMax), lastname);
                }
                else
                    return string.Format("{0} {1}", firstname, lastname);
            }
            else
                return name;
        }
        /// <summary>
        /// Caps each name separately at 32 characters, so the result is at most 65 characters long,
        /// including the space. A 40-character first name keeps only its first 32 characters.
        /// </summary>
        public string FirstNameLastNameCap
        {
            get
            {
                string s1 = firstname;
                string s2 = lastname;
                if (firstname.Length > 32)
                    s1 = firstname.Substring(0, 32);
                if (lastname.Length > 32)
                    s2 = lastname.Substring(0, 32);
                return String.Format("{0} {1}", s1, s2);
            }
        }
        /// <summary>
        /// An empty string stands in when no doctor is linked, so callers can print the value
        /// without a null check. DoctorPhone follows the same rule.
        /// </summary>
        public string DoctorFullname
        {
            get
            {
                if (doctor == null)
                    return "";
                return doctor.Fullname;
            }
        }
        public string DoctorPhone
        {
            get
            {
                if (doctor == null)
                    return "";
                return doctor.Phone;
            }
        }
        /// <summary>
        /// Adds suburb, state and postcode after the address, each preceded by ", " and only when
        /// non-empty. "1 High St" with suburb "Kew", an empty state and postcode "3101" gives "1
        /// High St, Kew, 3101". The constructor sets these three fields to "" so that a new patient
        /// passes the Length tests.
        /// </summary>
        public string FullAddress
        {
            get
            {
                string add = address;
                if (suburb.Length > 0)
                    add = string.Format("{0}, {1}", add, suburb);
                if (state.Length > 0)
                    add = string.Format("{0}, {1}", add, state);
                if (postcode.Length > 0)
                    add = string.Format("{0}, {1}", add, postcode);
                return add;
            }
        }

        /// <summary>
        /// Checks whether an id is taken by running a projection query with no Status test, so
        /// inactive patients count as existing.
        /// </summary>
        public static bool IsExistingID(int id)
        {
            bool isId = false;

            // simple query to check existings of ID
            string hql = string.Format(@"select p.Id,p.Title,p.Firstname,p.Lastname,p.Room,p.Telephone,p.Facility.Name, p.Status from Patient p where p.Id = {0}", id);


            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Patient), hql);

            object[][] result = q.Execute();
            // The id counts as existing when at least one non-empty row comes back; with no rows
            // the method stays false.
            if (result.Length > 0)
            {
                isId = (result[0].Length > 0);
            }
            // default behaviour
            return isId;
        }
        #endregion Finders

        /// <summary>
        /// Determine wether to save or update depending on id. Saves to db
        /// </summary>
        /// <returns></returns>
        public int SmartSave()
        {
            // An id of 0 marks an object that has never been saved. Any other id is treated as an
            // existing row and updated.
            if (id == 0)
            {
                // The key type is Assigned, so the id must be set before the insert. It is set on
                // the object first, so if CreateAndFlush throws, the object keeps the new id and a
                // later SmartSave takes the update path.
                id = Utils.GetNextID(Consts.KEY_PATIENT);
                // The AndFlush variants write to the database at once rather than waiting for the
                // session to flush, so the returned id is already stored.
                CreateAndFlush();
            }
            else
            {
                UpdateAndFlush();
            }
            return id;
        }

        [JsonIgnore()]
        public List<string> AllDrugCodesUsed
        {
            // Collects each distinct drug code across all foils and their prescriptions, in the
            // order first met, whatever the foil status. Reading foils triggers their lazy load,
            // so a session must be open.
            get
            {
                List<string> drugCodes = new List<string>();
                foreach (Foil f in foils)
                {
                    foreach (Prescription d in f.Prescriptions)
                    {
                        if (!drugCodes.Contains(d.DrugCode))
                            drugCodes.Add(d.DrugCode);
                    }
                }
                return drugCodes;
            }
        }

        /// <summary>Checks status first</summary>
        public bool IsDrugInProfile(string drugcode)
        {
            // Stops at the first foil that reports the drug. A patient with no foils gives false.
            bool ok = false;
            foreach (Foil foil in foils)
            {
                ok = foil.IsDrugInFoil(drugcode);
                if (ok)
                    break;
            }
            return ok;
        }

        /// <summary>Checks status first</summary>
        public Prescription GetGenericInProfile(Drug drug)
        {
            // A drug with a null or blank GenericCode skips the search and returns null. Otherwise
            // the first prescription found by a foil's GetGenericInFoil is returned, with foils
            // checked in list order. A null drug throws.
            Prescription result = null; // indicates failure
            if (drug.GenericCode != null && drug.GenericCode.Trim().Length > 0)
            {
                foreach (Foil foil in foils)
                {
                    result = foil.GetGenericInFoil(drug);
                    if (result != null)
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the same search as GetGenericInProfile and reports only whether it found a
        /// prescription.
        /// </summary>
        public bool IsGenericInProfile(Drug drug)
        {
            Prescription result = null; // indicates failure
            if (drug.GenericCode != null && drug.GenericCode.Trim().Length > 0)
            {
                foreach (Foil foil in foils)
                {
                    result = foil.GetGenericInFoil(drug);
                    if (result != null)
                        break;
                }
            }

            return result != null;
        }

        /// <summary>Checks if a drug with drugcode is in this profile and active.</summary>
        public bool IsDrugActiveAndPacked(string drugcode)
        {
            // True as soon as one foil reports the code active and packed; false when there are no
            // foils.
            bool ok = false;
            foreach (Foil foil in foils)
            {
                ok = foil.IsDrugActiveAndPacked(drugcode);
                if (ok)
                    break;
            }
            return ok;
        }

        /// <summary>
        /// Only foils with Status true and IsSmartFoil set are asked. Their lists are joined in
        /// foil order, and empty lists are skipped.
        /// </summary>
        public List<Prescription> UnauthorisedMedicines()
        {
            List<Prescription> prescriptions = new List<Prescription>();
            foreach (Foil foil in foils)
            {
                if (foil.Status && foil.IsSmartFoil)
                {
                    List<Prescription> tmp = foil.UnauthorisedMedicines();
                    if (tmp.Count > 0)
                        prescriptions.AddRange(tmp);
                }
            }
            return prescriptions;
        }

        /// <summary>
        /// Uses the same foil filter and joining order as UnauthorisedMedicines.
        /// </summary>
        public List<Prescription> RestockedMedicines()
        {
            List<Prescription> prescriptions = new List<Prescription>();
            foreach (Foil foil in foils)
            {
                if (foil.Status && foil.IsSmartFoil)
                {
                    List<Prescription> tmp = foil.RestockedMedicines();
                    if (tmp.Count > 0)
                        prescriptions.AddRange(tmp);
                }
            }
            return prescriptions;
        }
        /// <summary>Checks if drug has ceased</summary>
        internal bool HasDrugCeased(string drugCode)
        {
            // Starts from true, so a patient with no foils, or none holding the code, counts as
            // ceased. One prescription with the exact code, compared case-sensitively, that is
            // neither expired nor ceased makes the result false.
            bool ceased = true;
            foreach (Foil foil in foils)
            {
                foreach (Prescription p in foil.Prescriptions)
                {
                    if (!p.hasExpiredOrCeased && p.DrugCode == drugCode)
                    {
                        ceased = false;
                        break;
                    }
                }
            }

            return ceased;
        }

        /// <summary>
        /// Gives the same text as Fullname, for example "John Smith".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", firstname, lastname);
        }

        #region Private members
        [JsonIgnore()]
        private int id;
        /// <summary>
        /// Backing store for the mapped FredPatientId property, which the FindByFredPatient finders
        /// and GetDrugDirection filter on.
        /// </summary>
        [JsonIgnore()]
        private int fredPatientId;
        [JsonIgnore()]
        private string title;
        [JsonIgnore()]
        private string firstname;
        [JsonIgnore()]
        private string lastname;
        [JsonIgnore()]
        private string address;
        [JsonIgnore()]
        private string suburb;
        [JsonIgnore()]
        private string state;
        [JsonIgnore()]
        private string postcode;
        [JsonIgnore()]
        private string country;
        [JsonIgnore()]
        private string telephone;
        [JsonIgnore()]
        private string room;
        [JsonIgnore()]
        private string notes;
        [JsonIgnore()]
        private string contact;
        [JsonIgnore()]
        private string chemist;
        [JsonIgnore()]
        private string allergies;
        [JsonIgnore()]
        private string concession;
        [JsonIgnore()]
        private string heading1;
        [JsonIgnore()]
        private string heading2;
        [JsonIgnore()]
        private string heading3;
        [JsonIgnore()]
        private string heading4;
        [JsonIgnore()]
        private string gender;
        [JsonIgnore()]
        private string adverseReactions;
        [JsonIgnore()]
        private string diagnosis;
        [JsonIgnore()]
        private string medicareNum;
        [JsonIgnore()]
        private string concessionNum;
        [JsonIgnore()]
        private string repatNum;
        [JsonIgnore()]
        private string safetyNetNum;
        [JsonIgnore()]
        private string diabeticNum;
        [JsonIgnore()]
        private bool status;
        [JsonIgnore()]
        private DateTime? dob;
        [JsonIgnore()]
        private DateTime? photoTakenDate;
        [JsonIgnore()]
        private Doctor doctor;
        [JsonIgnore()]
        private Facility facility;
        /// <summary>
        /// Starts as an empty list, so a new, unsaved patient can be walked by the profile methods.
        /// AddMed's Count test then sees zero rather than a null.
        /// </summary>
        [JsonIgnore()]
        private System.Collections.IList foils = new System.Collections.ArrayList(); // of type Foil
        private List<PatientDocument> documents = new List<PatientDocument>();

        private byte[] photo;
        #region DNC

        private bool hasNotToBeCrushedMed;
        /// <summary>
        /// Filled only by the HasNotToBeCrushedMed getter and read by DoNotCrushMedications.
        /// </summary>
        private StringBuilder doNotCrashMeds;

        /// <summary>
        /// Unmapped. The getter scans every prescription on every foil for doNotCrush and appends
        /// each such drug name as its own line to doNotCrashMeds. It returns true when at least one
        /// is found.
        /// </summary>
        [JsonIgnore()]
        public bool HasNotToBeCrushedMed
        {
            get
            {
                bool ret = false;
                foreach(Foil foil in foils)
                {
                    foreach(Prescription p in foil.Prescriptions)
                    {
                        if (p.doNotCrush)
                        {
                            ret = true;
                            doNotCrashMeds.AppendLine(p.zDrugName);
                        }
                    }
                    
                }
                
                return ret;
            }

            set { hasNotToBeCrushedMed = value; }
        }
        /// <summary>
        /// Returns the current buffer text. The buffer is written only by the HasNotToBeCrushedMed
        /// getter, so this is empty until that getter has been read on the same object.
        /// </summary>
        [JsonIgnore()]
        public string DoNotCrushMedications
        {
            get
            {
                return doNotCrashMeds.ToString();
            }

        }
        #endregion DNC
        #endregion

        #region Constructors
        /// <summary>
        /// Also runs when NHibernate builds an instance from a row, before the mapped values are
        /// filled in. The defaults set here therefore matter mainly for patients created in code.
        /// </summary>
        public Patient()
        {
            // Must be created here, because the HasNotToBeCrushedMed getter appends to it without
            // a null check.
            doNotCrashMeds = new StringBuilder();
            status = true;
            // The four dose-time headings start from application settings, so a new patient
            // inherits the configured dose times.
            heading1 = Settings.Default.DOSETIME1;
            heading2 = Settings.Default.DOSETIME2;
            heading3 = Settings.Default.DOSETIME3;
            heading4 = Settings.Default.DOSETIME4;
            // Empty strings instead of nulls keep FullAddress and the formatted name and address
            // text free of null handling for new patients.
            title = "";
            room = "";
            telephone = "";
            suburb = "";
            state = "";
            postcode = "";
            Ward = "";
            // Both suspend dates are non-nullable DateTime properties, so Consts.EmptyDate stands
            // for no suspension rather than null.
            SuspendPackingFromDate = Consts.EmptyDate;
            SuspendPackingToDate = Consts.EmptyDate;
        }
        #endregion

        /// <summary>
        /// Requires every foil to report the drug active: the first foil that does not ends the
        /// loop with false. A patient with no foils gives true.
        /// </summary>
        internal static bool IsCurrentDrug(Patient patient, string drugcode)
        {
            bool current = true;
            foreach (Foil foil in patient.Foils)
            {
                if (!foil.IsDrugActive(drugcode))
                {
                    current = false;
                    break;
                }
            }
            return current;
        }

        /// <summary>
        /// Returns false only when Drug.FindByCode2 finds no drug for the code. Once the drug is
        /// found, the result is true whichever branch runs.
        /// </summary>
        internal bool AddMed(string drugcode, NorviDor.Models.User user, string scriptNum, string direction)
        {
            bool ret = false;
            Drug drug = Drug.FindByCode2(drugcode);
            if (drug == null)
                return ret;
            // A patient with no foils first gets a default foil, which is saved before the
            // medicine is added to it and then put in the list.
            if (foils.Count == 0) // no default foil yet - create it
            {
                Foil f = Foil.GetDefaultFoil(this);
                f.SmartSave();
                f.AddMed(drug, user, scriptNum, direction);
                foils.Add(f);
                ret = true;
            }
            else
            {
                // With foils present, the medicine always goes on the first foil in the list,
                // whatever its status.
                Foil f = (Foil)foils[0];
                f.AddMed(drug, user, scriptNum, direction);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Unmapped. InHospital or Deceased makes the patient inactive even when Status is true; a
        /// patient with Status true and neither flag set is active.
        /// </summary>
        [JsonIgnore()]
        public bool IsActive
        {
            get
            {
                if (InHospital || Deceased) return false;

                if (status) return true;

                return false;
            }
        }

        /// <summary>
        /// Finds the dosing direction of a drug for the patient named in a QuickDispense, matching
        /// on its FredPatientID.
        /// </summary>
        internal static string GetDrugDirection(QuickDispense qd)
        {
            string dir = "";
            Patient p;
            // FlushAction.Never keeps the scope from writing anything loaded here back to the
            // database. The lazy foils list is read inside the scope, where its session is still
            // open.
            using (SessionScope scope = new SessionScope(FlushAction.Never))
            {
                p = Patient.FindByFredPatientNumber(qd.FredPatientID);
                if (p != null)
                {
                    foreach (Foil f in p.foils)
                    {
                        if (f.Status)
                        {
                            // Only foils with Status true are asked, in list order, and the first
                            // non-empty direction ends the loop. The result stays "" when no
                            // patient matches or no foil is active; otherwise it holds the last
                            // value a foil returned.
                            dir = f.GetDrugDirection(qd.DrugCode);
                            if (!string.IsNullOrEmpty(dir))
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return dir;
        }

        [Property()]
        public DateTime? LastMedChange { get; set; }

        /// <summary>
        /// Mapped column for the id the FredPatient finders search on, separate from the assigned
        /// primary key Id.
        /// </summary>
        [Property()]
        public int FredPatientId { get { return fredPatientId; } set { fredPatientId = value; } }

        /// <summary>
        /// Gets or sets the phone number for the patient's carer (not the patient's phone number).
        /// </summary>
        [Property()]
        public string CarerPhone { get; set; }

        [Property(Length = 32)]
        public string MedicareNum
        {
            get { return medicareNum; }
            set { medicareNum = value; }
        }

        [Property(Length = 32)]
        public string ConcessionNum
        {
            get { return concessionNum; }
            set { concessionNum = value; }
        }

        [Property(Length = 32)]
        public string RepatNum
        {
            get { return repatNum; }
            set { repatNum = value; }
        }

        [Property(Length = 32)]
        public string SafetyNetNum
        {
            get { return safetyNetNum; }
            set { safetyNetNum = value; }
        }

        [Property(Length = 32)]
        public string DiabeticNum
        {
            get { return diabeticNum; }
            set { diabeticNum = value; }
        }

        /// <summary>
        /// Gets/Sets the SUSPEND_FROM_DATE field
        /// </summary>
        [Property("SUSPEND_FROM_DATE")]
        public DateTime SuspendPackingFromDate { get; set; }

        /// <summary>
        /// Gets/Sets the SUSPEND_to_DATE field
        /// </summary>
        [Property("SUSPEND_to_DATE")]
        public DateTime SuspendPackingToDate { get; set; }

        /// <summary>
        /// Gets/Sets the InHospital field
        /// </summary>
        [Property()]
        public bool InHospital { get; set; }

        /// <summary>
        /// Gets/Sets the WARD field
        /// </summary>
        [Property("WARD")]
        public string Ward { get; set; }

        /// <summary>
        /// Gets/Sets the deceased field
        /// </summary>
        [Property()]
        public bool Deceased { get; set; }

        /// <summary>
        /// Gets/Sets the masterpatient's ID (for multi-facility, secondary facility)
        /// </summary>
        [Property()]
        public int MasterPatientID { get; set; }

        /// <summary>
        /// Gets/Sets the DATE_IMPORTED
        /// </summary>
        [Property("DATE_IMPORTED")]
        public DateTime? DateImported { get; set; }

        [Property()]
        public short AllocatedTable { get; set; }

    }
}
