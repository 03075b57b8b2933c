/*
 * Maps '|'-delimited text records onto Castle ActiveRecord entities, with one class per record
 * kind, and gives each a HiLo-generated Id as its primary key. Every class has a SetData method
 * that splits one line on '|' and copies the fields into its backing fields by position. It copies
 * them only when the line has at least the number of fields that class expects; otherwise the
 * object is left unchanged. Most classes also offer static Find methods that build NHibernate
 * criteria on their integer code properties and return typed arrays. Several classes share the
 * same code columns (Productcode, Formcode, Packcode, Itemcode, Gencode, Mancode), so values read
 * from one record can be used directly to look up matching records of another class.
 */
namespace NorviDor.MIMS
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using NHibernate.Criterion;
    using Castle.ActiveRecord;

    #region ActiveComposition
    /// <summary>
    /// ORM object.
    /// </summary>
    [ActiveRecord()]
    class ActiveComposition : ActiveRecordBase
    {
        /// <summary>
        /// Minimum number of fields a line must split into before SetData copies anything; SetData
        /// reads exactly chunks[0] through chunks[16].
        /// </summary>
        private const int FIELD_COUNT = 17;
        private int id;
        /// <summary>
        /// These four codes, together with acSort, are the columns FindByCode filters on.
        /// </summary>
        private int productcode, formcode, packcode, itemcode;
        private int acSort;
        private int genericcode;
        private int asGenericcode;
        private string strength;
        private string nominalStrength;
        private string maxStrength;
        private string strengthUnitcode;
        private string perVolume;
        private string perVolumnUnitcode;
        private string additionalInfo;
        private string asNominalStrength;
        private string asStrengthUnitcode;
        private string asAdditionalInfo;

        /// <summary>
        /// HiLo means NHibernate hands out Id values from a hi/lo generator rather than a database
        /// identity column, so Id is not taken from the parsed line.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property]
        public int Productcode { get { return productcode; } set { productcode = value; } }

        [Property]
        public int Formcode { get { return formcode; } set { formcode = value; } }

        [Property]
        public int Packcode { get { return packcode; } set { packcode = value; } }

        [Property]
        public int Itemcode { get { return itemcode; } set { itemcode = value; } }

        [Property]
        public int AcSort { get { return acSort; } set { acSort = value; } }

        [Property]
        public int Genericcode { get { return genericcode; } set { genericcode = value; } }

        [Property]
        public int AsGenericcode { get { return asGenericcode; } set { asGenericcode = value; } }

        /// <summary>
        /// Length sets the size of the mapped string column; Strength allows 20 characters, and the
        /// other text columns here allow 30 to 60.
        /// </summary>
        [Property(ColumnType = "string", Length = 20)]
        public string Strength { get { return strength; } set { strength = value; } }

        [Property(ColumnType = "string", Length = 30)]
        public string NominalStrength { get { return nominalStrength; } set { nominalStrength = value; } }

        [Property(ColumnType = "string", Length = 50)]
        public string MaxStrength { get { return maxStrength; } set { maxStrength = value; } }

        [Property(ColumnType = "string", Length = 50)]
        public string StrengthUnitcode { get { return strengthUnitcode; } set { strengthUnitcode = value; } }

        [Property(ColumnType = "string", Length = 50)]
        public string PerVolume { get { return perVolume; } set { perVolume = value; } }

        [Property(ColumnType = "string", Length = 50)]
        public string PerVolumnUnitcode { get { return perVolumnUnitcode; } set { perVolumnUnitcode = value; } }

        [Property(ColumnType = "string", Length = 50)]
        public string AdditionalInfo { get { return additionalInfo; } set { additionalInfo = value; } }

        [Property(ColumnType = "string", Length = 50)]
        public string AsNominalStrength { get { return asNominalStrength; } set { asNominalStrength = value; } }

        [Property(ColumnType = "string", Length = 50)]
        public string AsStrengthUnitcode { get { return asStrengthUnitcode; } set { asStrengthUnitcode = value; } }

        [Property(ColumnType = "string", Length = 60)]
        public string AsAdditionalInfo { get { return asAdditionalInfo; } set { asAdditionalInfo = value; } }

        /// <summary>
        /// Returns every row whose five code columns all equal the given values, and an empty array
        /// when none match; a single set of codes can match several rows.
        /// </summary>
        public static ActiveComposition[] FindByCode(int pcode, int fcode, int pkcode, int icode, int sort)
        {
            // Keys must be the mapped property names spelled exactly as declared, because
            // Restrictions.AllEq builds one equality test per entry and joins them with AND.
            Dictionary<string, int> map = new Dictionary<string, int>();
            map.Add("Productcode", pcode);
            map.Add("Formcode", fcode);
            map.Add("Packcode", pkcode);
            map.Add("Itemcode", icode);
            map.Add("AcSort", sort);
            // FindAll returns an Array of the requested type, which is why it can be cast straight
            // to ActiveComposition[].
            return (ActiveComposition[])FindAll(typeof(ActiveComposition), Restrictions.AllEq(map));
        }

        /// <summary>
        /// The file's column order differs from the field order: asGenericcode sits at position 13,
        /// after additionalInfo. For example, a line with fields "1|2|3|4|5|6|…" sets productcode
        /// 1, formcode 2, packcode 3, itemcode 4, acSort 5 and genericcode 6, followed by the text
        /// fields.
        /// </summary>
        private void SetData(string line)
        {
            string[] chunks = line.Split('|');
            // A line with 16 or fewer fields is ignored and all values stay as before; fields past
            // index 16 are never read.
            if (chunks.Length >= FIELD_COUNT)
            {
                // Numeric fields go through Utils.ToI, while text fields are stored exactly as
                // split, including any surrounding spaces.
                productcode = Utils.ToI(chunks[0]);
                formcode = Utils.ToI(chunks[1]);
                packcode = Utils.ToI(chunks[2]);
                itemcode = Utils.ToI(chunks[3]);
                acSort = Utils.ToI(chunks[4]);
                genericcode = Utils.ToI(chunks[5]);
                strength = chunks[6];
                nominalStrength = chunks[7];
                maxStrength = chunks[8];
                strengthUnitcode = chunks[9];
                perVolume = chunks[10];
                perVolumnUnitcode = chunks[11];
                additionalInfo = chunks[12];
                asGenericcode = Utils.ToI(chunks[13]);
                asNominalStrength = chunks[14];
                asStrengthUnitcode = chunks[15];
                asAdditionalInfo = chunks[16];
            }
        }

        public static void LoadFile()
        {
        }
    }
    #endregion

    #region CmpManDat
    /// <summary>
    /// Company record keyed by Cmpcode, holding the company name and its abbreviation, each mapped
    /// to a 100-character column.
    /// </summary>
    [ActiveRecord()]
    public class CmpManDat : ActiveRecordBase
    {
        private int id;
        private int cmpcode;
        private string company;
        private string compabbrev;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property()]
        public int Cmpcode { get { return cmpcode; } set { cmpcode = value; } }

        [Property(ColumnType = "string", Length = 100)]
        public string Company { get { return company; } set { company = value; } }

        [Property(ColumnType = "string", Length = 100)]
        public string Compabbrev { get { return compabbrev; } set { compabbrev = value; } }

        /// <summary>
        /// Cmpcode is a plain property and not the primary key, so the result can hold zero, one or
        /// several records.
        /// </summary>
        public static CmpManDat[] FindByCmpCode(int cmpCode)
        {
            return (CmpManDat[])FindAll(typeof(CmpManDat), new ICriterion[] { Restrictions.Eq("Cmpcode", cmpCode) });
        }

        /// <summary>
        /// Needs at least three fields, in the order code, company name, abbreviation; shorter
        /// lines leave the object unchanged.
        /// </summary>
        internal void SetData(string line)
        {
            string[] chunks = line.Split('|');
            if (chunks.Length >= 3)
            {
                cmpcode = Utils.ToI(chunks[0]);
                company = chunks[1];
                compabbrev = chunks[2];
            }
        }

        public static void LoadFile()
        {
        }
    }
    #endregion

    #region EquivDat
    /// <summary>
    /// ORM object.
    /// </summary>
    [ActiveRecord()]
    class EquivDat : ActiveRecordBase
    {
        /// <summary>
        /// Six fields: two product/form/pack code triples, in that order.
        /// </summary>
        private const int FIELD_COUNT = 6;
        private int id;
        /// <summary>
        /// First triple, read from fields 0 to 2.
        /// </summary>
        private int prodcode1, formcode1, packcode1;
        /// <summary>
        /// Second triple, read from fields 3 to 5; each record pairs the first triple with this
        /// one.
        /// </summary>
        private int prodcode2, formcode2, packcode2;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property]
        public int Prodcode1 { get { return prodcode1; } set { prodcode1 = value; } }

        [Property]
        public int Formcode1 { get { return formcode1; } set { formcode1 = value; } }

        [Property]
        public int Packcode1 { get { return packcode1; } set { packcode1 = value; } }

        [Property]
        public int Prodcode2 { get { return prodcode2; } set { prodcode2 = value; } }

        [Property]
        public int Formcode2 { get { return formcode2; } set { formcode2 = value; } }

        [Property]
        public int Packcode2 { get { return packcode2; } set { packcode2 = value; } }

        /// <summary>
        /// A line such as "10|1|2|20|1|3" gives prodcode1 10, formcode1 1, packcode1 2, prodcode2
        /// 20, formcode2 1 and packcode2 3.
        /// </summary>
        private void SetData(string line)
        {
            string[] chunks = line.Split('|');
            if (chunks.Length >= FIELD_COUNT)
            {
                prodcode1 = Utils.ToI(chunks[0]);
                formcode1 = Utils.ToI(chunks[1]);
                packcode1 = Utils.ToI(chunks[2]);
                prodcode2 = Utils.ToI(chunks[3]);
                formcode2 = Utils.ToI(chunks[4]);
                packcode2 = Utils.ToI(chunks[5]);
            }
        }

        public static void LoadFile()
        {
        }
    }
    #endregion

    #region FormDat
    /// <summary>
    /// ORM object.
    /// </summary>
    [ActiveRecord()]
    class FormDat : ActiveRecordBase
    {
        /// <summary>
        /// A line must have 12 fields to be accepted, even though SetData reads only indices 0, 1,
        /// 3, 4, 5, 6, 8 and 9; fields 2, 7, 10 and 11 are skipped.
        /// </summary>
        private const int FIELD_COUNT = 12;
        private int id;
        private int productcode, formcode;
        private string form;
        private string rx;
        private string rx_text;
        private string compositions;
        private string brand;
        private string directions;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property]
        public int Productcode { get { return productcode; } set { productcode = value; } }

        [Property]
        public int Formcode { get { return formcode; } set { formcode = value; } }

        [Property(ColumnType = "string", Length = 60)]
        public string Form { get { return form; } set { form = value; } }

        /// <summary>
        /// Rx is limited to three characters.
        /// </summary>
        [Property(ColumnType = "string", Length = 3)]
        public string Rx { get { return rx; } set { rx = value; } }

        [Property(ColumnType = "string", Length = 255)]
        public string Rx_text { get { return rx_text; } set { rx_text = value; } }

        /// <summary>
        /// StringClob with length 50000 maps Compositions to a large-text column, so it can hold
        /// values far longer than the ordinary string columns.
        /// </summary>
        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Compositions { get { return compositions; } set { compositions = value; } }

        [Property(ColumnType = "string", Length = 100)]
        public string Brand { get { return brand; } set { brand = value; } }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Directions { get { return directions; } set { directions = value; } }

        /// <summary>
        /// Despite its name, this matches both the product code and the form code, combined with
        /// AND.
        /// </summary>
        public static FormDat[] FindByProductCode(int code, int formcode)
        {
            return (FormDat[])FindAll(typeof(FormDat), new ICriterion[] { Restrictions.And(Restrictions.Eq("Productcode", code), Restrictions.Eq("Formcode", formcode)) });
        }

        /// <summary>
        /// For a line "5|1|x|Tablet|…", productcode is 5, formcode is 1, "x" is skipped and form
        /// becomes "Tablet".
        /// </summary>
        private void SetData(string line)
        {
            string[] chunks = line.Split('|');
            if (chunks.Length >= FIELD_COUNT)
            {
                productcode = Utils.ToI(chunks[0]);
                formcode = Utils.ToI(chunks[1]);
                form = chunks[3];
                rx = chunks[4];
                rx_text = chunks[5];
                compositions = chunks[6];
                brand = chunks[8];
                directions = chunks[9];
            }
        }

        public static void LoadFile()
        {
        }
    }
    #endregion

    #region GenDat
    /// <summary>
    /// ORM object.
    /// </summary>
    [ActiveRecord()]
    class GenDat : ActiveRecordBase
    {
        /// <summary>
        /// Five fields, in the order gencode, generic, approved, mims, tfgeneric.
        /// </summary>
        private const int FIELD_COUNT = 5;
        private int id;
        private int gencode;
        private int approved;
        private string generic;
        private string mims;
        private string tfgeneric;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property]
        public int Gencode { get { return gencode; } set { gencode = value; } }

        [Property]
        public int Approved { get { return approved; } set { approved = value; } }

        /// <summary>
        /// The text properties here carry no ColumnType or Length, so NHibernate's default string
        /// mapping applies to them.
        /// </summary>
        [Property]
        public string Generic { get { return generic; } set { generic = value; } }

        [Property]
        public string Mims { get { return mims; } set { mims = value; } }

        [Property]
        public string Tfgeneric { get { return tfgeneric; } set { tfgeneric = value; } }

        /// <summary>
        /// Generic is read from field 1, between the two numeric fields, so the file order is not
        /// the declaration order.
        /// </summary>
        private void SetData(string line)
        {
            string[] chunks = line.Split('|');
            if (chunks.Length >= FIELD_COUNT)
            {
                gencode = Utils.ToI(chunks[0]);
                generic = chunks[1];
                approved = Utils.ToI(chunks[2]);
                mims = chunks[3];
                tfgeneric = chunks[4];
            }
        }

        public static void LoadFile()
        {
        }
    }
    #endregion

    #region GenManDat
    /// <summary>
    /// Holds the same fields and uses the same five-field parsing as GenDat, but is public, sets
    /// explicit column lengths and can be looked up by Gencode.
    /// </summary>
    [ActiveRecord()]
    public class GenManDat : ActiveRecordBase
    {
        private int id;
        private int gencode;
        private int approved;
        private string generic;
        private string mims;
        private string tfgeneric;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property()]
        public int Gencode { get { return gencode; } set { gencode = value; } }

        [Property(ColumnType = "string", Length = 100)]
        public string Generic { get { return generic; } set { generic = value; } }

        [Property()]
        public int Approved { get { return approved; } set { approved = value; } }

        /// <summary>
        /// Mims is limited to two characters.
        /// </summary>
        [Property(ColumnType = "string", Length = 2)]
        public string Mims { get { return mims; } set { mims = value; } }

        [Property(ColumnType = "string", Length = 100)]
        public string Tfgeneric { get { return tfgeneric; } set { tfgeneric = value; } }

        /// <summary>
        /// Returns every record with the given Gencode; the result is empty when none match and can
        /// hold several records.
        /// </summary>
        public static GenManDat[] FindByGenCode(int genCode)
        {
            return (GenManDat[])FindAll(typeof(GenManDat), new ICriterion[] { Restrictions.Eq("Gencode", genCode) });
        }

        internal void SetData(string line)
        {
            string[] chunks = line.Split('|');
            // The literal 5 is this class's field count; lines with fewer fields leave the object
            // unchanged.
            if (chunks.Length >= 5)
            {
                gencode = Utils.ToI(chunks[0]);
                generic = chunks[1];
                approved = Utils.ToI(chunks[2]);
                mims = chunks[3];
                tfgeneric = chunks[4];
            }
        }

        public static void LoadFile()
        {
        }
    }
    #endregion

    #region GmMan
    /// <summary>
    /// Record linking a manufacturer code to a generic code.
    /// </summary>
    [ActiveRecord()]
    public class GmMan : ActiveRecordBase
    {
        private int id;
        private int mancode;
        private int gencode;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property()]
        public int Mancode { get { return mancode; } set { mancode = value; } }

        [Property()]
        public int Gencode { get { return gencode; } set { gencode = value; } }


        /// <summary>
        /// Both codes must match; the two Eq tests are joined with Restrictions.And, so the array
        /// holds only the rows for that exact pair.
        /// </summary>
        public static GmMan[] FindByManCodeAndGenCode(int manCode, int genCode)
        {
            return (GmMan[])FindAll(typeof(GmMan), new ICriterion[] { Restrictions.And(Restrictions.Eq("Mancode", manCode),
            Restrictions.Eq("Gencode", genCode)) });
        }

        internal void SetData(string line)
        {
            string[] chunks = line.Split('|');
            // Reads mancode from field 0 and gencode from field 1.
            if (chunks.Length >= 2)
            {
                mancode = Utils.ToI(chunks[0]);
                gencode = Utils.ToI(chunks[1]);
            }
        }
    }
    #endregion

    #region GsmMan
    /// <summary>
    /// Same link as GmMan, with an extra Approved integer read from the third field.
    /// </summary>
    [ActiveRecord()]
    public class GsmMan : ActiveRecordBase
    {
        private int id;
        private int mancode;
        private int gencode;
        private int approved;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property()]
        public int Mancode { get { return mancode; } set { mancode = value; } }

        [Property()]
        public int Gencode { get { return gencode; } set { gencode = value; } }

        [Property()]
        public int Approved { get { return approved; } set { approved = value; } }


        /// <summary>
        /// Matches on the manufacturer code and generic code only; Approved is not filtered, so
        /// both approved and unapproved rows are returned.
        /// </summary>
        public static GsmMan[] FindByManCodeAndGenCode(int manCode, int genCode)
        {
            return (GsmMan[])FindAll(typeof(GsmMan), new ICriterion[] { Restrictions.And(Restrictions.Eq("Mancode", manCode),
            Restrictions.Eq("Gencode", genCode)) });
        }

        internal void SetData(string line)
        {
            string[] chunks = line.Split('|');
            // Needs three fields because Approved is read from index 2.
            if (chunks.Length >= 3)
            {
                mancode = Utils.ToI(chunks[0]);
                gencode = Utils.ToI(chunks[1]);
                approved = Utils.ToI(chunks[2]);
            }
        }
    }
    #endregion

    #region ManIdDat
    /// <summary>
    /// Record keyed by manufacturer code and grid number, with text for description, colour, alpha
    /// and an image name.
    /// </summary>
    [ActiveRecord()]
    public class ManIdDat : ActiveRecordBase
    {
        private int id;
        private int mancode;
        private int grid;
        private string description;
        private string colour;
        private string alpha;
        private string image;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property()]
        public int Mancode { get { return mancode; } set { mancode = value; } }

        [Property()]
        public int Grid { get { return grid; } set { grid = value; } }

        [Property(ColumnType = "string", Length = 255)]
        public string Description { get { return description; } set { description = value; } }

        [Property(ColumnType = "string", Length = 50)]
        public string Colour { get { return colour; } set { colour = value; } }

        [Property(ColumnType = "string", Length = 50)]
        public string Alpha { get { return alpha; } set { alpha = value; } }

        /// <summary>
        /// The backing field is image but the property is ImageName, so criteria and AllEq maps
        /// must use "ImageName".
        /// </summary>
        [Property(ColumnType = "string", Length = 50)]
        public string ImageName { get { return image; } set { image = value; } }

        /// <summary>
        /// Returns the rows whose Mancode and Grid both equal the arguments.
        /// </summary>
        public static ManIdDat[] FindByManCodeAndGrid(int manCode, int grid)
        {
            return (ManIdDat[])FindAll(typeof(ManIdDat), new ICriterion[] { Restrictions.And(Restrictions.Eq("Mancode", manCode),
            Restrictions.Eq("Grid", grid)) });
        }

        /// <summary>
        /// Unlike the other SetData methods this one is public; it needs six fields, read in the
        /// order mancode, grid, description, colour, alpha, image.
        /// </summary>
        public void SetData(string line)
        {
            string[] chunks = line.Split('|');
            if (chunks.Length >= 6)
            {
                mancode = Utils.ToI(chunks[0]);
                grid = Utils.ToI(chunks[1]);
                description = chunks[2];
                colour = chunks[3];
                alpha = chunks[4];
                image = chunks[5];
            }
        }
    }
    #endregion

    #region PackDat
    /// <summary>
    /// Record made only of the product, form and pack codes.
    /// </summary>
    [ActiveRecord()]
    class PackDat : ActiveRecordBase
    {
        private const int FIELD_COUNT = 3;
        private int id;
        private int productcode, formcode, packcode;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property]
        public int Productcode { get { return productcode; } set { productcode = value; } }

        [Property]
        public int Formcode { get { return formcode; } set { formcode = value; } }

        [Property]
        public int Packcode { get { return packcode; } set { packcode = value; } }

        /// <summary>
        /// Same AllEq approach as ActiveComposition.FindByCode, here over three codes.
        /// </summary>
        public static PackDat[] FindByCode(int pcode, int fcode, int pkcode)
        {
            Dictionary<string, int> map = new Dictionary<string, int>();
            map.Add("Productcode", pcode);
            map.Add("Formcode", fcode);
            map.Add("Packcode", pkcode);
            return (PackDat[])FindAll(typeof(PackDat), new ICriterion[] { Restrictions.AllEq(map) });
        }

        private void SetData(string line)
        {
            string[] chunks = line.Split('|');
            // The literal 3 matches FIELD_COUNT.
            if (chunks.Length >= 3)
            {
                productcode = Utils.ToI(chunks[0]);
                formcode = Utils.ToI(chunks[1]);
                packcode = Utils.ToI(chunks[2]);
            }
        }

        public static void LoadFile()
        {
        }
    }
    #endregion

    #region PackItem
    /// <summary>
    /// Adds an item code to the product/form/pack triple.
    /// </summary>
    [ActiveRecord()]
    class PackItem : ActiveRecordBase
    {
        private const int FIELD_COUNT = 4;
        private int id;
        private int productcode, formcode, packcode, itemcode;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property]
        public int Productcode { get { return productcode; } set { productcode = value; } }

        [Property]
        public int Formcode { get { return formcode; } set { formcode = value; } }

        [Property]
        public int Packcode { get { return packcode; } set { packcode = value; } }

        [Property]
        public int Itemcode { get { return itemcode; } set { itemcode = value; } }

        /// <summary>
        /// Matches on all four codes at once; with four inputs the AllEq map holds four entries.
        /// </summary>
        public static PackItem[] FindByCode(int pcode, int fcode, int pkcode, int icode)
        {
            Dictionary<string, int> map = new Dictionary<string, int>();
            map.Add("Productcode", pcode);
            map.Add("Formcode", fcode);
            map.Add("Packcode", pkcode);
            map.Add("Itemcode", icode);
            return (PackItem[])FindAll(typeof(PackItem), new ICriterion[] { Restrictions.AllEq(map) });
        }

        private void SetData(string line)
        {
            string[] chunks = line.Split('|');
            if (chunks.Length >= 4)
            {
                productcode = Utils.ToI(chunks[0]);
                formcode = Utils.ToI(chunks[1]);
                packcode = Utils.ToI(chunks[2]);
                itemcode = Utils.ToI(chunks[3]);
            }
        }

        public static void LoadFile()
        {
        }
    }
    #endregion

    #region PackItemImages
    /// <summary>
    /// Ties an image name and description to a product, form, pack and item code, along with an
    /// annual code.
    /// </summary>
    [ActiveRecord()]
    class PackItemImages : ActiveRecordBase
    {
        private const int FIELD_COUNT = 7;
        private int id;
        private int annualcode;
        private int productcode, formcode, packcode, itemcode;
        private string imagename;
        private string description;

        [PrimaryKey(PrimaryKeyType.HiLo)]
        public int Id { get { return id; } set { id = value; } }

        [Property]
        public int Annualcode { get { return annualcode; } set { annualcode = value; } }

        [Property]
        public int Productcode { get { return productcode; } set { productcode = value; } }

        [Property]
        public int Formcode { get { return formcode; } set { formcode = value; } }

        [Property]
        public int Packcode { get { return packcode; } set { packcode = value; } }

        [Property]
        public int Itemcode { get { return itemcode; } set { itemcode = value; } }

        [Property]
        public string Imagename { get { return imagename; } set { imagename = value; } }

        [Property]
        public string Description { get { return description; } set { description = value; } }

        /// <summary>
        /// The field order is annualcode, imagename, then the four codes, then description; a line
        /// needs seven fields to be read.
        /// </summary>
        private void SetData(string line)
        {
            string[] chunks = line.Split('|');
            if (chunks.Length >= 7)
            {
                annualcode = Utils.ToI(chunks[0]);
                imagename = chunks[1];
                productcode = Utils.ToI(chunks[2]);
                formcode = Utils.ToI(chunks[3]);
                packcode = Utils.ToI(chunks[4]);
                itemcode = Utils.ToI(chunks[5]);
                description = chunks[6];
            }
        }

        public static void LoadFile()
        {
        }
    }
    #endregion
}
