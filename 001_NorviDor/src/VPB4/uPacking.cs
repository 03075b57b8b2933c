using System.Windows.Forms;

namespace VPB4.UserControls
{
    /// <summary>
    /// The packing of one virtual pill box.
    /// </summary>
    public partial class uPacking : UserControl
    {
    }
}
