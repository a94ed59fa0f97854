// Stand-in for DevExpress XtraEditors.Controls: EditorButtonImageOptions, the image of an editor button.
namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonImageOptions : ImageOptions
    {
    }
}
