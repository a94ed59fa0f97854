// Stand-in for DevExpress XtraBars: Bar, a tool bar of item links, shown as a ToolStrip in its manager's dock control
// (the main menu in as many rows as its links need, other bars in one row with an overflow menu).
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class Bar
    {
        public Bar()
        {
            LinksPersistInfo = new LinkPersistInfoCollection(ItemLinks);
            ToolStrip = new BarToolStrip { Dock = System.Windows.Forms.DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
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
            // The main menu wraps its links into further rows instead of hiding them.
            ToolStrip.LayoutStyle = Manager != null && Manager.MainMenu == this ? ToolStripLayoutStyle.Flow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            ItemLinks.AddViews(ToolStrip.Items, false);
            Manager?.HookViews(ToolStrip);
        }

        /// <summary>
        /// Mono's ToolStrip lays out the overflow menu after the bar, so an item that comes back
        /// from the overflow keeps the menu's place and is drawn over the first item until the next
        /// layout: the bar lays out twice.
        /// </summary>
        private sealed class BarToolStrip : ToolStrip
        {
            protected override void OnLayout(LayoutEventArgs e)
            {
                base.OnLayout(e);
                base.OnLayout(e);
            }
        }
    }
}
