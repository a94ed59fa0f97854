// Stand-in for DevExpress DevExpress.XtraGantt.Chart.Item.Task (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGantt.Chart.Item.Task
{
    public class TaskItem { }
}
