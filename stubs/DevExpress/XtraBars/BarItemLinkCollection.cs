// Stand-in for DevExpress XtraBars: BarItemLinkCollection, the links of a bar, sub item or popup menu.
using System;
using System.Collections.ObjectModel;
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

        /// <summary>Adds the ToolStrip items that show these links, separators before groups.</summary>
        internal void AddViews(ToolStripItemCollection target, bool inMenu)
        {
            foreach (BarItemLink link in this)
            {
                if (link.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                target.Add(link.Item.CreateToolStripItem(link, inMenu));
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
