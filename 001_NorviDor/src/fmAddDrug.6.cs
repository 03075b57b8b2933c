using Syncfusion.Windows.Forms;

namespace NorviDor
{
    using System.Windows.Forms;
    using NLog;

    /// <summary>
    /// Add Drug screen
    /// </summary>
    public partial class fmAddDrug : MetroForm
    {
        /// <summary>
        /// The logger for this form
        /// </summary>
        private static Logger log = LogManager.GetCurrentClassLogger();
    }
}
