// Stand-in for DevExpress XtraLayout: EmptySpaceItem, a blank layout cell.
namespace DevExpress.XtraLayout
{
    public class EmptySpaceItem : BaseLayoutItem
    {
    }
}
