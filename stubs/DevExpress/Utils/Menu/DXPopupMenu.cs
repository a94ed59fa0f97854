// Stand-in for DevExpress Utils.Menu: DXPopupMenu, a context menu, shown as a ContextMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the visible items over a control at a point of its client area.</summary>
        public void ShowPopup(Control control, Point position)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            AddItems(strip.Items, Items);
            strip.Show(control, position);
        }

        private static void AddItems(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem item in items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                if (item.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, item.Image) { Enabled = item.Enabled };
                if (item is DXMenuCheckItem checkItem)
                {
                    menuItem.Checked = checkItem.Checked;
                }
                if (item is DXSubMenuItem subMenu)
                {
                    AddItems(menuItem.DropDownItems, subMenu.Items);
                }
                else
                {
                    DXMenuItem clicked = item;
                    menuItem.Click += delegate { clicked.OnClick(); };
                }
                target.Add(menuItem);
            }
        }
    }
}
