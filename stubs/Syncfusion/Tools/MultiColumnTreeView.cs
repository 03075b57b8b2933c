// Stand-in for Syncfusion.Windows.Forms.Tools.MultiColumnTreeView and Syncfusion.Drawing.BrushInfo as used by 001_NorviDor (FmUserRole).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Drawing
{
    public class BrushInfo
    {
        public BrushInfo(Color color) { BackColor = color; }
        public Color BackColor { get; private set; }
    }
}

namespace Syncfusion.Windows.Forms.Tools.MultiColumnTreeView
{
    public delegate void TreeNodeAdvEventHandler(object sender, TreeNodeAdvEventArgs e);

    public class TreeNodeAdvEventArgs : EventArgs
    {
        public TreeNodeAdvEventArgs(TreeNodeAdv node) { Node = node; }
        public TreeNodeAdv Node { get; private set; }
    }

    /// <summary>A TreeView with check boxes; AfterCheck carries the checked TreeNodeAdv.</summary>
    public class MultiColumnTreeView : TreeView, ISupportInitialize
    {
        private readonly Label helpTextControl = new Label();
        private readonly Label toolTipControl = new Label();

        public MultiColumnTreeView()
        {
            // Every node gets a check box here, whatever its ShowCheckBox says; Syncfusion's tree
            // hides the box when that is false.
            CheckBoxes = true;
            Columns = new List<TreeColumnAdv>();
            BaseStylePairs = new List<StyleNamePair>();
        }

        public new event TreeNodeAdvEventHandler AfterCheck;

        public List<TreeColumnAdv> Columns { get; private set; }
        public List<StyleNamePair> BaseStylePairs { get; private set; }
        public bool AutoAdjustMultiLineHeight { get; set; }
        public Size BeforeTouchSize { get; set; }
        public Syncfusion.Drawing.BrushInfo ColumnsHeaderBackground { get; set; }
        public Label HelpTextControl { get { return helpTextControl; } }
        public Label ToolTipControl { get { return toolTipControl; } }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            TreeNodeAdv node = e.Node as TreeNodeAdv;
            if (AfterCheck != null && node != null) AfterCheck(this, new TreeNodeAdvEventArgs(node));
        }
    }

    public class TreeNodeAdv : TreeNode
    {
        public TreeNodeAdv(string text) : base(text) { }

        /// <summary>
        /// Sub items are kept but never drawn, leaving the node's text empty; Syncfusion's tree
        /// shows them in its columns.
        /// </summary>
        public TreeNodeAdv(TreeNodeAdvSubItem[] subItems)
        {
            SubItems = subItems;
        }

        internal TreeNodeAdvSubItem[] SubItems { get; private set; }
        public bool ShowCheckBox { get; set; }
        public bool HasNodes { get { return Nodes.Count > 0; } }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            // Indeterminate unchecks the node here; Syncfusion's TreeNodeAdv keeps it as a third
            // state.
            set { Checked = value == CheckState.Checked; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }
    }

    public class TreeNodeAdvSubItem
    {
        public string Text { get; set; }
        public StringAlignment Alignment { get; set; }
    }

    public class TreeColumnAdv
    {
        public bool Highlighted { get; set; }
        public string Text { get; set; }
        public int Width { get; set; }
    }

    public class StyleNamePair
    {
        public StyleNamePair(string name, object style) { Name = name; Style = style; }
        public string Name { get; private set; }
        public object Style { get; private set; }
    }

    public class TreeNodeAdvStyleInfo { }
    public class TreeNodeAdvSubItemStyleInfo { }
    public class TreeColumnAdvStyleInfo { }
}
