// Stand-in for DevExpress Utils (needed by the grid stand-in): EditorShowMode, when a click opens
// a cell's editor.
namespace DevExpress.Utils
{
    public enum EditorShowMode
    {
        Default,
        MouseDown,
        MouseUp,
        Click,
        MouseDownFocused
    }
}
