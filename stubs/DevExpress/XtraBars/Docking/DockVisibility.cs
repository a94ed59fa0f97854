// Stand-in for DevExpress XtraBars.Docking: DockVisibility, whether a dock panel shows.
namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }
}
