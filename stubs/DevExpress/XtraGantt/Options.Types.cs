// Stand-in for DevExpress DevExpress.XtraGantt.Options (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGantt.Options
{
    public class GanttControlOptionsPrint { }
}
