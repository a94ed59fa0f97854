// Stand-in for DevExpress XtraBars.Docking: DockingStyle, where a dock panel stands.
namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }
}
