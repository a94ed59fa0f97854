// Stand-in for DevExpress Utils: IFindPanel, the find panel of a grid or tree, with its text editor.
using DevExpress.XtraEditors;

namespace DevExpress.Utils
{
    public interface IFindPanel
    {
        TextEdit FindEdit { get; }
    }
}
