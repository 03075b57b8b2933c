/*
 * Carries one drug's identity and dispensing details as a plain data holder. Every member is a
 * get/set over a backing field or an auto-property with no checks, so any value is accepted as is,
 * including null strings or a default DateTime. NameWithCode is the only derived value, and it is
 * built from Name and Code on each read.
 */
using System;

namespace NorviDor
{
	public class DrugData
    {
        private int _id;
        private string _code;
        private string _name;
        private string _genericName;
        private string _supplier;
		private string austr;
		private string drugPhotoName;
		private bool authorisedMedicine;
		
		public bool IsFredScript { get; set; }
		public bool IsLotsScript { get; set; }
		public bool AuthorisedMedicine
		{
			get { return this.authorisedMedicine; }
			set { this.authorisedMedicine = value; }
		}
        /// <summary>
        /// Sets IsFredScript to false, the same as the bool default. IsLotsScript,
        /// AuthorisedMedicine and IsPharmacistToInsert also start false because nothing here
        /// assigns them.
        /// </summary>
        public DrugData()
        {
            this.IsFredScript = false;
       }

		public string Austr
		{
			get { return this.austr; }
			set { this.austr = value; }
		}

		public string DrugPhotoName
		{
			get { return this.drugPhotoName; }
			set { this.drugPhotoName = value; }
		}

		public string Supplier
        {
            get { return this._supplier; }
            set { this._supplier = value; }
        }

        public string Genname
        {
            get { return this._genericName; }
            set { this._genericName = value; }
        }

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public string Code
        {
            get { return this._code; }
            set { this._code = value; }
        }

        public int Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        public bool IsPharmacistToInsert { get; set; }

        public string Sigs { get; set; }

        public string ScriptNumber { get; set; }

        public DateTime DateDispensed { get; set; }

        public DateTime ExpiryDate { get; set; }

        public double Quantity { get; set; }

        public string Strength { get; set; }

        public string Formulation { get; set; }

        public int PackSize { get; set; }

        public int ShelfLife { get; set; }

        /// <summary>
        /// Appends Code in brackets only when it is non-empty, so Name "Abc" with Code "X12" gives
        /// "Abc (X12)". A null or empty Code returns Name alone, which may itself be null.
        /// </summary>
        public string NameWithCode
        {
            get
            {
                if (string.IsNullOrEmpty(this.Code))
                {
                    return this.Name;
                }
                else
                {
                    return string.Format("{0} ({1})", this.Name, this.Code);
                }
            }
        }
    }
}
