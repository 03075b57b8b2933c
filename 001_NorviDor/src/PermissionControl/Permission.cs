using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using PermissionControl.Models;
using Syncfusion.Windows.Forms.Tools;

namespace PermissionControl
{
    /// <summary>
    /// Applies the product's permissions to the screens. Each product has its file in the run
    /// folder's Permission folder: ppp.json (the plain product), belvenix.json and cybelix.json.
    /// The tree of controls the roles can switch is Permission\acl.json, the same for every product.
    /// </summary>
    public class Permission
    {
        private readonly Control owner;
        private readonly AppPermissions permissions;

        public Permission(Control owner, bool forBelveNix, bool forCybeLix)
        {
            this.owner = owner;
            permissions = read<AppPermissions>(forCybeLix ? "cybelix" : forBelveNix ? "belvenix" : "ppp");
        }

        public bool RequireUserLogin
        {
            get { return permissions.RequireUserLogin; }
        }

        public AppPermissions LoadPermissions()
        {
            return permissions;
        }

        /// <summary>
        /// Applies the owner screen's rules to the controls, tool strip items and task bar items
        /// found by Name in the given control and everything inside it.
        /// </summary>
        public void ApplyPermissions(Control control)
        {
            foreach (ControlPermission p in permissions.Controls)
            {
                if (p.Form == owner.Name) apply(control, p);
            }
        }

        public void ApplyMenuPermission(MenuStrip menu)
        {
            foreach (ControlPermission p in permissions.Menus)
            {
                if (p.Form == owner.Name) applyItems(menu.Items, p);
            }
        }

        public static AccessControlList LoadACL()
        {
            return read<AccessControlList>("acl");
        }

        private static T read<T>(string name)
        {
            string file = string.Format("{0}\\Permission\\{1}.json", Application.StartupPath, name);
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(file));
        }

        private static void apply(Control control, ControlPermission p)
        {
            if (control.Name == p.Name)
            {
                if (p.Visible.HasValue) control.Visible = p.Visible.Value;
                if (p.Enabled.HasValue) control.Enabled = p.Enabled.Value;
            }
            if (control is ToolStrip)
            {
                applyItems(((ToolStrip)control).Items, p);
            }
            else if (control is XPTaskBarBox)
            {
                foreach (XPTaskBarItem it in ((XPTaskBarBox)control).Items)
                {
                    if (it.Name != p.Name) continue;
                    if (p.Visible.HasValue) it.Visible = p.Visible.Value;
                    if (p.Enabled.HasValue) it.Enabled = p.Enabled.Value;
                }
            }
            foreach (Control c in control.Controls)
            {
                apply(c, p);
            }
        }

        private static void applyItems(ToolStripItemCollection items, ControlPermission p)
        {
            foreach (ToolStripItem it in items)
            {
                if (it.Name == p.Name)
                {
                    if (p.Visible.HasValue) it.Visible = p.Visible.Value;
                    if (p.Enabled.HasValue) it.Enabled = p.Enabled.Value;
                }
                if (it is ToolStripDropDownItem)
                {
                    applyItems(((ToolStripDropDownItem)it).DropDownItems, p);
                }
            }
        }
    }
}
