/*
 * Maps a product record to a database table through Castle ActiveRecord, with one property per
 * column, and offers two static lookups built from NHibernate criteria. Short columns use the
 * "string" type with a length of 100 or 3, while the long text sections use "StringClob" with a
 * length of 50000. SetData fills the fields from one pipe-delimited line and reads only selected
 * positions.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace NorviDor.MIMS
{
    [ActiveRecord()]
    class ProdDat : ActiveRecordBase
    {
        /// <summary>
        /// SetData needs at least 23 pipe-separated fields because the highest index it reads is
        /// 22. A line with 22 fields or fewer is skipped rather than indexed past its end.
        /// </summary>
        const int FIELD_COUNT = 23;

        private int id;
        private int productcode;
        private int cmpcode;
        private int mancode;
        private string productName;
        private string useIndications;
        private string contradictions;
        private string precautions;
        private string adverseReactions;
        private string drugInteractions;
        private string warning;
        private string s11;
        private string tfproduct;

        /// <summary>
        /// The identity generator lets the database assign the key when the record is inserted.
        /// </summary>
        [PrimaryKey(Generator = PrimaryKeyType.Identity)]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [Property()]
        public int Productcode
        {
            get { return productcode; }
            set { productcode = value; }
        }

        [Property()]
        public int Cmpcode
        {
            get { return cmpcode; }
            set { cmpcode = value; }
        }

        [Property()]
        public int Mancode
        {
            get { return mancode; }
            set { mancode = value; }
        }

        [Property(ColumnType = "string", Length = 100)]
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string UseIndications
        {
            get { return useIndications; }
            set { useIndications = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Contradictions
        {
            get { return contradictions; }
            set { contradictions = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Precautions
        {
            get { return precautions; }
            set { precautions = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string AdverseReactions
        {
            get { return adverseReactions; }
            set { adverseReactions = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string DrugInteractions
        {
            get { return drugInteractions; }
            set { drugInteractions = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Warning
        {
            get { return warning; }
            set { warning = value; }
        }

        [Property(ColumnType = "string", Length = 3)]
        public string S11
        {
            get { return s11; }
            set { s11 = value; }
        }

        [Property(ColumnType = "string", Length = 100)]
        public string Tfproduct
        {
            get { return tfproduct; }
            set { tfproduct = value; }
        }

        /// <summary>
        /// The query names the mapped property "Productcode" as a string, so renaming that property
        /// breaks the query at run time, not at compile time. Every match is returned as an array,
        /// which can be empty.
        /// </summary>
        public static ProdDat[] FindByProductCode(int code)
        {
            return (ProdDat[])ProdDat.FindAll(typeof(ProdDat), Restrictions.Eq("Productcode", code));
        }

        /// <summary>
        /// The one-entry dictionary given to Restrictions.AllEq gives the same condition as a
        /// single Eq on "Mancode". FindFirst returns one record even when several rows share the
        /// code.
        /// </summary>
        public static ProdDat FindByManCode(int mancode)
        {
            Dictionary<string, int> arranged = new Dictionary<string, int>();
            arranged.Add("Mancode", mancode);
            return (ProdDat)ProdDat.FindFirst(typeof(ProdDat), Restrictions.AllEq(arranged));
        }

        /// <summary>
        /// Field 0 is the product code, 1 the name and 6 the company code. Fields 9 to 14 fill the
        /// six text sections in order, 18 is S11, 20 the manufacturer code and 22 Tfproduct; other
        /// positions are ignored. A shorter line leaves every field unchanged, and Id is never
        /// assigned here.
        /// </summary>
        private void SetData(string line)
        {
            string[] items = line.Split('|');

            if (items.Length >= FIELD_COUNT)
            {
                productcode = Utils.ToI(items[0]);
                ProductName = items[1];
                cmpcode = Utils.ToI(items[6]);
                useIndications = items[9];
                contradictions = items[10];
                precautions = items[11];
                adverseReactions = items[12];
                drugInteractions = items[13];
                warning = items[14];
                s11 = items[18];
                mancode = Utils.ToI(items[20]);
                tfproduct = items[22];
            }
        }

        public static void LoadFile() 
        {
        }
    }
}
