/*
 * Holds the name of the chosen report and compares it with given names while ignoring case, by
 * lowercasing both sides.
 */
using System;

namespace NorviDor.Models
{
    public class SelectedReport
    {
        public String Name { get; set; }

        /// <summary>
        /// Starts empty so the comparisons can lowercase Name before one is assigned; a null Name
        /// or null argument would throw.
        /// </summary>
        public SelectedReport()
        {
            this.Name = "";
        }

        internal bool Is(String name)
        {
            return (this.Name.ToLower() == name.ToLower());
        }

        internal bool Or(String name1, String name2)
        {
            return ((this.Name.ToLower() == name1.ToLower()) || (this.Name.ToLower() == name2.ToLower()));
        }

        internal bool Or(string name1, string name2, string name3)
        {
            return ((this.Name.ToLower() == name1.ToLower()) || (this.Name.ToLower() == name2.ToLower()) || (this.Name.ToLower() == name3.ToLower()));
        }

        internal bool IsNot(String name)
        {
            return (this.Name.ToLower() != name.ToLower());
        }

        internal bool And(string name1, string name2)
        {
            return ((this.Name.ToLower() == name1.ToLower()) || (this.Name.ToLower() == name2.ToLower()));
        }
    }
}
