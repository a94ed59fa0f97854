// Stand-in for DevExpress XtraBars: Bar, a tool bar of item links, shown as a ToolStrip in its manager's dock control.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class Bar
    {
        public Bar()
        {
            LinksPersistInfo = new LinkPersistInfoCollection(ItemLinks);
            ToolStrip = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            ItemLinks.Changed += delegate { Rebuild(); };
        }

        public string BarName { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;

        public BarOptions OptionsBar { get; } = new BarOptions();

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public LinkPersistInfoCollection LinksPersistInfo { get; }

        public string Text
        {
            get { return ToolStrip.Text; }
            set { ToolStrip.Text = value; }
        }

        public bool Visible
        {
            get { return ToolStrip.Visible; }
            set { ToolStrip.Visible = value; }
        }

        internal BarManager Manager { get; set; }

        internal ToolStrip ToolStrip { get; }

        internal void Rebuild()
        {
            foreach (ToolStripItem old in new System.Collections.ArrayList(ToolStrip.Items))
            {
                old.Dispose();
            }
            ToolStrip.Items.Clear();
            ItemLinks.AddViews(ToolStrip.Items, false);
            Manager?.HookViews(ToolStrip);
        }
    }
}
