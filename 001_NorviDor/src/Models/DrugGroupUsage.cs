/*
 * Pairs a drug group name with a usage total, as a plain carrier with no logic or checks.
 */
namespace NorviDor.Models
{
    public class DrugGroupUsage
    {
        private int total;
        private string groupName;

        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }

        public int Total
        {
            get { return this.total; }
            set { this.total = value; }
        }
    }
}
