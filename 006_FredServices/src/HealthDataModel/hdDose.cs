namespace HealthDataModel
{
    /// <summary>
    /// One dose: the amount and its dose time(s), comma-separated.
    /// </summary>
    public class hdDose
    {
        public double Dosage { get; set; }
        public string DoseTime { get; set; }
    }
}
