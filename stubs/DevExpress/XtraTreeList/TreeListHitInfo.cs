// Stand-in for DevExpress XtraTreeList: TreeListHitInfo, what lies under a point of a TreeList.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Lists only some of the hit kinds DevExpress defines.
    /// </summary>
    public enum HitInfoType
    {
        None,
        Empty,
        Column,
        BehindColumn,
        Row,
        RowIndicator,
        Cell,
        Button,
        SelectImage,
        StateImage
    }

    public class TreeListHitInfo
    {
        public TreeListHitInfo(Point mousePoint)
        {
            MousePoint = mousePoint;
        }

        public Point MousePoint { get; }

        public HitInfoType HitInfoType { get; internal set; }

        public TreeListNode Node { get; internal set; }

        public TreeListColumn Column { get; internal set; }

        public RowInfo RowInfo { get; internal set; }
    }
}
