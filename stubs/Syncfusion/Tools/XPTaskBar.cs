// Stand-in for Syncfusion.Windows.Forms.Tools XPTaskBar, XPTaskBarBox and XPTaskBarItem as used by 001_NorviDor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum XPTaskBarStyle { Metro, Office2016Colorful }

    public delegate void XPTaskBarItemClickHandler(object sender, XPTaskBarItemClickArgs e);

    public class XPTaskBarItemClickArgs : EventArgs
    {
        public XPTaskBarItemClickArgs(XPTaskBarItem item) { XPTaskBarItem = item; }
        public XPTaskBarItem XPTaskBarItem { get; private set; }
    }

    /// <summary>A panel that stacks its visible boxes from the top, one under the other.</summary>
    public class XPTaskBar : Panel, ISupportInitialize
    {
        public Size BeforeTouchSize { get; set; }
        public Color BorderColor { get; set; }
        public Color MetroColor { get; set; }
        public int PADY { get; set; }
        /// <summary>
        /// Style, MetroColor and BorderColor are only stored, so the bar paints as a plain Panel,
        /// where Syncfusion's XPTaskBar draws with them.
        /// </summary>
        public XPTaskBarStyle Style { get; set; }
        public int VerticalPadding { get; set; }

        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int y = Padding.Top - (VerticalScroll.Visible ? VerticalScroll.Value : 0);
            int width = ClientSize.Width - Padding.Horizontal;
            foreach (Control c in Controls)
            {
                if (!c.Visible) continue;
                c.SetBounds(Padding.Left, y, width, c.Height);
                y += c.Height + VerticalPadding;
            }
            base.OnLayout(levent);
        }
    }

    /// <summary>
    /// A box with a header showing Text and one link per visible item, in the order of Items.
    /// Clicking an enabled link raises ItemClick with its item. The box grows to fit its items.
    /// </summary>
    public class XPTaskBarBox : Control, ISupportInitialize
    {
        private const int HeaderHeight = 24;
        private readonly Label header = new Label();
        private readonly List<Control> links = new List<Control>();
        private bool initializing;

        public XPTaskBarBox()
        {
            Items = new XPTaskBarItemCollection(this);
            header.Dock = DockStyle.Top;
            header.Height = HeaderHeight;
            header.TextAlign = ContentAlignment.MiddleLeft;
            header.Padding = new Padding(4, 0, 0, 0);
            header.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(header);
            HeaderBackColor = SystemColors.ActiveCaption;
            HeaderForeColor = SystemColors.ActiveCaptionText;
        }

        public event XPTaskBarItemClickHandler ItemClick;

        public XPTaskBarItemCollection Items { get; private set; }
        public Color HeaderBackColor { get { return header.BackColor; } set { header.BackColor = value; } }
        public Color HeaderForeColor { get { return header.ForeColor; } set { header.ForeColor = value; } }
        /// <summary>
        /// No header image is drawn here, whatever HeaderImageIndex holds; Syncfusion's box shows
        /// that image from its ImageList in the header.
        /// </summary>
        public int HeaderImageIndex { get; set; }
        public bool HitTaskBoxArea { get; set; }
        public Color HotTrackColor { get; set; }
        public ImageList ImageList { get; set; }
        public Color ItemBackColor { get; set; }
        public bool FocusTextBounds { get; set; }
        public bool WrapText { get; set; }
        /// <summary>
        /// The box here cannot collapse: ShowCollapseButton is only stored, while Syncfusion's
        /// XPTaskBarBox folds its items away from its collapse button.
        /// </summary>
        public bool ShowCollapseButton { get; set; }
        public int PADY { get; set; }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; RefreshItems(); }

        protected override void OnTextChanged(EventArgs e)
        {
            header.Text = Text;
            base.OnTextChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (Control link in links) link.MaximumSize = new Size(Math.Max(1, Width - link.Left - 4), 0);
        }

        /// <summary>Rebuilds the links from Items; called whenever Items or an item changes.</summary>
        internal void RefreshItems()
        {
            if (initializing) return;
            SuspendLayout();
            foreach (Control link in links) { Controls.Remove(link); link.Dispose(); }
            links.Clear();
            int y = HeaderHeight + 4;
            foreach (XPTaskBarItem item in Items)
            {
                if (!item.Visible) continue;
                LinkLabel link = new LinkLabel();
                link.AutoSize = true;
                link.Text = item.Text;
                link.Tag = item;
                link.Enabled = item.Enabled;
                if (item.Font != null) link.Font = item.Font;
                if (!item.ItemColor.IsEmpty) link.LinkColor = item.ItemColor;
                if (!HotTrackColor.IsEmpty) link.ActiveLinkColor = HotTrackColor;
                link.LinkBehavior = LinkBehavior.HoverUnderline;
                if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
                {
                    link.Image = ImageList.Images[item.ImageIndex];
                    link.ImageAlign = ContentAlignment.MiddleLeft;
                    link.Padding = new Padding(ImageList.ImageSize.Width + 2, 0, 0, 0);
                }
                link.Location = new Point(8 + item.LeftSpacing, y);
                link.MaximumSize = new Size(Math.Max(1, Width - link.Left - 4), 0);
                link.LinkClicked += (s, e) => OnItemClick(new XPTaskBarItemClickArgs((XPTaskBarItem)((Control)s).Tag));
                Controls.Add(link);
                links.Add(link);
                y += link.PreferredSize.Height + PADY + 2;
            }
            Height = y + 4;
            ResumeLayout(true);
            if (Parent != null) Parent.PerformLayout();
        }

        protected virtual void OnItemClick(XPTaskBarItemClickArgs e)
        {
            if (ItemClick != null) ItemClick(this, e);
        }
    }

    public class XPTaskBarItem
    {
        private string text = "";
        private bool enabled = true;
        private bool visible = true;
        private int imageIndex = -1;
        private int leftSpacing;
        internal XPTaskBarBox Owner;

        public XPTaskBarItem() { }

        /// <summary>
        /// toolTipText is dropped, so links here get no tool tip, unlike Syncfusion's items, which
        /// show it on hover.
        /// </summary>
        public XPTaskBarItem(string text, Color itemColor, int imageIndex, object tag, string toolTipText, bool visible, bool enabled, string name, Font font, int leftSpacing)
        {
            this.text = text;
            ItemColor = itemColor;
            this.imageIndex = imageIndex;
            Tag = tag;
            this.visible = visible;
            this.enabled = enabled;
            Name = name;
            Font = font;
            this.leftSpacing = leftSpacing;
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        internal Color ItemColor { get; private set; }
        internal Font Font { get; private set; }
        public string Text { get { return text; } set { text = value; Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Changed(); } }
        public int LeftSpacing { get { return leftSpacing; } set { leftSpacing = value; Changed(); } }

        private void Changed()
        {
            if (Owner != null) Owner.RefreshItems();
        }
    }

    public class XPTaskBarItemCollection : IEnumerable
    {
        private readonly List<XPTaskBarItem> items = new List<XPTaskBarItem>();
        private readonly XPTaskBarBox owner;

        internal XPTaskBarItemCollection(XPTaskBarBox owner) { this.owner = owner; }

        public void Add(XPTaskBarItem item)
        {
            item.Owner = owner;
            items.Add(item);
            owner.RefreshItems();
        }

        public void AddRange(XPTaskBarItem[] range)
        {
            foreach (XPTaskBarItem item in range) item.Owner = owner;
            items.AddRange(range);
            owner.RefreshItems();
        }

        public void Remove(XPTaskBarItem item)
        {
            if (items.Remove(item)) item.Owner = null;
            owner.RefreshItems();
        }

        public void Clear()
        {
            foreach (XPTaskBarItem item in items) item.Owner = null;
            items.Clear();
            owner.RefreshItems();
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
