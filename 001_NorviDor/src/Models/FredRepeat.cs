/*
 * Holds a patient number and repeat code, the code defaulting to empty.
 */
namespace NorviDor.Models
{
    public class FredRepeat
    {
        public int PatientNumber { get; set; }
        public string RepeatCode { get; set; }
        public FredRepeat()
        {
            this.RepeatCode = "";
        }
    }
}
