/*
 * Holds one medicine record as strings and derives a flag and two integer views from them.
 * PackSize and ShelfLife stay as raw strings, and their numeric views fall back to 0 when the
 * string is empty or is not an integer.
 */
namespace Common
{
    using System;

    public class AuthorisedMedicine
    {
        public string Code { get; set; }

        public string CommercialName { get; set; }

        public string GenericCode { get; set; }

        public string GenericName { get; set; }

        public bool IsPharmacistToInsert
        {
            get
            {
                // This is a case-insensitive substring match: a GenericName of "Pharmacist To
                // Insert" gives true, and null or empty gives false.
                return (!string.IsNullOrEmpty(this.GenericName) && (this.GenericName.ToLower().IndexOf("pharmacist to insert") >= 0));
            }
        }

        public string Form { get; set; }

        public int NPackSize
        {
            get
            {
                try
                {
                    // Non-numeric text such as "30 tabs", or a value too large for an int, throws
                    // inside the try and gives 0.
                    return !string.IsNullOrEmpty(this.PackSize) ? Convert.ToInt32(this.PackSize) : 0;
                }
                catch
                {
                    return 0;
                }
            }
        }

        public int NShelfLife
        {
            get
            {
                try
                {
                    return !string.IsNullOrEmpty(this.ShelfLife) ? Convert.ToInt32(this.ShelfLife) : 0;
                }
                catch
                {
                    return 0;
                }
            }
        }

        public string PackSize { get; set; }

        public string ShelfLife { get; set; }

        public string Strength { get; set; }
    }
}
