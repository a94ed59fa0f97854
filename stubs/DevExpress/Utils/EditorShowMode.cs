// Stand-in for DevExpress Utils: EditorShowMode, when a grid opens a cell's editor.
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
