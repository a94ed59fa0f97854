// Stand-in for DevExpress XtraGantt: GanttControl, a TreeList of tasks (linked by the tree
// mappings' key and parent fields) with a chart to the right of its columns, where each task is
// drawn as a bar from its start date to its finish date (read through the chart mappings) on a
// time line from OptionsPrint.ChartStartDate to ChartFinishDate, or over the tasks' dates.
// Printing is not rebuilt: the print options and print events are kept for the code that sets them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGantt.Options;
using DevExpress.XtraGantt.Printing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraGantt
{
    public class GanttControl : TreeList
    {
        public GanttControl()
        {
            TreeListMappings = new GanttControlTreeListMappings(this);
        }

        public event EventHandler Load;
        public event CustomDrawTaskEventHandler CustomPrintTask;
        public event CustomPrintTimescaleColumnEventHandler CustomPrintTimescaleColumn;

        public GanttControlTreeListMappings TreeListMappings { get; }

        public GanttControlChartMappings ChartMappings { get; } = new GanttControlChartMappings();

        public GanttControlSplitTaskMappings SplitTaskMappings { get; } = new GanttControlSplitTaskMappings();

        /// <summary>
        /// Dependencies are kept here but never drawn; DevExpress draws the links between tasks.
        /// </summary>
        public GanttControlDependencyMappings DependencyMappings { get; } = new GanttControlDependencyMappings();

        public object DependencySource { get; set; }

        /// <summary>
        /// Split parts are kept here but never drawn; DevExpress draws a split task in parts.
        /// </summary>
        public object SplitTaskSource { get; set; }

        public new GanttControlOptionsView OptionsView { get { return (GanttControlOptionsView)base.OptionsView; } }

        public GanttControlOptionsPrint OptionsPrint { get; } = new GanttControlOptionsPrint();

        public GanttControlOptionsTimeRuler OptionsMainTimeRuler { get; } = new GanttControlOptionsTimeRuler();

        public GanttAppearancePrint AppearancePrint { get; } = new GanttAppearancePrint();

        public int TreeLevelWidth { get; set; } = 18;

        public int TimescaleColumnSize { get; set; } = 60;

        /// <summary>Takes out the tasks, dependencies and split parts.</summary>
        public void ClearDocument()
        {
            DependencySource = null;
            SplitTaskSource = null;
            DataSource = null;
        }

        public void Refresh(bool refreshDataSource)
        {
            if (refreshDataSource)
            {
                RefreshDataSource();
            }
            Refresh();
        }

        protected override TreeListOptionsView CreateOptionsView()
        {
            return new GanttControlOptionsView();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Load?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawChart(e.Graphics);
        }

        /// <summary>Draws each shown task's bar in the area right of the columns.</summary>
        private void DrawChart(Graphics graphics)
        {
            TreeListViewInfo info = ViewInfo;
            Rectangle chart = info.ViewRects.EmptyBehindColumn;
            chart = new Rectangle(chart.Left, info.ViewRects.ClipRectangle.Top, chart.Width, info.ViewRects.ClipRectangle.Height);
            if (chart.Width <= 0)
            {
                return;
            }
            List<KeyValuePair<RowInfo, DateTime[]>> tasks = new List<KeyValuePair<RowInfo, DateTime[]>>();
            DateTime first = DateTime.MaxValue, last = DateTime.MinValue;
            foreach (RowInfo row in info.RowsInfo.Rows)
            {
                DateTime? start = AsDate(row.Node.GetValue(ChartMappings.StartDateFieldName));
                DateTime? finish = AsDate(row.Node.GetValue(ChartMappings.FinishDateFieldName));
                if (start == null || finish == null)
                {
                    continue;
                }
                tasks.Add(new KeyValuePair<RowInfo, DateTime[]>(row, new[] { start.Value, finish.Value }));
                first = start.Value < first ? start.Value : first;
                last = finish.Value > last ? finish.Value : last;
            }
            // The print range also bounds the chart on screen here; DevExpress uses it only for
            // printing.
            first = OptionsPrint.ChartStartDate ?? first;
            last = OptionsPrint.ChartFinishDate ?? last;
            if (tasks.Count == 0 || last <= first)
            {
                return;
            }
            graphics.FillRectangle(SystemBrushes.Window, chart);
            double scale = chart.Width / (last - first).TotalDays;
            foreach (KeyValuePair<RowInfo, DateTime[]> task in tasks)
            {
                float left = chart.Left + (float)((task.Value[0] - first).TotalDays * scale);
                float right = chart.Left + (float)((task.Value[1] - first).TotalDays * scale);
                Rectangle row = task.Key.Bounds;
                bool parent = task.Key.Node.HasChildren;
                RectangleF bar = new RectangleF(left, row.Top + row.Height / 4f, Math.Max(2f, right - left), row.Height / (parent ? 4f : 2f));
                graphics.FillRectangle(parent ? Brushes.DimGray : Brushes.SteelBlue, bar);
            }
        }

        private static DateTime? AsDate(object value)
        {
            return value is DateTime date ? date : (DateTime?)null;
        }
    }

    /// <summary>The fields that link a task to its parent; they are the tree's key and parent fields.</summary>
    public class GanttControlTreeListMappings
    {
        private readonly GanttControl gantt;

        internal GanttControlTreeListMappings(GanttControl gantt)
        {
            this.gantt = gantt;
        }

        public string KeyFieldName
        {
            get { return gantt.KeyFieldName; }
            set { gantt.KeyFieldName = value; }
        }

        public string ParentFieldName
        {
            get { return gantt.ParentFieldName; }
            set { gantt.ParentFieldName = value; }
        }
    }

    public class GanttControlChartMappings
    {
        public string StartDateFieldName { get; set; } = "StartDate";

        public string FinishDateFieldName { get; set; } = "FinishDate";

        public string DurationFieldName { get; set; }
    }

    public class GanttControlSplitTaskMappings
    {
        public string KeyFieldName { get; set; }

        public string StartDateFieldName { get; set; }

        public string DurationFieldName { get; set; }
    }

    public class GanttControlDependencyMappings
    {
        public string PredecessorFieldName { get; set; }

        public string SuccessorFieldName { get; set; }

        public string TypeFieldName { get; set; }

        public string LagFieldName { get; set; }
    }

    public class GanttAppearancePrint
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public enum GanttTimescaleUnit
    {
        Hour,
        Day,
        Week,
        Month,
        Quarter,
        Year
    }

    public enum CriticalPathHighlightMode
    {
        None,
        Single,
        Multiple
    }
}
