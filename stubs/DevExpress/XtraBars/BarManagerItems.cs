// Stand-in for DevExpress XtraBars: BarManagerItems, the items of a BarManager; removing one removes its links.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class BarManagerItems : Collection<BarItem>
    {
        private readonly BarManager manager;

        public BarManagerItems(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        protected override void RemoveItem(int index)
        {
            BarItem item = this[index];
            base.RemoveItem(index);
            manager.OnItemRemoved(item);
        }
    }
}
