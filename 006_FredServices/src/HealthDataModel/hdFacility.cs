namespace HealthDataModel
{
    /// <summary>
    /// A facility (table nursing) with its eight dose time slots. The slots start empty, never
    /// null, because callers search them with IndexOf.
    /// </summary>
    public class hdFacility
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string TimeSlot1 { get; set; } = "";
        public string TimeSlot2 { get; set; } = "";
        public string TimeSlot3 { get; set; } = "";
        public string TimeSlot4 { get; set; } = "";
        public string TimeSlot5 { get; set; } = "";
        public string TimeSlot6 { get; set; } = "";
        public string TimeSlot7 { get; set; } = "";
        public string TimeSlot8 { get; set; } = "";
    }
}
