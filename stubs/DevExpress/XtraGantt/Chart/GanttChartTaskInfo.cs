// Stand-in for DevExpress XtraGantt: the chart items of a task drawn, and the time scale columns.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraGantt.Chart
{
    public enum GanttChartItemType
    {
        Task,
        ParentIndicator,
        ProgressIndicator,
        SplitTaskSegment,
        SplitTaskInterruption
    }

    public class GanttChartTaskInfo
    {
        public GanttChartItemType Type { get; set; }

        public RectangleF ShapeBounds { get; set; }

        /// <summary>The parts of a split task; null for a task drawn in one piece.</summary>
        public List<GanttChartTaskInfo> SplitParts { get; set; }
    }

    public class GanttTimescaleColumn
    {
        public DateTime StartDate { get; set; }

        public DateTime FinishDate { get; set; }

        /// <summary>The caption of the column: its day, week or month.</summary>
        public string Text { get; set; }

        public Rectangle Bounds { get; set; }
    }
}
