// Stand-in for DevExpress XtraBars: BarBaseButtonItem, a bar button that may stay pressed (Down).
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarBaseButtonItem : BarItem
    {
        private bool down;

        public BarButtonStyle ButtonStyle { get; set; }

        public bool Down
        {
            get { return down; }
            set { down = value; UpdateShown(); }
        }

        protected override void UpdateView(ToolStripItem view, bool inMenu)
        {
            base.UpdateView(view, inMenu);
            if (view is ToolStripButton button)
            {
                button.Checked = down;
            }
            else if (view is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = down;
            }
        }
    }
}
