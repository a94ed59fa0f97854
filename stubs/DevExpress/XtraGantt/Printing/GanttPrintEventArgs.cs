// Stand-in for DevExpress XtraGantt: the data of the events raised while a GanttControl prints its
// tasks and time scale. Printing is not rebuilt, so they are declared for the handlers the
// program attaches.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGantt.Chart;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraGantt
{
    public delegate void CustomDrawTaskEventHandler(object sender, CustomDrawTaskEventArgs e);
    public delegate void CustomPrintTimescaleColumnEventHandler(object sender, CustomPrintTimescaleColumnEventArgs e);

    public class CustomDrawTaskEventArgs : EventArgs
    {
        public TreeListNode Node { get; set; }

        public GanttChartTaskInfo Info { get; set; }

        public GraphicsCache Cache { get; set; }

        public GanttTaskAppearance Appearance { get; } = new GanttTaskAppearance();

        public bool Handled { get; set; }
    }

    public class GanttTaskAppearance : AppearanceObject
    {
        public Color ProgressColor { get; set; }
    }

    public class CustomPrintTimescaleColumnEventArgs : EventArgs
    {
        public GanttTimescaleColumn Column { get; set; }

        public GraphicsCache Cache { get; set; }

        public Printing.TimescaleColumnPrintArea PrintArea { get; set; }

        public bool Handled { get; set; }

        /// <summary>The x position of a date within the column.</summary>
        public double GetPosition(DateTime date)
        {
            double days = (Column.FinishDate - Column.StartDate).TotalDays;
            return days <= 0 ? Column.Bounds.X : Column.Bounds.X + (date - Column.StartDate).TotalDays / days * Column.Bounds.Width;
        }
    }
}

namespace DevExpress.XtraGantt.Printing
{
    public enum TimescaleColumnPrintArea
    {
        Header,
        Chart
    }
}
