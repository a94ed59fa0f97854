// Stand-in for DevExpress Utils: ToolTipAnchor, what a tool tip is placed by.
namespace DevExpress.Utils
{
    public enum ToolTipAnchor
    {
        Default,
        Cursor,
        Object
    }
}
