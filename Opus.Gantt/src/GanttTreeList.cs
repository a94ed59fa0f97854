using DevExpress.XtraTreeList;

namespace Opus.Gantt
{
    /// <summary>
    /// The task tree on the left of the Gantt. AbsoluteIndex is the running counter with which
    /// GanttChartView numbers the nodes in pre-order.
    /// </summary>
    public class GanttTreeList : TreeList
    {
        public int AbsoluteIndex { get; set; }
    }
}
