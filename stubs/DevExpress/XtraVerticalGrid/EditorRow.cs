// Stand-in for DevExpress XtraVerticalGrid: EditorRow, a row of a vertical grid that edits one
// value. The program only hands rows on to its own option dialogs.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class EditorRow
    {
    }
}
