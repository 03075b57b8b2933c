/*
 * Holds a named print-layout position read from a data row, along with font size, colour, length
 * and x/y gap values. When the row's group name matches an entry in the supplied group list, Posx
 * and Posy report the point's stored offsets added to that group's position. Equality compares
 * names only, so List.Contains, IndexOf and FindByName can locate a point from a probe object that
 * carries just a name.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MelriMex
{
    /// <summary>
    /// an object to keep the coordinate
    /// </summary>
    class PointObj : IEquatable<PointObj>
    {
        #region variables
        private int length;
        private string name;
        private string gname;
        private string fontSize;
        private string colour;
        private float posx;
        private float posy;
        private float gapx;
        private float gapy;
        /// <summary>
        /// Set only by the data-row constructor; stays null when no group matched, and Posx/Posy
        /// then return the raw offsets.
        /// </summary>
        private GroupObj group;

        #endregion

        #region property

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public string Colour
        {
            get { return colour; }
            set { colour = value; }
        }

        public float Gapy
        {
            get { return gapy; }
            set { gapy = value; }
        }

        
        public float Gapx
        {
            get { return gapx; }
            set { gapx = value; }
        }
        

        public string FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }
        #endregion

        #region constructor
        /// <summary>
        /// The group lookup builds a probe GroupObj from the group name and depends on how GroupObj
        /// compares in Contains and IndexOf; the list's own instance is kept, so later moves of
        /// that group shift this point too.
        /// </summary>
        public PointObj(DataRow r, List<GroupObj> groups)
        {
            this.name = NorviDor.Utils.ToZ(r, "point_name");
            this.fontSize = NorviDor.Utils.ToZ(r, "font_size");
            this.gname = NorviDor.Utils.ToZ(r, "group_name");
            this.posx = NorviDor.Utils.ToF(r, "posx");
            this.posy = NorviDor.Utils.ToF(r, "posy");
            this.gapx = NorviDor.Utils.ToF(r, "gapx");
            this.gapy = NorviDor.Utils.ToF(r, "gapy");
            this.colour = NorviDor.Utils.ToZ(r, "colour");
            this.length = NorviDor.Utils.ToI(r, "length");
            this.group = null;
            GroupObj g = new GroupObj(gname);
            if (groups.Contains(g))
            {
                int i = groups.IndexOf(g);
                group = groups[i];
            }
        }

        /// <summary>
        /// Name-only constructor, used by FindByName as a lookup probe; Length and gname keep their
        /// default values.
        /// </summary>
        public PointObj(string pname)
        {
            this.name = pname;
            this.fontSize = "S";
            this.posx = 0;
            this.posy = 0;
            this.gapx = 0;
            this.gapy = 0;
            this.group = null;
            this.colour = "";
        }

        #endregion

        #region FindByName method

        /// <summary>
        /// To find the point object from list
        /// </summary>
        public static bool FindByName(List<PointObj> list, string keyName, ref PointObj obj)
        {
            // On a match, obj receives the instance stored in the list and the method returns
            // true; otherwise it returns false and obj still receives the fresh probe with default
            // values, not null.
            bool found = true;
            PointObj v = new PointObj(keyName);
            int idx = list.IndexOf(v);
            if (idx >= 0)
            {
                v = list[idx];
            }
            else
            {
                found = false;
            }
            obj = v;
            return found;
        }
        #endregion FindByName method

        #region property

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public float Posy
        {
            get
            {
                if (group == null)
                {
                    return posy;
                }
                // Example: a group with Posy 100 and a stored posy of 12 gives 112; the setter
                // stores only the offset, so setting 12 reads back as 112.
                return group.Posy + posy;
            }
            set { posy = value; }
        }

        public int PosyAsInt
        {
            get
            {
                // Convert.ToInt32 on a float rounds to the nearest integer, with halves going to
                // even: 12.5 becomes 12 and 13.5 becomes 14.
                return System.Convert.ToInt32(this.Posy);
            }
        }

        public int PosxAsInt
        {
            get
            {
                return System.Convert.ToInt32(this.Posx);
            }
        }

        public float Posx
        {
            get
            {
                if (group == null)
                {
                    return posx;
                }
                return group.Posx + posx ;
            }
            set { posx = value; }
        }
        #endregion

        #region IEquatable<PointObj> Members

        /// <summary>
        /// to handle comparison in contains and remove method in List&lt;T&gt;
        /// </summary>
        public bool Equals(PointObj other)
        {
            // Only names are compared, with case-sensitive ordinal string equality, so two points
            // with different positions but the same name count as equal.
            return this.name.Equals(other.name);
        }
        #endregion
    }
}
