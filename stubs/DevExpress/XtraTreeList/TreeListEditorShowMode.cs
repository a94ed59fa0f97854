// Stand-in for DevExpress XtraTreeList: when a click opens a cell's editor.
namespace DevExpress.XtraTreeList
{
    public enum TreeListEditorShowMode
    {
        Default,
        MouseDown,
        MouseUp,
        MouseDownFocused,
        Click
    }
}
