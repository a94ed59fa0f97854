// Stand-in for DevExpress XtraBars: BarCollection, the bars of a BarManager.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class BarCollection : Collection<Bar>
    {
        private readonly BarManager manager;

        public BarCollection(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                Add(bar);
            }
        }

        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            manager.PlaceBars();
        }
    }
}
