using System.Collections.Generic;

namespace PermissionControl.Models
{
    /// <summary>
    /// One product's permission file (Permission\ppp.json, belvenix.json or cybelix.json).
    /// </summary>
    public class AppPermissions
    {
        public bool RequireUserLogin { get; set; }
        // Controls and task bar items hidden or disabled, per screen.
        public List<ControlPermission> Controls { get; set; } = new List<ControlPermission>();
        // Menu items hidden or disabled, per window.
        public List<ControlPermission> Menus { get; set; } = new List<ControlPermission>();
        // The reports listed on the Reporting Info screen, in order.
        public List<ReportItem> Reports { get; set; } = new List<ReportItem>();
    }

    /// <summary>Form is the owner screen's Name; a missing Visible or Enabled leaves it as it is.</summary>
    public class ControlPermission
    {
        public string Form { get; set; }
        public string Name { get; set; }
        public bool? Visible { get; set; }
        public bool? Enabled { get; set; }
    }

    /// <summary>Name is the report's name the Reporting Info screen prints by; Indent is in pixels.</summary>
    public class ReportItem
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public int Indent { get; set; }
        // Listed only while SmartFoil is turned on.
        public bool SmartFoil { get; set; }
    }
}
