// Stand-in for DevExpress XtraReports (not served by any registry): the controls the reports
// create (labels, tables, panels, pictures, page info, lines) and the summary of a label.
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
        public XRSummary Summary { get; set; }
        public bool PrintOnEmptyDataSource { get; set; }
        public float Angle { get; set; }
        public bool AutoWidth { get; set; }
        public event SummaryGetResultHandler SummaryGetResult;
        public event EventHandler SummaryReset;
        public event EventHandler SummaryRowChanged;
        public event TextFormatEventHandler SummaryCalculated;

        /// <summary>Lets handlers of SummaryCalculated change the text of a calculated summary.</summary>
        internal string RaiseSummaryCalculated(string text, object value, string format)
        {
            var e = new TextFormatEventArgs(text, value, format);
            SummaryCalculated?.Invoke(this, e);
            return e.Text;
        }

        internal bool HasCustomSummary => SummaryGetResult != null;

        internal void RaiseSummaryReset() => SummaryReset?.Invoke(this, EventArgs.Empty);

        internal void RaiseSummaryRowChanged() => SummaryRowChanged?.Invoke(this, EventArgs.Empty);

        internal object RaiseSummaryGetResult(System.Collections.IList values) => RaiseSummaryGetResult(values, out object result) ? result : null;

        /// <summary>Whether a handler gave the summary's result (the event is raised for every summary function).</summary>
        internal bool RaiseSummaryGetResult(System.Collections.IList values, out object result)
        {
            var e = new SummaryGetResultEventArgs(values);
            SummaryGetResult?.Invoke(this, e);
            result = e.Result;
            return e.Handled;
        }
    }

    public class XRTableCell : XRLabel
    {
        public XRTableRow Row => Parent as XRTableRow;
        public XRTable Table => Row?.Table;
        public int RowSpan { get; set; } = 1;
        public bool Override { get; set; }

        public XRTableCell NextCell
        {
            get
            {
                int index = Row?.Cells.IndexOf(this) ?? -1;
                return index >= 0 && index + 1 < Row.Cells.Count ? Row.Cells[index + 1] : null;
            }
        }

        public XRTableCell PreviousCell
        {
            get
            {
                int index = Row?.Cells.IndexOf(this) ?? -1;
                return index > 0 ? Row.Cells[index - 1] : null;
            }
        }
        public double Weight { get; set; } = 1;
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Cells = new XRTableCellCollection(this);
        }

        public XRTableCellCollection Cells { get; }
        public XRTable Table => Parent as XRTable;
        public double Weight { get; set; } = 1;
        public int Index => Table?.Rows.IndexOf(this) ?? -1;

        /// <summary>Removes a cell; the cell before it (or after, for the first) takes its width.</summary>
        public void DeleteCell(XRTableCell cell)
        {
            int index = Cells.IndexOf(cell);
            if (index < 0) return;
            Cells.Remove(cell);
            if (Cells.Count == 0) return;
            var neighbour = Cells[index > 0 ? index - 1 : 0];
            neighbour.WidthF += cell.WidthF;
        }
    }

    public class XRTableCellCollection : IEnumerable
    {
        private readonly XRTableRow row;

        public XRTableCellCollection(XRTableRow row) { this.row = row; }

        public int Count => row.Controls.Count;
        public XRTableCell this[int index] => (XRTableCell)row.Controls[index];
        public XRTableCell this[string name] => (XRTableCell)row.Controls[name];
        public void Add(XRTableCell cell) => row.Controls.Add(cell);
        public void AddRange(XRTableCell[] cells) { foreach (var c in cells) Add(c); }
        public void Insert(int index, XRTableCell cell) => row.Controls.Insert(index, cell);
        public void Remove(XRTableCell cell) => row.Controls.Remove(cell);
        public void RemoveAt(int index) => row.Controls.RemoveAt(index);
        public void Clear() => row.Controls.Clear();
        public bool Contains(XRTableCell cell) => row.Controls.Contains(cell);
        public int IndexOf(XRTableCell cell) => row.Controls.IndexOf(cell);
        public IEnumerator GetEnumerator() => row.Controls.GetEnumerator();
    }

    public class XRTableRowCollection : IEnumerable
    {
        private readonly XRTable table;

        public XRTableRowCollection(XRTable table) { this.table = table; }

        public int Count => table.Controls.Count;
        public XRTableRow this[int index] => (XRTableRow)table.Controls[index];
        public XRTableRow FirstRow => Count > 0 ? this[0] : null;
        public XRTableRow LastRow => Count > 0 ? this[Count - 1] : null;
        public void Add(XRTableRow row) => table.Controls.Add(row);
        public void AddRange(XRTableRow[] rows) { foreach (var r in rows) Add(r); }
        public void Insert(int index, XRTableRow row) => table.Controls.Insert(index, row);
        public void Remove(XRTableRow row) => table.Controls.Remove(row);
        public void RemoveAt(int index) => table.Controls.RemoveAt(index);
        public void Clear() => table.Controls.Clear();
        public bool Contains(XRTableRow row) => table.Controls.Contains(row);
        public int IndexOf(XRTableRow row) => table.Controls.IndexOf(row);
        public IEnumerator GetEnumerator() => table.Controls.GetEnumerator();
    }

    public class XRTable : XRControl
    {
        public XRTable()
        {
            Rows = new XRTableRowCollection(this);
        }

        public XRTableRowCollection Rows { get; }
        public int RowHeight { get; set; }

        /// <summary>Sets the table height to the sum of its rows and each row's width to the table's.</summary>
        public void AdjustSize()
        {
            float top = 0;
            foreach (XRTableRow row in Rows)
            {
                row.LocationF = new PointF(0, top);
                row.WidthF = WidthF;
                top += row.HeightF;
            }
            HeightF = top;
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub. In XtraReports, XRTable.BeginInit holds
        /// back updates to the table's rows and cells until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XRPanel : XRControl
    {
    }

    public class XRShape : XRControl
    {
        public int LineWidth { get; set; } = 1;
        public Color FillColor { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public string ImageUrl { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    public class XRPageInfo : XRLabel
    {
        public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal;
        public int StartPageNumber { get; set; } = 1;
        public string Format { get => TextFormatString; set => TextFormatString = value; }
    }

    public class XRCrossBandLine : XRControl
    {
        public Band StartBand { get; set; }
        public Band EndBand { get; set; }
        public PointF StartPointF { get; set; }
        public PointF EndPointF { get; set; }
    }

    /// <summary>Prints a Windows Forms component (a pivot grid, a Gantt chart) as the text it shows.</summary>
    public class PrintableComponentContainer : XRControl
    {
        public object PrintableComponent { get; set; }

        protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            base.PutStateToBrick(brick, ps);
            // In XtraReports the container prints the component's own printed output. This stub
            // prints only the component's Text or ToString result.
            brick.Text = (PrintableComponent as System.Windows.Forms.Control)?.Text ?? PrintableComponent?.ToString();
        }
    }

    /// <summary>Named for type tests only: the reports create no subreport, chart or rich text.</summary>
    public class XRSubreport : XRControl
    {
    }

    public class XRChart : XRControl
    {
    }

    public class XRRichText : XRLabel
    {
    }

    public enum SummaryRunning { None, Group, Page, Report }

    public enum SummaryFunc
    {
        Sum, Avg, Count, DCount, Max, Min, Median, DAvg, DSum, StdDev, StdDevP, Var, VarP,
        Percentage, RunningSum, RecordNumber, Custom
    }

    public class XRSummary
    {
        public XRSummary() { }

        public XRSummary(SummaryRunning running, SummaryFunc func, string formatString)
        {
            Running = running; Func = func; FormatString = formatString;
        }

        public XRSummary(SummaryRunning running) { Running = running; }

        public SummaryRunning Running { get; set; }
        public SummaryFunc Func { get; set; }
        public string FormatString { get; set; }
        public bool IgnoreNullValues { get; set; }
    }

    public class SummaryGetResultEventArgs : EventArgs
    {
        public SummaryGetResultEventArgs(System.Collections.IList calculatedValues) { CalculatedValues = calculatedValues; }
        public System.Collections.IList CalculatedValues { get; }
        public object Result { get; set; }
        public bool Handled { get; set; }
    }

    public class TextFormatEventArgs : EventArgs
    {
        public TextFormatEventArgs(string text, object value, string format) { Text = text; Value = value; Format = format; }
        public string Text { get; set; }
        public object Value { get; }
        public string Format { get; }
    }

    public delegate void TextFormatEventHandler(object sender, TextFormatEventArgs e);

    public delegate void SummaryGetResultHandler(object sender, SummaryGetResultEventArgs e);
}
