namespace HealthDataModel
{
    /// <summary>
    /// A manufacturer (table manufact).
    /// </summary>
    public class hdManufacture
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
