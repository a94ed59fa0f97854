// Stand-in for DevExpress XtraEditors.Drawing: BaseEditPainter, what draws an editor (drawing is left to Windows Forms here).
namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
    }
}
