namespace HealthDataModel
{
    using System.Collections.Generic;

    /// <summary>
    /// One medication profile of a resident.
    /// </summary>
    public class hdPatientProfile
    {
        public List<hdMedication> Medications { get; set; } = new List<hdMedication>();
    }
}
