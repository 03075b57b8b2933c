namespace Agent.Models
{
    /// <summary>
    /// A drug of the pharmacy's master DRUG table, found by AUSTR or barcode.
    /// </summary>
    public class MasterDrug
    {
        public int ID { get; set; }
        public string DrugCode { get; set; }
        public string DrugName { get; set; }
        public string Strength { get; set; }
        public string AUSTR { get; set; }
        public string Barcode { get; set; }
    }
}
