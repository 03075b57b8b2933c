using System.Collections.Generic;

namespace PermissionControl.Models
{
    /// <summary>
    /// The screens and their controls that a role can switch on or off (Permission\acl.json).
    /// A role's choice is stored per control in ROLE_ACL and applied by Utils.ApplyACL.
    /// </summary>
    public class AccessControlList
    {
        public List<AccessControlForm> Forms { get; set; } = new List<AccessControlForm>();
    }

    /// <summary>A screen: Name is the form's or user control's Name, Text its label in the tree.</summary>
    public class AccessControlForm
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<AccessControlItem> Controls { get; set; } = new List<AccessControlItem>();
    }

    /// <summary>A control, tool strip item or task bar item of a screen, found by its Name.</summary>
    public class AccessControlItem
    {
        public string Name { get; set; }
        public string Text { get; set; }
        // Set by the role editor to the Name of the screen the item belongs to.
        [Newtonsoft.Json.JsonIgnore]
        public string FormName { get; set; }
    }
}
