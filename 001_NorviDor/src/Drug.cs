/*
 * Maps a drug record to a database table through Castle ActiveRecord and adds static finders that
 * read drugs back. The attributed properties are persisted. Computed members such as cuiDrugName,
 * APNList, MonthsToExpire and Html build display values from the stored fields but are never
 * written. The finders either return whole Drug entities through NHibernate criteria, or run HQL
 * projections whose rows are copied into lightweight DrugData objects by column position. Writes
 * go through SmartSave, which allocates an id for new rows because the key is assigned by the
 * application, and the Version property lets NHibernate reject stale updates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Castle.ActiveRecord;
using NHibernate.Criterion;

using System.Management;
using System.Drawing;
using NLog;
using NorviDor.Models;
using NHibernate;
using Castle.ActiveRecord.Queries;
using Newtonsoft.Json;

namespace NorviDor
{
    /// <summary>
    /// With no table name given, ActiveRecord maps this class to a table named after the class. The
    /// HQL in the finders refers to it as Drug, by entity name.
    /// </summary>
    [ActiveRecord()]
    public class Drug : ActiveRecordBase
    {
        // Internal database id field...
        private int id;
        // munged from wdc import file...
        private string code;
        // key fields...
        private String name;
        /// <summary>
        /// Plain backing fields for the mapped properties below. NHibernate reads and writes
        /// through the properties, so getters that substitute values (Warning, Presentation,
        /// Status, Genname) affect what gets saved.
        /// </summary>
        private String supplier;
        private String type;
        private String colour;
        private String shape;
        private String marking;
        private String warning;
        private String genname;
        private String presentation;
        private String mims_filename;
        private int formcode;
        private int packcode;
        private int itemcode;
        private int acsort;
        private int productcode;
        private String direction;
        /// <summary>
        /// Both image fields hold raw bytes loaded whole with the row. They can be large, since
        /// each maps to a BinaryBlob of up to 5,000,000 bytes.
        /// </summary>
        private byte[] image;
        private byte[] pmpimage;
        private String status;
        // for getting version... (only lowercase 'v' !!!)
        private long version;
        private string altbrands;
        /// <summary>
        /// HasPMPImg, DoNotCrush and Cytotoxic are stored as short rather than bool, so any flag
        /// test has to compare against a number, as IsCytotoxic does.
        /// </summary>
        private short hasPMPImg;
        private int mancode;
        private string austr;
        private string drugPhotoName;
        private int hasMultiPhotos;
        private short doNotCrush;
        /// <summary>
        /// Starts as an empty ArrayList so that APNList can run on a new, unsaved Drug. On load,
        /// NHibernate replaces it through the APNs setter with its own lazy collection.
        /// </summary>
        private IList apns = new ArrayList();

        /// <summary>
        /// Sets AuthorisedDateTime explicitly so that a new Drug starts with Consts.EmptyDate
        /// instead of default(DateTime) when it is first saved.
        /// </summary>
        public Drug()
        {
            AuthorisedDateTime = Consts.EmptyDate;
        }

        /// <summary>
        /// Builds the label passed to Utils.ToZ. The generic name is lowercased and the trade name
        /// uppercased. For example, genname "bar" and name "Foo" give "bar - FOO".
        /// </summary>
        public string cuiDrugName
        {
            get
            {
                // An empty genname drops the generic part, so name "Foo" alone yields "FOO". The
                // check reads the raw field, not the capped Genname getter, so a long genname is
                // used in full here.
                if (genname.Length == 0)
                    return Utils.ToZ($"{name.ToUpper()}");
                else
                    return Utils.ToZ($"{genname.ToLower()} - {name.ToUpper()}");

            }
        }

        #region HasManyAttribute APNs
        /// <summary>
        /// Lazy loading means DrugAPN rows are fetched only when the collection is first touched,
        /// and that needs an open NHibernate session at that moment. Cascade None means saving a
        /// Drug does not save, update or delete its DrugAPN rows; they must be persisted
        /// separately.
        /// </summary>
        [HasMany(typeof(DrugAPN), Lazy = true, Table = "DrugAPN", ColumnKey = "drug_id", Cascade = ManyRelationCascadeEnum.None)]
        public System.Collections.IList APNs
        {
            get { return apns; }
            set { apns = value; }
        }
        #endregion

        //ADDED 01-12-2020 FOR FLAGGING SCHEDULE 8
        public bool IsSchedule8
        {
            get
            {
                // The null test comes first because Schedule is a nullable mapped string. Only the
                // exact values "8" and "8A" count; case and spacing are not normalised.
                return Schedule != null && (Schedule == "8" || Schedule == "8A");

            }
        }

        /// <summary>
        /// Same test as IsSchedule8, with "4D" added to the accepted values.
        /// </summary>
        public bool IsSchedule8OR4D
        {
            get
            {
                return Schedule != null && (Schedule == "8" || Schedule == "8A" || Schedule == "4D");
            }
        }

        /// <summary>
        /// Excluded from JSON output by Newtonsoft. The value is derived from Schedule on every
        /// read, so it never needs storing.
        /// </summary>
        [JsonIgnore]
        public int MonthsToExpire
        {
            get
            {
                // Six months for schedule "8", "8A" or "4D", and twelve months for everything
                // else, including a null Schedule.
                if (IsSchedule8OR4D)
                {
                    return 6;
                }
                else
                {
                    return 12;
                }
            }
        }

        public bool IsCytotoxic
        {
            get
            {
                // Only the value 1 counts as cytotoxic; 0, 2 or any other number gives false.
                return Cytotoxic == 1;
            }
        }

        /// <summary>
        /// Explicit column names in these attributes let the property names differ from the
        /// database columns. HQL in the finders uses the property names, such as PharmacistToInsert
        /// and AuthorisedMedicine, not the column names.
        /// </summary>
        [Property("PHARMACIST_INSERT")]
        public bool PharmacistToInsert { get; set; }

        [Property("SHELF_LIFE")]
        public int ShelfLife { get; set; }

        [Property("PACK_SIZE")]
        public int PackSize { get; set; }

        [Property("AUTHORISED")]
        public bool AuthorisedMedicine { get; set; }

        /// <summary>
        /// Not nullable, so it always holds some DateTime. The constructor sets it to
        /// Consts.EmptyDate rather than leaving it at the default.
        /// </summary>
        [Property("TS_AUTHORISED")]
        public DateTime AuthorisedDateTime { get; set; }

        [Property("PREFERRED1")]
        public string PreferredBrandCode1 { get; set; }

        [Property("PREFERRED2")]
        public string PreferredBrandCode2 { get; set; }

        [Property("PREFERRED3")]
        public string PreferredBrandCode3 { get; set; }

        /// <summary>
        /// Schedule is the string that IsSchedule8, IsSchedule8OR4D and MonthsToExpire compare
        /// against.
        /// </summary>
        [Property]
        public string Schedule { get; set; }

        [Property]
        public short Cytotoxic { get; set; }

        [Property]
        public string TradeName { get; set; }
        [Property]
        public string Formulation { get; set; }
        [Property]
        public string Strength { get; set; }

        /// <summary>
        /// FindAuthorisedMedicinesByGenericCode matches on this value.
        /// </summary>
        [Property]
        public string GenericCode { get; set; }

        /// <summary>
        /// FindByAUSTR and FindByAUSTRAndStrength look drugs up by this value.
        /// </summary>
        [Property]
        public string Austr
        {
            get { return austr; }
            set { austr = value; }
        }

        #region BackToPMP
        [Property]
        public string DrugPhotoName
        {
            get { return drugPhotoName; }
            set { drugPhotoName = value; }
        }
        #endregion

        /// <summary>
        /// Assigned means NHibernate never generates the key. The code must set Id before creating
        /// a row, which SmartSave does when id is 0. The column is named drugId, while HQL uses the
        /// property name Id.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "drugId")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        #region BackToPMP
        /// <summary>
        /// Productcode, Formcode, Packcode and Itemcode together form the key that FindByMIMSCodes
        /// matches on.
        /// </summary>
        [Property]
        public int Productcode
        {
            get { return productcode; }
            set { productcode = value; }
        }
        #endregion
        #region BackToPMP
        /// <summary>
        /// Mancode is matched by FindByManCode, together with a Type of exactly "Tablets".
        /// </summary>
        [Property]
        public int Mancode
        {
            get { return mancode; }
            set { mancode = value; }
        }
        #endregion

        /// <summary>
        /// Code does not have to be unique in the shown code. FindByCode returns every match, while
        /// FindByCode2 returns only the first.
        /// </summary>
        [Property]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// Mapped to column dName with a length of 250. The name finders match against this
        /// property in uppercase.
        /// </summary>
        [Property("dName", Length = 250)]
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        [Property]
        public String Supplier
        {
            get { return supplier; }
            set { supplier = value; }
        }
        /// <summary>
        /// The finders treat any Type starting with "TAB" or "CAP", in any case, as a tablet.
        /// FindByManCode instead requires the exact value "Tablets".
        /// </summary>
        [Property("dType")]
        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        [Property]
        public String Colour
        {
            get { return colour; }
            set { colour = value; }
        }

        [Property]
        public String Shape
        {
            get { return shape; }
            set { shape = value; }
        }

        [Property]
        public String Marking
        {
            get { return marking; }
            set { marking = value; }
        }

        /// <summary>
        /// Fallback for APNList when the drug has no DrugAPN rows.
        /// </summary>
        [Property]
        public string APNCode { get; set; }

        /// <summary>
        /// Touching this property loads the lazy APNs collection, so it needs an open session for a
        /// persisted Drug.
        /// </summary>
        public string APNList
        {
            get
            {
                // Starting with a dash and ending each APN with one gives a dash-wrapped list.
                // APNs "111" and "222" produce "-111-222-", which lets a caller search for "-111-"
                // without matching inside another code.
                StringBuilder sb = new StringBuilder();
                sb.Append("-");
                foreach (DrugAPN da in apns)
                {
                    sb.Append(da.APN);
                    sb.Append("-");
                }
                // A length of 1 means only the leading dash was written, so there were no APNs.
                // The result then falls back to APNCode in the same format: "555" gives "-555-",
                // and a null APNCode gives "--". Trim removes only whitespace, never the dashes.
                if (sb.Length > 1)
                {
                    return sb.ToString().Trim();
                }
                else
                {
                    return $"-{APNCode}-";
                }
            }

        }

        /// <summary>
        /// StringClob with a length of 50000 maps to a large text column. Reads turn null into an
        /// empty string, so an untouched null is saved back as "" whenever the entity is updated.
        /// </summary>
        [Property(ColumnType = "StringClob", Length = 50000)]
        public String Warning
        {
            get
            {
                if (warning == null)
                {
                    return "";
                }
                return warning;
            }
            set { warning = value; }
        }

        /// <summary>
        /// Because NHibernate reads through this getter when saving, a value longer than 512
        /// characters can be written back in its shortened form.
        /// </summary>
        [Property]
        public String Genname
        {
            get
            {
                // Reads are capped at 512 characters, though the stored value is not shortened.
                // A null genname is returned as null.
                if (genname != null && genname.Length > 512)
                {
                    return genname.Substring(0, 512);
                }
                return genname;
            }
            set { genname = value; }
        }

        /// <summary>
        /// Same null-to-empty behaviour as Warning. Html reads the raw field instead, so a null
        /// presentation adds nothing there.
        /// </summary>
        [Property(ColumnType = "StringClob", Length = 50000)]
        public String Presentation
        {
            get
            {
                if (presentation == null)
                {
                    return "";
                }
                return presentation;
            }
            set { presentation = value; }
        }


        /// <summary>
        /// Direction, unlike Warning and Presentation, returns null as-is.
        /// </summary>
        [Property(ColumnType = "StringClob", Length = 50000)]
        public String Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        [Property(Length = 255)]
        public String Mims_filename
        {
            get { return mims_filename; }
            set { mims_filename = value; }
        }

        /// <summary>
        /// The image bytes are stored as a binary large object of up to 5,000,000 bytes.
        /// </summary>
        [Property(ColumnType = "BinaryBlob", Length = 5000000)]
        public byte[] Image
        {
            get { return image; }
            set { image = value; }
        }
        [Property(ColumnType = "BinaryBlob", Length = 5000000)]
        public byte[] PMPImg
        {
            get { return pmpimage; }
            set { pmpimage = value; }
        }
        /// <summary>
        /// Status is matched against Consts.FRED_DATA by the FRED finders. A null value reads as
        /// "".
        /// </summary>
        [Property]
        public String Status
        {
            get
            {
                if (status == null)
                {
                    return "";
                }
                return status;
            }
            set { status = value; }
        }

        #region Fred v7 drug clauses
        [Property]
        public int Formcode
        {
            get { return formcode; }
            set { formcode = value; }
        }

        [Property]
        public int Packcode
        {
            get { return packcode; }
            set { packcode = value; }
        }

        [Property]
        public int Itemcode
        {
            get { return itemcode; }
            set { itemcode = value; }
        }

        [Property]
        public int Acsort
        {
            get { return acsort; }
            set { acsort = value; }
        }
        /// <summary>
        /// Stored as an int, not a bool.
        /// </summary>
        [Property]
        public int HasMultiPhotos
        {
            get { return hasMultiPhotos; }
            set { hasMultiPhotos = value; }
        }
        #endregion

        /// <summary>
        /// Limited to 512 characters in the mapping.
        /// </summary>
        [Property(Length=512)]
        public string AltBrands
        {
            get { return altbrands; }
            set { altbrands = value; }
        }

        [Property]
        public short HasPMPImg
        {
            get { return hasPMPImg; }
            set { hasPMPImg = value; }
        }
        [Property]
        public short DoNotCrush
        {
            get { return doNotCrush; }
            set { doNotCrush = value; }
        }

        #region Optimistic Locking
        /// <summary>
        /// NHibernate increments updVersion on each update and includes the old value in the
        /// UPDATE's WHERE clause. If another session changed the row first, the update matches
        /// nothing and NHibernate raises a stale-object error instead of overwriting. Code should
        /// not set Version by hand on an existing entity.
        /// </summary>
        [Version("updVersion")]
        public long Version
        {
            get
            {
                return version;
            }

            set
            {
                version = value;
            }
        }
        #endregion

        /// <summary>
        /// Uses the raw name and genname fields, so a genname longer than 512 characters appears in
        /// full. Null fields format as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} | {1}", name, genname);
        }

        #region Data Access Methods

        public static Drug[] FindByCode(string code)
        {
            // Returns all drugs with the given Code, possibly an empty array.
            return (Drug[])FindAllByProperty(typeof(Drug), "Code", code);
        }

        public static Drug FindByCode2(string code)
        {
            // Returns only the first drug whose Code matches, with no ordering applied.
            return (Drug)FindFirst(typeof(Drug), Expression.Eq("Code", code));
        }

        public static Drug FindByAUSTRAndStrength(string austr, string strength)
        {
            // "0" and "" are treated as no identifier and return null without querying. A null
            // austr is not caught here and goes on to the query.
            if (austr == "0" || austr == "")
                return null;
            else
                return (Drug)FindFirst(typeof(Drug), Expression.Eq("Austr", austr),
                    Expression.Eq("Strength", strength));
        }
        /// <summary>
        /// Same guard as FindByAUSTRAndStrength, but matches on Austr alone and takes the first
        /// hit.
        /// </summary>
        public static Drug FindByAUSTR(string austr)
        {
            if (austr == "0" || austr == "")
                return null;
            else
                return (Drug)FindFirst(typeof(Drug), Expression.Eq("Austr", austr));
        }

        public static Drug FindByAPNCode(string id)
        {
            // Matches the single APNCode column only, not the DrugAPN rows behind APNList.
            return (Drug)FindFirst(typeof(Drug), Expression.Eq("APNCode", id));
        }
        public static Drug[] FindByProductCode(int pcode)
        {
            // Returns every drug sharing the product code.
            return (Drug[])FindAll(typeof(Drug), Expression.Eq("Productcode", pcode));
        }
        public static Drug FindByMIMSCodes(int _prodcode, int _formcode, int _packcode, int _itemcode)
        {
            // AllEq builds an equality test for each dictionary entry joined by AND. All four
            // codes must match, so (10, 2, 3, 1) finds only a row with exactly those values.
            Dictionary<string, int> keyvals = new Dictionary<string, int>();
            keyvals.Add("Productcode", _prodcode);
            keyvals.Add("Formcode", _formcode);
            keyvals.Add("Packcode", _packcode);
            keyvals.Add("Itemcode", _itemcode);
            return (Drug)FindFirst(typeof(Drug), Expression.AllEq(keyvals));
        }

        public static Drug[] FindByManCode(int pcode)
        {
            // Combines the manufacturer code with an exact Type of "Tablets". Rows typed "Tablet"
            // or "TABLETS" may not match, unlike the LIKE 'TAB%' tests used elsewhere.
            return (Drug[])FindAll(typeof(Drug), Expression.And(Expression.Eq("Mancode", pcode), Expression.Eq("Type", "Tablets")));
        }

        public static DrugData[] FindByNames(string dName, string genName)
        {
            // Builds the WHERE clause piece by piece and binds each search term as a positional
            // parameter.
            string qq = "select f.Id, f.Code, f.Name, f.Genname, f.Supplier, f.Strength, f.Formulation from Drug f where ";
            List<object> qparams = new List<object>();
            // Unlike the other name finders, this one adds the % wildcards and uppercases the term
            // itself. dName "asp" becomes the parameter "%ASP%" and matches any name containing
            // ASP.
            if (!string.IsNullOrEmpty(dName))
            {
                qq += "upper(f.Name) like ?";
                qparams.Add($"%{dName.ToUpper()}%");
            }

            // The OR is added only when both terms are present. With only genName the clause is
            // just the Genname test, and the parameter list then holds one value.
            if (!string.IsNullOrEmpty(dName) && !string.IsNullOrEmpty(genName))
                qq += " or ";
            if (!string.IsNullOrEmpty(genName))
            {
                qq += "upper(f.Genname) like ?";
                qparams.Add($"%{genName.ToUpper()}%");
            }
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug), qq, qparams.ToArray());
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            // Each row is an object[] in select-list order: 0 Id, 1 Code, 2 Name, 3 Genname, 4
            // Supplier, 5 Strength, 6 Formulation. Changing the select list means changing these
            // indices too.
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                // Supplier, Strength and Formulation become "" when null. Id, Code, Name and
                // Genname are read directly.
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.Strength = objj[5] == null ? "" : objj[5].ToString();
                drugx.Formulation = objj[6] == null ? "" : objj[6].ToString();
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }

        public static Drug FindById(int id)
        {
            return (Drug)FindByPrimaryKey(typeof(Drug), id);
        }

        public static DrugData[] FindByNameFromTablets(string name)
        {
            // The term is uppercased but passed as given, so the caller must add any % wildcards:
            // "ASP" matches only an exact value, while "ASP%" matches prefixes. The same term is
            // bound three times, once for each ? in the name, Genname and Code tests.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                @"select f.Id,f.Code,f.Name,f.Genname,f.Supplier, f.Strength, f.Formulation, f.PackSize, f.ShelfLife from Drug f 
                    where (upper(f.Type) like 'TAB%' or upper(f.Type) like 'CAP%') and 
                    (upper(f.Name) like ? or upper(f.Genname) like ?  or upper(f.Code) like ?) order by f.Name",
                name.ToUpper(), name.ToUpper(), name.ToUpper());
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.Strength = objj[5] == null ? "" : objj[5].ToString();
                drugx.Formulation = objj[6] == null ? "" : objj[6].ToString();
                // Indices 7 and 8 hold PackSize and ShelfLife. A null becomes 0; anything else is
                // unboxed directly as int.
                drugx.PackSize = (objj[7] == null) ? 0 : (int)objj[7];
                drugx.ShelfLife = (objj[8] == null) ? 0 : (int)objj[8];
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }

        public static DrugData[] FindByNameFromTabletsAndAuthorised(string name)
        {
            // Same as FindByNameFromTablets, with an added filter on AuthorisedMedicine = 1.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                @"select f.Id,f.Code,f.Name,f.Genname,f.Supplier, f.Strength, f.Formulation, f.PackSize, f.ShelfLife from Drug f 
                    where (upper(f.Type) like 'TAB%' or upper(f.Type) like 'CAP%') and (AuthorisedMedicine = 1) 
                    and (upper(f.Name) like ? or upper(f.Genname) like ?  or upper(f.Code) like ?) order by f.Name",
                name.ToUpper(), name.ToUpper(), name.ToUpper());
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.Strength = objj[5] == null ? "" : objj[5].ToString();
                drugx.Formulation = objj[6] == null ? "" : objj[6].ToString();
                drugx.PackSize = (objj[7] == null) ? 0 : (int)objj[7];
                drugx.ShelfLife = (objj[8] == null) ? 0 : (int)objj[8];
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }


        public static DrugData[] FindByNameFromAuthorised(string name)
        {
            // Like FindByName, but only authorised medicines are returned. There is no tablet
            // filter.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                @"select f.Id,f.Code,f.Name,f.Genname,f.Supplier, f.Strength, f.Formulation, f.PackSize, f.ShelfLife from Drug f 
                    where (AuthorisedMedicine = 1) and (upper(f.Name) like ? or upper(f.Genname) like ? or upper(f.Code) like ?) order by f.Name",
                name.ToUpper(), name.ToUpper(), name.ToUpper());
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.Strength = objj[5] == null ? "" : objj[5].ToString();
                drugx.Formulation = objj[6] == null ? "" : objj[6].ToString();
                drugx.PackSize = (objj[7] == null) ? 0 : (int)objj[7];
                drugx.ShelfLife = (objj[8] == null) ? 0 : (int)objj[8];
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }

        public static DrugData[] FindByName(string name)
        {
            // Matches Name, Genname or Code against the uppercased term, with wildcards left to
            // the caller, and orders by Name.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                @"select f.Id,f.Code,f.Name,f.Genname,f.Supplier, 
    f.Strength, f.Formulation, f.PackSize, f.ShelfLife from Drug f 
    where (upper(f.Name) like ? or upper(f.Genname) like ? or upper(f.Code) like ?) order by f.Name",
                name.ToUpper(), name.ToUpper(), name.ToUpper());
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.Strength = objj[5] == null ? "" : objj[5].ToString();
                drugx.Formulation = objj[6] == null ? "" : objj[6].ToString();
                drugx.PackSize = (objj[7] == null) ? 0 : (int)objj[7];
                drugx.ShelfLife = (objj[8] == null) ? 0 : (int)objj[8];
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }

        /// <summary>
        /// A single query builder that covers the combinations the fixed finders above handle
        /// separately. Each flag appends one AND filter to the WHERE clause.
        /// </summary>
        public static DrugData[] FindDrugs(string name, bool authorised, bool tabletOnly, bool filterByPhyInsert)
        {
            string q2 = @"select f.Id,f.Code,f.Name,f.Genname,f.Supplier, 
                f.Strength, f.Formulation, f.PackSize, f.ShelfLife, f.PharmacistToInsert, f.AuthorisedMedicine from Drug f where";
            List<object> qparams = new List<object>();
            // An empty name or a lone "%" means no name filter. "1 = 1" keeps the WHERE clause
            // valid so that the optional "and" clauses can always be appended.
            if (string.IsNullOrEmpty(name) || name.Equals("%"))
                q2 = $"{q2}  1 = 1 ";
            else
            {
                // The three ? placeholders are filled in order by the three copies of the
                // uppercased name. FindDrugs("%asp%", true, false, false) queries the name,
                // Genname and Code columns with "%ASP%", adds the AuthorisedMedicine filter, and
                // orders by Name.
                q2 = $"{q2} (upper(f.Name) like ? or upper(f.Genname) like ? \r\n                    or upper(f.Code) like ?)";
                qparams.Add(name.ToUpper());
                qparams.Add(name.ToUpper());
                qparams.Add(name.ToUpper());
            }
            if (authorised)
                q2 = $"{q2} and (AuthorisedMedicine = 1) ";
            // Parentheses keep the OR inside this clause, so it cannot widen the earlier AND
            // conditions.
            if (tabletOnly)
                q2 = $"{q2} and (upper(f.Type) like 'TAB%' or upper(f.Type) like 'CAP%') ";
            if (filterByPhyInsert)
            {
                q2 = $"{q2} and PharmacistToInsert = 1 ";
            }
            // The order-by must come last, after every optional filter has been appended.
            q2 = $"{q2} order by f.Name";
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug), q2, qparams.ToArray());
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.Strength = objj[5] == null ? "" : objj[5].ToString();
                drugx.Formulation = objj[6] == null ? "" : objj[6].ToString();
                drugx.PackSize = (objj[7] == null) ? 0 : (int)objj[7];
                drugx.ShelfLife = (objj[8] == null) ? 0 : (int)objj[8];
                // Indices 9 and 10 go through Utils.ToBool instead of a direct (bool) cast, unlike
                // FindAllDrugData.
                drugx.IsPharmacistToInsert = objj[9] == null ? false : Utils.ToBool(objj[9]);
                drugx.AuthorisedMedicine = objj[10] == null ? false : Utils.ToBool(objj[10]);
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }

        public static DrugData[] FindByNameFredDrugsOnly(string name)
        {
            // Restricts results to rows whose Status equals Consts.FRED_DATA. That constant is
            // inserted into the query text itself, while the search term is still bound as three
            // parameters.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                $@"select f.Id,f.Code,f.Name,f.Genname,f.Supplier, f.AuthorisedMedicine, f.PackSize, f.PharmacistToInsert from Drug f 
                where (upper(f.Name) like ? or upper(f.Genname) like ? or upper(f.Code) like ? ) 
                and f.Status = '{Consts.FRED_DATA}' order by f.Name",
                name.ToUpper(), name.ToUpper(), name.ToUpper());
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                // The column order differs from the other finders: 5 is AuthorisedMedicine, 6
                // PackSize and 7 PharmacistToInsert. Strength, Formulation and ShelfLife are not
                // loaded, so they keep their DrugData defaults.
                drugx.AuthorisedMedicine = objj[5] == null ? false : (bool)objj[5];
                drugx.PackSize = objj[6] == null ? 0 : Utils.ToI(objj[6]);
                drugx.IsPharmacistToInsert = objj[7] == null ? false : Utils.ToBool(objj[7]);
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }


        public static Drug FindByTradeName(string name)
        {
            // Matches on the Name property (column dName) using exact equality, not on the
            // TradeName property.
            Dictionary<string, string> dProps = new Dictionary<string, string>();
            dProps.Add("Name", name);
            return (Drug)FindFirst(typeof(Drug), Expression.AllEq(dProps));
        }

        public static Drug[] FindByStatus(string status)
        {
            // Loads full entities, including both image blobs, for every drug with this Status.
            return (Drug[])FindAll(typeof(Drug),
                Expression.Eq("Status", status));
        }

        public static Drug[] FindAll()
        {
            // Loads every Drug entity in full, images included. FindAllDrugData is the lighter
            // projection.
            return (Drug[])FindAll(typeof(Drug));
        }

        public static DrugData[] FindAllDrugData()
        {
            // Column order here is 5 PackSize, 6 ShelfLife, 7 AuthorisedMedicine, 8
            // PharmacistToInsert. This differs from the search finders, so indices are not
            // interchangeable between them.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                "select f.Id,f.Code,f.Name,f.Genname,f.Supplier, f.PackSize, f.ShelfLife, f.AuthorisedMedicine, f.PharmacistToInsert from Drug f order by f.Name");
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.PackSize = (objj[5] == null) ? 0 : (int)objj[5];
                drugx.ShelfLife = (objj[6] == null) ? 0 : (int)objj[6];
                drugx.AuthorisedMedicine = objj[7] == null ? false : (bool)objj[7];
                // Both flags are unboxed directly as bool. This depends on NHibernate returning
                // bool for these mapped properties.
                drugx.IsPharmacistToInsert = objj[8] == null ? false : (bool)objj[8];
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }
        public static DrugData[] FindAllTablets()
        {
            // The WHERE clause holds only the two ORed Type tests, so no grouping parentheses are
            // needed before the order-by.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                @"select f.Id,f.Code,f.Name,f.Genname,f.Supplier, f.PackSize, f.ShelfLife, f.AuthorisedMedicine , f.PharmacistToInsert
                    from Drug f where upper(f.Type) like 'TAB%' or upper(f.Type) like 'CAP%' order by f.Name");
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.PackSize = (objj[5] == null) ? 0 : (int)objj[5];
                drugx.ShelfLife = (objj[6] == null) ? 0 : (int)objj[6];
                drugx.AuthorisedMedicine = objj[7] == null ? false : (bool)objj[7];
                drugx.IsPharmacistToInsert = objj[8] == null ? false : (bool)objj[8];
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }

        public static DrugData[] FindAllTabletsAndAuthorised()
        {
            // The Type tests are grouped so that the AuthorisedMedicine filter applies to both.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                @"select f.Id,f.Code,f.Name,f.Genname,f.Supplier, f.PackSize, f.ShelfLife, f.AuthorisedMedicine , f.PharmacistToInsert
                    from Drug f where (upper(f.Type) like 'TAB%' or upper(f.Type) like 'CAP%') 
                    and (AuthorisedMedicine = 1) order by f.Name");
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.PackSize = (objj[5] == null) ? 0 : (int)objj[5];
                drugx.ShelfLife = (objj[6] == null) ? 0 : (int)objj[6];
                drugx.AuthorisedMedicine = objj[7] == null ? false : (bool)objj[7];
                drugx.IsPharmacistToInsert = objj[8] == null ? false : (bool)objj[8];
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }

        public static DrugData[] FindAllAuthorisedMedicines()
        {
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                @"select f.Id,f.Code,f.Name,f.Genname,f.Supplier, f.PackSize, f.ShelfLife, f.AuthorisedMedicine, f.PharmacistToInsert
                    from Drug f where AuthorisedMedicine = 1 order by f.Name");
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                drugx.Supplier = objj[4] == null ? "" : objj[4].ToString();
                drugx.PackSize = (objj[5] == null) ? 0 : (int)objj[5];
                drugx.ShelfLife = (objj[6] == null) ? 0 : (int)objj[6];
                drugx.AuthorisedMedicine = objj[7] == null ? false : (bool)objj[7];
                drugx.IsPharmacistToInsert = objj[8] == null ? false : (bool)objj[8];
                drugxs.Add(drugx);
            }
            return drugxs.ToArray();
        }

        public static Drug FindFirstAuthorisedMedicine()
        {
            // Returns whichever authorised drug the database yields first, since no ordering is
            // given.
            return (Drug)FindFirst(typeof(Drug), Expression.Eq("AuthorisedMedicine", true));
        }

        public static Drug FindAuthorisedMedicine(string code)
        {
            // Both conditions must hold: the drug is authorised and its Code matches.
            return (Drug)FindFirst(typeof(Drug), Expression.Eq("AuthorisedMedicine", true), Expression.Eq("Code", code));
        }

        public static Drug[] FindAuthorisedMedicinesByGenericCode(string gencode)
        {
            // DetachedCriteria builds the criteria outside a session; FindAll binds it when it
            // runs.
            DetachedCriteria criteria = DetachedCriteria.For<Drug>()
                .Add(Expression.Eq("AuthorisedMedicine", true))
                .Add(Expression.Eq("GenericCode", gencode))
                .Add(Expression.IsNotNull("GenericCode"));
            return (Drug[])FindAll(typeof(Drug), criteria);
        }

        public static DrugData[] FindAllFredDrugs()
        {
            // Projects only the columns needed for photo listings, restricted to Status equal to
            // Consts.FRED_DATA.
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug),
                $"select f.Id,f.Code,f.Name,f.Genname,f.Austr, f.DrugPhotoName from Drug f where f.Status = '{Consts.FRED_DATA}' order by f.Name ");
            object[][] result = q.Execute();
            List<DrugData> drugxs = new List<DrugData>();
            foreach (object[] objj in result)
            {
                DrugData drugx = new DrugData();
                drugx.Id = (int)objj[0];
                drugx.Code = objj[1].ToString();
                drugx.Name = objj[2].ToString();
                drugx.Genname = objj[3].ToString();
                // A row is kept only if Austr is non-null and DrugPhotoName is non-null and longer
                // than three characters. A three-character photo name such as "abc" is dropped,
                // while "abcd" is kept.
                if (objj[4] != null)
                {
                    drugx.Austr = objj[4].ToString();

                    if (objj[5] != null)
                    {
                        drugx.DrugPhotoName = objj[5].ToString();
                        if (drugx.DrugPhotoName.Length > 3)
                        {
                            drugxs.Add(drugx);
                        }
                    }


                }
            }
            return drugxs.ToArray();
        }

        //*********** HELP *************** //
        public String Html
        {
            get
            {
                // Builds an HTML fragment from the raw presentation, direction and warning fields.
                // Each of the later sections is added only when its text is non-empty, and null
                // presentation text adds nothing.
                StringBuilder sb = new StringBuilder();
                sb.Append("<font size=+2><b>Presentation / Indications</b></font><br>\n");
                sb.Append(presentation);
                if (direction != null && direction.Length > 0)
                {
                    sb.Append("<p><font size=+2><b>Direction / Indications</b></font><br>\n");
                    sb.Append(direction);
                }
                if (warning != null && warning.Length > 0)
                {
                    sb.Append("<p><font size=+2 color=red><b>Warning / Adverse Reactions</b></font><br>\n");
                    sb.Append(warning);
                }
                // Turns the custom HD4 and T4 markers into bold, larger font tags. This runs after
                // the sections are joined, so markers in all three texts are replaced.
                sb.Replace("<HD4>", "<font size=+1><b>");
                sb.Replace("<T4>", "</b></font>");

                string s = sb.ToString();

                // cut out FRED 'help to order' section...
                int i = s.IndexOf("See Product Identification Guid");
                // Everything from the first occurrence of the marker text onward is dropped. If
                // the marker sits at position 120, only the first 120 characters are returned; if
                // it is absent, the whole string is returned.
                if (i >= 0)
                {
                    return s.Substring(0, i);
                }
                else
                {
                    return s;
                }
            }
        }

        /// <summary>
        /// An id of 0 marks a new drug. Because the key is assigned, a fresh id must be taken from
        /// Utils.GetNextID before the insert. The returned value is the id in use after the save.
        /// </summary>
        public int SmartSave()
        {
            if (id == 0)
            {
                id = Utils.GetNextID(Consts.KEY_DRUG);
                // The Flush variants write to the database straight away, so a stale Version or
                // any constraint error surfaces here rather than later.
                CreateAndFlush();
            }
            else
            {
                // Any nonzero id is treated as an existing row and updated, even if no such row
                // has been inserted yet.
                UpdateAndFlush();
            }
            return id;
        }

        #endregion

        #region Drug IDs

        /// <summary>
        /// Checks whether any Drug row has this id without loading the entity. The id is formatted
        /// into the HQL as an integer.
        /// </summary>
        internal static bool IsExistingID(int id)
        {
            bool result = false;
            string sq = string.Format(@"select p.Id from Drug p where p.Id = {0}", id);
            SimpleQuery<object[]> q = new SimpleQuery<object[]>(typeof(Drug), sq);
            object[][] xresult = q.Execute();

            // Any returned row counts as existing. No rows leaves the result false.
            if (xresult.Length > 0)
            {
                result = xresult[0].Length > 0;
            }
            return result;
        }

        public string TradeNameDrugCode
        {
            // Combines the raw name and code fields: name "Foo" and code "X1" give "Foo [X1]".
            get { return $"{name} [{code}]"; }
        }

        // added 28.10.16...
        [Property("GENSUBFLAG", Length = 1)]
        public string GenericSubstituteFlag { get; set; }
        //none
        //approved
        //requested
        //rejected
        [JsonIgnore]
        public bool IsPharmacistInsert
        {
            get
            {
                // Read-only alias for PharmacistToInsert. Because of JsonIgnore, serialised output
                // carries the flag only once, under PharmacistToInsert.
                return this.PharmacistToInsert;
            }
        }
        #endregion

    }

}
