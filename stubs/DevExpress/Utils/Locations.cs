// Stand-in for DevExpress Utils: Locations, a side of an element.
namespace DevExpress.Utils
{
    public enum Locations
    {
        Default,
        Left,
        Top,
        Right,
        Bottom
    }
}
