// Stand-in for Syncfusion.Windows.Forms (MetroForm, CaptionImage, ButtonAdv, VisualStyle) as used by 001_NorviDor.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public enum VisualStyle { Metro }

    public enum ButtonAppearance { Metro, Office2016Colorful }

    /// <summary>A plain Form that keeps the caption settings the designers set.</summary>
    public class MetroForm : Form
    {
        private readonly CaptionImageCollection captionImages = new CaptionImageCollection();

        /// <summary>
        /// The caption and border values are only stored, and the window keeps the standard Windows
        /// frame, unlike Syncfusion's MetroForm, which draws its caption bar and border with them.
        /// </summary>
        public Color BorderColor { get; set; }
        public int BorderThickness { get; set; }
        public Color CaptionBarColor { get; set; }
        public int CaptionBarHeight { get; set; }
        public Color CaptionButtonColor { get; set; }
        public Font CaptionFont { get; set; }
        public Color CaptionForeColor { get; set; }
        public bool DropShadow { get; set; }
        public HorizontalAlignment IconAlign { get; set; }
        public Color MetroColor { get; set; }
        public bool ShowMaximizeBox { get { return MaximizeBox; } set { MaximizeBox = value; } }
        public bool ShowMinimizeBox { get { return MinimizeBox; } set { MinimizeBox = value; } }
        public CaptionImageCollection CaptionImages { get { return captionImages; } }
    }

    public class CaptionImage
    {
        public Color BackColor { get; set; }
        public Image Image { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
    }

    public class CaptionImageCollection : List<CaptionImage>
    {
        public CaptionImage FindByName(string name)
        {
            return Find(c => c.Name == name);
        }
    }

    /// <summary>A Button with the Syncfusion appearance settings kept as plain properties.</summary>
    public class ButtonAdv : Button
    {
        public ButtonAppearance Appearance { get; set; }
        public bool IsBackStageButton { get; set; }
        public Size BeforeTouchSize { get; set; }
        public Color MetroColor { get; set; }
        public bool UseVisualStyle { get; set; }
    }
}
