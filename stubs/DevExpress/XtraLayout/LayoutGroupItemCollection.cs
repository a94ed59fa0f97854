// Stand-in for DevExpress XtraLayout: LayoutGroupItemCollection, the cells of a group.
using System.Collections.ObjectModel;

namespace DevExpress.XtraLayout
{
    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup group;

        public LayoutGroupItemCollection(LayoutControlGroup group)
        {
            this.group = group;
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            item.Parent = group;
            base.InsertItem(index, item);
            group.Owner?.PerformLayout();
        }

        protected override void RemoveItem(int index)
        {
            BaseLayoutItem item = this[index];
            LayoutControl owner = group.Owner;
            base.RemoveItem(index);
            owner?.OnItemRemoved(item);
            item.Parent = null;
        }
    }
}
