/*
 * Holds one named rectangle from a layout row: its offset, width and height, plus the group it
 * belongs to when the group's name is found in the list passed in. X and Y add the group's
 * position to the stored offsets, so moving a group moves all its shapes. Equality compares names
 * only, so a shape built from just a name works as a search key for List.IndexOf and Contains.
 */
using System;
using System.Collections.Generic;

using System.Data;

using NorviDor;

namespace MelriMex
{
    class ShapeObj : IEquatable<ShapeObj>
    {
        private String name;
        private String gname;
        private float x;
        private float y;
        private float width;
        private float height;
        private GroupObj group;

        public float Height {
            get { return height; }
        }

        public float Width {
            get { return width; }
        }

        public ShapeObj(DataRow r, List<GroupObj> groups)
        {
            name = Utils.ToZ(r, "shape_name");
            gname = Utils.ToZ(r, "group_name");
            x = Utils.ToF(r, "x");
            y = Utils.ToF(r, "y");
            width = Utils.ToF(r, "width");
            height = Utils.ToF(r, "height");
            group = null;
            // A GroupObj built from the name is the search key. If nothing matches, group stays
            // null and X and Y return the raw offsets.
            GroupObj go = new GroupObj(gname);
            if ( groups.Contains ( go ) ) {
                int goi = groups.IndexOf ( go );
                group = groups[goi];
            }
        }

        public ShapeObj(String _name)
        {
            name = _name;
            x = 0;
            y = 0;
            width = 0;
            height = 0;
            group = null;
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public float Y {
            get { if (group == null)
                    return y;
                return group.Posy + y; }
        }

        /// <summary>
        /// For example, a group Posx of 10 and an x of 5 give X = 15.
        /// </summary>
        public float X {
            get { if (group == null)
                    return x;
                return group.Posx + x; }
        }

        public bool Equals(ShapeObj other)
        {
            return name.Equals(other.name);
        }
    }
}
