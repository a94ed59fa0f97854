// Stand-in for DevExpress DevExpress.XtraGantt (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGantt
{
    public class GanttControl { }
}
