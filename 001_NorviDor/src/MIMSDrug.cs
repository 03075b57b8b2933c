/*
 * Maps drug product rows with product, manufacturer, form, pack, strength and descriptive text
 * columns. Code builds a display code from the product code and the four numeric codes. ToString
 * gives a semicolon-separated summary, and FindAll loads every row. FindDrugsByName runs raw SQL
 * on a session connection to find products whose combined name, strength and unit text equals a
 * given string. It fills only the queried columns into new, unsaved objects.
 */
using System;
using Castle.ActiveRecord;
using System.Collections.Generic;

namespace NorviDor
{

    [ActiveRecord]
    public class MIMSDrug : ActiveRecordBase
    {
        /// <summary>
        /// These fields back the mapped properties, and FindDrugsByName writes them directly rather
        /// than through the setters.
        /// </summary>
        private int id;
        private int formcode;
        private int packcode;
        private int itemcode;
        private int acsort;
        private string productcode;
        private string mancode;
        private string productname;
        private string form;
        private string compabbrev;
        private string gencode;
        private string tfgeneric;
        private string nominalstrength;
        private string strengthunitcode;
        private string brand;
        private string useIndications;
        private string precautions;
        [Property]
        public string Brand
        {
            get { return brand; }
            set { brand = value; }
        }
        [Property]
        public string UseIndications
        {
            get { return useIndications; }
            set { useIndications = value; }
        }
        [Property]
        public string Precautions
        {
            get { return precautions; }
            set { precautions = value; }
        }
        [PrimaryKey(PrimaryKeyType.Native)]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [Property]
        public string Productcode
        {
            get { return productcode; }
            set { productcode = value; }
        }

        [Property]
        public string Mancode
        {
            get { return mancode; }
            set { mancode = value; }
        }

        [Property]
        public string Productname
        {
            get { return productname; }
            set { productname = value; }
        }

        [Property]
        public string Form
        {
            get { return form; }
            set { form = value; }
        }

        [Property]
        public string Compabbrev
        {
            get { return compabbrev; }
            set { compabbrev = value; }
        }

        [Property]
        public string Gencode
        {
            get { return gencode; }
            set { gencode = value; }
        }

        [Property]
        public string Tfgeneric
        {
            get { return tfgeneric; }
            set { tfgeneric = value; }
        }

        [Property]
        public string Nominalstrength
        {
            get { return nominalstrength; }
            set { nominalstrength = value; }
        }

        [Property]
        public string Strengthunitcode
        {
            get { return strengthunitcode; }
            set { strengthunitcode = value; }
        }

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

        public string Code
        {
            // The product code goes through Utils.ToI and is formatted with the 00000 pattern,
            // which pads a numeric value to five digits, so 42 becomes 00042. The four int codes
            // follow, each passed through Utils.toLetter.
            get { return String.Format("{0:00000}{1}{2}{3}{4}", Utils.ToI(productcode), Utils.toLetter(formcode), Utils.toLetter(packcode), Utils.toLetter(itemcode), Utils.toLetter(acsort)); }
        }

        public static MIMSDrug[] FindAll()
        {
            // Returns every row with no filter or ordering.
            return (MIMSDrug[])MIMSDrug.FindAll(typeof(MIMSDrug));
        }

        public override string ToString()
        {
            // Fields that were never filled print as empty text, since String.Format writes null
            // arguments as nothing.
            return String.Format("{0};{1};{2};{3};{4}", productcode, productname, form, tfgeneric, nominalstrength);
        }

        public static List<MIMSDrug> FindDrugsByName(string dname)
        {
            List<MIMSDrug> drugs = new List<MIMSDrug>();
            string query;
            // The || operators join productname, nominalstrength and strengthunitcode with single
            // spaces, so dname must match that exact text. For example, productname X, strength 10
            // and unit mg match only "X 10 mg". Brand, UseIndications, Precautions, compabbrev,
            // gencode and tfgeneric are not selected and stay null on the results.
            query =
@"select productcode, mancode, formcode, packcode,  itemcode, productname, form, nominalstrength, strengthunitcode, acsort from MIMSDrug " +
" where productname || ' ' || nominalstrength || ' ' || strengthunitcode = @dname";
            // A separate session is opened only to borrow its raw connection, and the finally
            // block releases it whatever happens.
            NHibernate.ISession ss = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase));

            System.Data.IDbConnection conn = null;
            System.Data.IDbCommand comm = null;
            System.Data.IDataReader dr = null;
            try
            {
                conn = ss.Connection;
                comm = conn.CreateCommand();
                comm.CommandText = query;
                System.Data.IDbDataParameter nameParam = comm.CreateParameter();
                nameParam.ParameterName = "@dname";
                nameParam.DbType = System.Data.DbType.String;
                // A null name is sent as DBNull, and an SQL equality against NULL matches no row,
                // so the result is an empty list.
                nameParam.Value = (object)dname ?? DBNull.Value;
                comm.Parameters.Add(nameParam);
                dr = comm.ExecuteReader();
                while (dr.Read())
                {
                    MIMSDrug sd = new MIMSDrug();
                    // GetString and GetInt32 throw on a NULL value or a mismatched type. A single
                    // bad value in any selected column therefore aborts the whole search with that
                    // exception, and no partial list is returned.
                    sd.productcode = dr.GetString(0);
                    sd.mancode = dr.GetString(1);
                    sd.formcode = dr.GetInt32(2);
                    sd.packcode = dr.GetInt32(3);
                    sd.itemcode = dr.GetInt32(4);
                    sd.productname = dr.GetString(5);
                    sd.form = dr.GetString(6);
                    sd.nominalstrength = dr.GetString(7);
                    sd.strengthunitcode = dr.GetString(8);
                    sd.acsort = dr.GetInt32(9);
                    drugs.Add(sd);
                }
            }
            finally
            {
                // Each object is closed only if it was created, so a failure partway through still
                // closes what exists. The session is released in every case.
                if (dr != null) dr.Close();
                if (comm != null) comm.Dispose();
                // Disposing the connection ends the session's connection; the session is then
                // released as well.
                if (conn != null) conn.Dispose();
                ActiveRecordMediator.GetSessionFactoryHolder().ReleaseSession(ss);
            }
            return drugs;
        }
    }
}
