// Stand-in for DevExpress XtraBars: BarButtonItem, a button on a bar or in a popup menu.
namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarBaseButtonItem
    {
    }
}
