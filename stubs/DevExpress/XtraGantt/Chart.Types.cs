// Stand-in for DevExpress DevExpress.XtraGantt.Chart (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGantt.Chart
{
    public class GanttChartTaskInfo { }
}
