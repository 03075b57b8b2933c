/*
 * Plain record for an intervention: numeric id, code and reason text.
 */
using System;

namespace Agent.Models
{
    public class Intervention : IObject
    {
        public int Id { get; set; }
        public String Code { get; set; }
        public String Reason { get; set; }
    }
}
