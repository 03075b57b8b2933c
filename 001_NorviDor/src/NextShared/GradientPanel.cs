using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NextShared
{
    /// <summary>
    /// A panel that shows its background image, or without one a vertical gradient from
    /// PageStartColor to PageEndColor (an empty end colour means BackColor).
    /// </summary>
    public partial class GradientPanel : Panel
    {
        public Color PageStartColor { get; set; }
        public Color PageEndColor { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (BackgroundImage != null || PageStartColor.IsEmpty || Width == 0 || Height == 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            Color end = PageEndColor.IsEmpty ? BackColor : PageEndColor;
            using (var brush = new LinearGradientBrush(ClientRectangle, PageStartColor, end, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
