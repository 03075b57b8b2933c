namespace HealthDataModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One medication of a resident (table med). Drug and the eight dose slots (mbeforeb ...
    /// matnight, in that order) are created with the object, because callers fill them straight
    /// after construction.
    /// </summary>
    public class hdMedication
    {
        public int PatientId { get; set; }
        public int Id { get; set; }
        public string PackType { get; set; }
        public string Frequency { get; set; }
        /// <summary>Y/N per day, e.g. "YYYYYYY".</summary>
        public string Dosedays { get; set; }
        public string Direction { get; set; }
        public string SignatureUID { get; set; }
        /// <summary>"add", "update" or "ceased".</summary>
        public string ChangeType { get; set; }
        /// <summary>JSON of a list of hdDose.</summary>
        public string zDoseTimes { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public hdDrug Drug { get; set; } = new hdDrug();
        public List<hdDose> Doses { get; set; } = new List<hdDose>();

        public hdMedication()
        {
            for (int i = 0; i < 8; i++)
            {
                Doses.Add(new hdDose());
            }
        }

        /// <summary>
        /// Marks the given day (0-based) as a dose day in Dosedays, padding with 'N'.
        /// </summary>
        public void SetDosedays(int day)
        {
            char[] days = (Dosedays ?? "").PadRight(day + 1, 'N').ToCharArray();
            days[day] = 'Y';
            Dosedays = new string(days);
        }
    }
}
