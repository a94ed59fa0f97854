// Stand-in for DevExpress XtraLayout: the Items of a LayoutControl; removing one takes it out of its group.
namespace DevExpress.XtraLayout
{
    public class LayoutControlItems
    {
        public bool Remove(BaseLayoutItem item)
        {
            LayoutControlGroup parent = item.Parent;
            return parent != null && parent.Items.Remove(item);
        }
    }
}
