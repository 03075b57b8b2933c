/*
 * Maps a fuller product record to a table through Castle ActiveRecord: a numeric manufacturer code
 * and company code, a name, and fifteen long text sections stored as "StringClob" with a length of
 * 50000. Name has no explicit type or length, so its mapping follows the ActiveRecord defaults for
 * a string property. SetData fills an instance from one pipe-delimited line, and
 * FindByManCodeAndCmpCode reads rows back by the two codes. Mancode and Cmpcode use the same
 * property names as in ProdDat.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace NorviDor.MIMS
{
    [ActiveRecord()]
    public class zProdDat : ActiveRecordBase
    {
        private int id;
        private int mancode;
        private int cmpcode;
        private string name;
        private string compisition;
        private string description;
        private string actions;
        private string indications;
        private string contraindications;
        private string warnings;
        private string precautions;
        private string adversereactions;
        private string interactions;
        private string overdosages;
        private string dosageadmin;
        private string directions;
        private string presentation;
        private string storage;
        private string schedule;

        /// <summary>
        /// The database assigns this key on insert through the identity generator. SetData never
        /// touches it, so parsing a line does not change which row the object maps to.
        /// </summary>
        [PrimaryKey(Generator = PrimaryKeyType.Identity)]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [Property()]
        public int Mancode
        {
            get { return mancode; }
            set { mancode = value; }
        }

        [Property()]
        public int Cmpcode
        {
            get { return cmpcode; }
            set { cmpcode = value; }
        }

        [Property()]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Compisition
        {
            get { return compisition; }
            set { compisition = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Actions
        {
            get { return actions; }
            set { actions = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Indications
        {
            get { return indications; }
            set { indications = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Contraindications
        {
            get { return contraindications; }
            set { contraindications = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Warnings
        {
            get { return warnings; }
            set { warnings = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Precautions
        {
            get { return precautions; }
            set { precautions = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Adversereactions
        {
            get { return adversereactions; }
            set { adversereactions = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Interactions
        {
            get { return interactions; }
            set { interactions = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Overdosages
        {
            get { return overdosages; }
            set { overdosages = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Dosageadmin
        {
            get { return dosageadmin; }
            set { dosageadmin = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Directions
        {
            get { return directions; }
            set { directions = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Presentation
        {
            get { return presentation; }
            set { presentation = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Storage
        {
            get { return storage; }
            set { storage = value; }
        }

        [Property(ColumnType = "StringClob", Length = 50000)]
        public string Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }

        /// <summary>
        /// Restrictions.And joins the two conditions, so both must hold: codes 12 and 3 return only
        /// rows with Mancode 12 and Cmpcode 3. The strings must match the mapped property names
        /// exactly, and the returned array may be empty.
        /// </summary>
        public static zProdDat[] FindByManCodeAndCmpCode(int manCode, int cmpCode)
        {
            return (zProdDat[])zProdDat.FindAll(typeof(zProdDat), Restrictions.And(
                                                           Restrictions.Eq("Mancode", manCode),
                                                           Restrictions.Eq("Cmpcode", cmpCode)));
        }

        /// <summary>
        /// The last index read is 21, so the line needs at least 22 fields; a shorter line leaves
        /// the object unchanged. Field 0 is the manufacturer code, 1 the name and 4 the company
        /// code. Fields 7 to 21 map in order onto the fifteen text sections from Compisition to
        /// Schedule, and fields 2, 3, 5 and 6 are ignored.
        /// </summary>
        public void SetData(string line)
        {
            // Split keeps empty fields, so "||" gives an empty string at that position and later
            // fields do not shift. A text section that itself contains a pipe, however, is split
            // and moves every later field one place.
            string[] items = line.Split('|');

            if (items.Length >= 22)
            {
                mancode = Utils.ToI(items[0]);
                name = items[1];
                // ProdDat reads its company code from index 6 and its manufacturer code from index
                // 20, so the two classes expect different line layouts.
                cmpcode = Utils.ToI(items[4]);
                compisition = items[7];
                description = items[8];
                actions = items[9];
                indications = items[10];
                contraindications = items[11];
                warnings = items[12];
                precautions = items[13];
                adversereactions = items[14];
                interactions = items[15];
                overdosages = items[16];
                dosageadmin = items[17];
                directions = items[18];
                presentation = items[19];
                storage = items[20];
                schedule = items[21];
            }
        }
    }
}
