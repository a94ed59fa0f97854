// Stand-in for DevExpress XtraEditors.Drawing: ButtonEditPainter, the painter of button editors.
namespace DevExpress.XtraEditors.Drawing
{
    public class ButtonEditPainter : BaseEditPainter
    {
    }
}
