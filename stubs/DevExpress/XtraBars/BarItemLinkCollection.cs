// Stand-in for DevExpress XtraBars: BarItemLinkCollection, the links of a bar, sub item or popup menu.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal event EventHandler Changed;

        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item, false);
            Add(link);
            return link;
        }

        /// <summary>Removes every link of an item.</summary>
        internal void RemoveItem(BarItem item)
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                if (this[i].Item == item)
                {
                    RemoveAt(i);
                }
            }
        }

        /// <summary>Adds the ToolStrip items that show these links, separators before groups. Mono's
        /// drop-downs don't scroll, so the entries of a menu that would pass the bottom of the screen
        /// go into a last "Más" sub-menu.</summary>
        internal void AddViews(ToolStripItemCollection target, bool inMenu)
        {
            int room = inMenu ? Screen.PrimaryScreen.WorkingArea.Height - 8 * SystemInformation.MenuHeight : int.MaxValue;
            foreach (BarItemLink link in this)
            {
                if (link.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                ToolStripItem view = link.Item.CreateToolStripItem(link, inMenu);
                room -= view.Available ? view.GetPreferredSize(Size.Empty).Height + view.Margin.Vertical : 0;
                if (room < 0)
                {
                    ToolStripMenuItem more = new ToolStripMenuItem("Más");
                    target.Add(more);
                    target = more.DropDownItems;
                    room = Screen.PrimaryScreen.WorkingArea.Height - 8 * SystemInformation.MenuHeight;
                }
                target.Add(view);
            }
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
