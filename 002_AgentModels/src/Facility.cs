/*
 * Plain record pairing a facility's code and name with a Guid.
 */
using System;

namespace Agent.Models
{
    public class Facility : IObject
    {
        public String Code { get; set; }
        public String Name { get; set; }

        public Guid Guid { get; set; }
    }
}
