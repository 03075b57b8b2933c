// Stand-in for Syncfusion.Windows.Forms.Tools Wizard, XPTaskPane, XPTaskPage and WizardContainer as used by 001_NorviDor.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>Shows one of its pages at a time: the SelectedPage.</summary>
    public class Wizard : UserControl, ISupportInitialize
    {
        private XPTaskPage selectedPage;
        private XPTaskPage[] taskPages = new XPTaskPage[0];

        public XPTaskPage[] TaskPages
        {
            get { return taskPages; }
            set { taskPages = value ?? new XPTaskPage[0]; ShowSelectedPage(); }
        }

        public XPTaskPage SelectedPage
        {
            get { return selectedPage; }
            set { selectedPage = value; ShowSelectedPage(); }
        }

        public void BeginInit() { }
        public void EndInit() { ShowSelectedPage(); }

        protected virtual void ShowSelectedPage()
        {
            foreach (XPTaskPage page in taskPages) page.Visible = page == selectedPage;
            if (selectedPage != null)
            {
                selectedPage.Visible = true;
                selectedPage.BringToFront();
            }
        }
    }

    /// <summary>A wizard with a header line above its page container; the header shows the page title.</summary>
    public class XPTaskPane : Wizard
    {
        private readonly Panel header = new Panel();
        private readonly Label headerLabel = new Label();

        public XPTaskPane()
        {
            header.Dock = DockStyle.Top;
            header.Height = 22;
            headerLabel.Dock = DockStyle.Fill;
            headerLabel.TextAlign = ContentAlignment.MiddleCenter;
            header.Controls.Add(headerLabel);
            Controls.Add(header);
        }

        public Panel Header { get { return header; } }
        public Label HeaderLabel { get { return headerLabel; } }
        public WizardContainer TaskPanePageContainer { get; set; }
        /// <summary>
        /// VisualStyle and MetroColor are only stored; Syncfusion's XPTaskPane paints its header
        /// and pages with them.
        /// </summary>
        public VisualStyle VisualStyle { get; set; }
        public Color MetroColor { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The header is docked first so that a filling page container sits below it.
            if (e.Control != header) header.SendToBack();
        }

        protected override void ShowSelectedPage()
        {
            base.ShowSelectedPage();
            if (SelectedPage != null && !string.IsNullOrEmpty(SelectedPage.Title)) headerLabel.Text = SelectedPage.Title;
        }
    }

    public class WizardContainer : Panel
    {
    }

    public class XPTaskPage : Panel, ISupportInitialize
    {
        public XPTaskPage()
        {
            Dock = DockStyle.Fill;
        }

        public Color BorderColor { get; set; }
        public string LayoutName { get; set; }
        public XPTaskPage NextPage { get; set; }
        public XPTaskPage PreviousPage { get; set; }
        public string Title { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
