/*
 * Holds a named group and its x/y position, built either from a data row or from a name alone; two
 * groups count as equal when their names match.
 */
using System;

namespace MelriMex
{
    class GroupObj : IEquatable<GroupObj>
    {
        private string name;
        private float posx;
        private float posy;

        /// <summary>
        /// Fills the name and both coordinates from the row's group_name, posx and posy columns.
        /// </summary>
        public GroupObj(System.Data.DataRow r)
        {
            this.name = NorviDor.Utils.ToZ(r, "group_name");
            this.posx = NorviDor.Utils.ToF(r, "posx");
            this.posy = NorviDor.Utils.ToF(r, "posy");
        }

        /// <summary>
        /// A group made from a name alone starts at position 0,0.
        /// </summary>
        public GroupObj(string _name)
        {
            this.name = _name;
            this.posx = 0;
            this.posy = 0;
        }

        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        public float Posy
        {
            get
            {
                return this.posy;
            }
            set
            {
                this.posy = value;
            }
        }
        public float Posx
        {
            get
            {
                return this.posx;
            }
            set
            {
                this.posx = value;
            }
        }

        /// <summary>
        /// Compares only names, so two groups at different positions are still equal.
        /// </summary>
        public bool Equals(GroupObj other)
        {
            return this.name.Equals(other.name);
        }



    }
}
