// Stand-in for Syncfusion.Windows.Forms.Tools.BorderLayout as used by 001_NorviDor (FmUserRole); it keeps its settings and lays out nothing.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class BorderLayout : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, Size> minimumSizes = new Dictionary<Control, Size>();
        private readonly Dictionary<Control, Size> preferredSizes = new Dictionary<Control, Size>();

        public BorderLayout(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public Control ContainerControl { get; set; }
        public int HGap { get; set; }
        public int VGap { get; set; }

        /// <summary>
        /// Sizes are only stored; unlike Syncfusion, no layout ever uses them.
        /// </summary>
        public void SetMinimumSize(Control control, Size size) { minimumSizes[control] = size; }
        public void SetPreferredSize(Control control, Size size) { preferredSizes[control] = size; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
