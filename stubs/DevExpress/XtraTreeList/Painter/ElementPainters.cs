// Stand-in for DevExpress XtraTreeList: ElementPainters, the painters of the parts of a TreeList
// that code measures with.
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraTreeList.Painter
{
    public class ElementPainters
    {
        public HeaderObjectPainter HeaderPainter { get; } = new HeaderObjectPainter();
    }
}
