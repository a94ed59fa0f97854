// Stand-in for DevExpress XtraBars.Docking: DockPanel, a panel docked to a side of its form, over Panel.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanel : Panel
    {
        private DockingStyle dock = DockingStyle.Float;
        private DockVisibility visibility = DockVisibility.Visible;

        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                base.Dock = value == DockingStyle.Left ? DockStyle.Left : value == DockingStyle.Right ? DockStyle.Right
                    : value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom
                    : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                // AutoHide leaves the panel fully shown here, unlike DevExpress, which collapses
                // it to a tab at the form's edge.
                Visible = value != DockVisibility.Hidden;
            }
        }
    }
}
