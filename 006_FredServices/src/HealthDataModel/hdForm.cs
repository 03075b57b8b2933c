namespace HealthDataModel
{
    /// <summary>
    /// A dose form (table form).
    /// </summary>
    public class hdForm
    {
        public string Abbrev { get; set; }
        public string Description { get; set; }
        public string Singular { get; set; }
        public string Plural { get; set; }
        public string Verb { get; set; }
    }
}
