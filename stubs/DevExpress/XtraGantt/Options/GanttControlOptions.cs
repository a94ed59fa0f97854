// Stand-in for DevExpress XtraGantt: the option groups of a GanttControl. The chart dates bound
// the time line the control draws; the print options are kept as set.
using System;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraGantt.Options
{
    public class GanttControlOptionsView : TreeListOptionsView
    {
        public CriticalPathHighlightMode CriticalPathHighlightMode { get; set; }
    }

    public class GanttControlOptionsPrint
    {
        public DateTime? ChartStartDate { get; set; }
        public DateTime? ChartFinishDate { get; set; }
        public bool AutoRowHeight { get; set; }
        public bool PrintCheckBoxes { get; set; }
        public bool PrintFilledTreeIndent { get; set; }
        public bool PrintHorzLines { get; set; } = true;
        public bool PrintVertLines { get; set; } = true;
        public bool PrintReportFooter { get; set; } = true;
        public bool PrintRowFooterSummary { get; set; } = true;
        public bool PrintTree { get; set; } = true;
        public bool PrintTreeButtons { get; set; } = true;
        public bool UsePrintStyles { get; set; } = true;
    }

    public class GanttControlOptionsTimeRuler
    {
        public GanttTimescaleUnit Unit { get; set; } = GanttTimescaleUnit.Day;
        public int Count { get; set; } = 1;
    }
}
