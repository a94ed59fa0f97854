using System;

namespace Opus.Gantt
{
    /// <summary>
    /// Adapter between the Gantt view and the JalreRex schedule. The view only holds a reference
    /// to it (GanttChartView.CreaAdaptador returns none), so it has no members.
    /// </summary>
    public class AdaptadorGanttJalreRex
    {
    }
}
