// Stand-in for DevExpress DevExpress.XtraGantt.Printing (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGantt.Printing
{
    public class GanttPrinting { }
}
