/*
 * Holds one drug record as settable properties, with its dose form nested as an hdForm. isBlank
 * lets callers skip a record whose code is null, empty or only spaces.
 */
namespace HealthDataModel
{
    /// <summary>
    /// A drug of the dispensing database.
    /// </summary>
    public class hdDrug
    {
        public string Code { get; set; }
        public string TradeName { get; set; }
        public string AltName { get; set; }
        public string Strength { get; set; }
        public string FormAbbrev { get; set; }
        public string Austr { get; set; }
        public string WarningLabels { get; set; }
        public string ManufactureCode { get; set; }
        public string GenericCode { get; set; }
        public string APNCode { get; set; }
        public string Schedule { get; set; }
        public short IntGroup { get; set; }
        public string GenericSubstituteFlag { get; set; }
        public int PackSize { get; set; }
        public string AltBrands { get; set; }
        /// <summary>
        /// Starts null, unlike the Drug that hdMedication creates up front, so it must be set
        /// before Abbrev or the other form fields are read.
        /// </summary>
        public hdForm Formulation { get; set; }

        /// <summary>
        /// A row without a drug code.
        /// </summary>
        public bool isBlank
        {
            get { return string.IsNullOrWhiteSpace(Code); }
        }
    }
}
