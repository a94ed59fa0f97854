// Stand-in for DevExpress XtraEditors.Controls: RenderMode, how a control paints itself.
namespace DevExpress.XtraEditors.Controls
{
    public enum RenderMode
    {
        Default,
        Flat
    }
}
