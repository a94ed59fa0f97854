// Stand-in for DevExpress XtraEditors.Controls: TextEditStyles, whether the text box of a button editor is typed into.
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }
}
