// Stand-in for DevExpress XtraReports (not served by any registry): the engine behind
// XtraReport.CreateDocument. It walks the data source (data member, nested lists of detail
// reports), sorts and groups the rows by the group fields, raises the report events in the order
// they fire, evaluates bindings, calculated fields, expression bindings and summaries, and lays the
// bands out as pages of text rows (a PanelBrick a row, a LabelBrick a printed control).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal class ReportEngine
    {
        /// <summary>One report or detail report being printed: its list, its path from the root and the current row.</summary>
        private class Frame
        {
            public XtraReportBase Report;
            public string ListPath;
            public IList Rows;
            public int Index;
            public Frame Parent;
            public object Row => Index >= 0 && Index < Rows.Count ? Rows[Index] : null;
            public Frame At(int index) => new Frame { Report = Report, ListPath = ListPath, Rows = Rows, Index = index, Parent = Parent };
        }

        private class Context : IExpressionContext
        {
            private readonly ReportEngine engine;
            private readonly Frame frame;
            private readonly IList<int> scope;

            public Context(ReportEngine engine, Frame frame, IList<int> scope) { this.engine = engine; this.frame = frame; this.scope = scope; }

            public object Field(string path) => engine.Resolve(frame, path);

            public object Parameter(string name) => engine.report.Parameters[name]?.Value;

            public IEnumerable<IExpressionContext> AggregateRows => scope?.Select(i => (IExpressionContext)new Context(engine, frame.At(i), null));

            public object CurrentRow => frame?.Row;
        }

        private readonly XtraReport report;
        private readonly object root;
        private readonly Dictionary<XRControl, string> textTemplates = new Dictionary<XRControl, string>();
        private readonly List<Page> pages = new List<Page>();
        private Page page;
        private float used;
        private Frame mainFrame;
        private readonly List<int> pageRows = new List<int>();
        private readonly HashSet<Band> printedOnce = new HashSet<Band>();
        private readonly Dictionary<XRControl, string> lastTexts = new Dictionary<XRControl, string>();
        // A page break after a band starts the next page when a band that takes room follows it, not before.
        private bool breakPending;

        public ReportEngine(XtraReport report)
        {
            this.report = report;
            root = Unwrap(report.DataSource);
        }

        private static object Unwrap(object source)
        {
            if (source is BindingSource binding)
                return binding.DataSource is Type ? null : Unwrap(binding.DataSource);
            return source is Type ? null : source;
        }

        private float PageSpace => report.PageHeight - report.Margins.Top - report.Margins.Bottom
            - HeightOf(report.Bands[BandKind.PageHeader]) - HeightOf(report.Bands[BandKind.PageFooter]);

        private static float HeightOf(Band band) => band == null || !band.Visible ? 0 : band.HeightF;

        public void Run()
        {
            report.ActiveEngine = this;
            try
            {
                // On the first page the report header comes before the page header.
                page = new Page();
                pages.Add(page);
                PrintPageBand(report.Bands[BandKind.TopMargin]);
                PrintReport(report, null);
                EndPage();
                var document = report.PrintingSystem.Document;
                document.Pages.AddRange(pages);
                FinishPageInfo();
            }
            finally
            {
                report.ActiveEngine = null;
                // The printed values live in the bricks; the controls get their design text back.
                foreach (var template in textTemplates) template.Key.Text = template.Value;
            }
        }

        // ---------- data ----------

        private IList RowsOf(XtraReportBase rb, Frame parent, out string listPath)
        {
            var member = rb.DataMember ?? "";
            object list;
            if (parent == null)
            {
                listPath = member;
                list = member.Length == 0 ? root : Member(null, root, member, out _);
            }
            else
            {
                var owner = parent;
                while (owner != null && !(owner.ListPath.Length > 0 && member.StartsWith(owner.ListPath + ".", StringComparison.Ordinal)))
                    owner = owner.Parent;
                if (owner != null)
                {
                    listPath = member;
                    list = Member(owner, owner.Row, member.Substring(owner.ListPath.Length + 1), out _);
                }
                else if (Unwrap(rb.DataSource) is object own)
                {
                    // A detail report with a data source of its own reads its member from that source.
                    listPath = member;
                    list = member.Length == 0 ? own : Member(null, own, member, out _);
                }
                else
                {
                    listPath = parent.ListPath.Length > 0 && member.Length > 0 ? parent.ListPath + "." + member : member;
                    list = member.Length == 0 ? parent.Row : Member(parent, parent.Row, member, out _);
                }
            }
            if (list is DataTable table) list = table.DefaultView;
            if (list is IListSource source) list = source.GetList();
            if (list == null) return new ArrayList();
            if (list is IList l && !(list is string)) return new ArrayList(l);
            if (list is IEnumerable e && !(list is string)) return new ArrayList(e.Cast<object>().ToList());
            return new ArrayList { list };
        }

        private IList Arrange(XtraReportBase rb, Frame frame)
        {
            var indexes = Enumerable.Range(0, frame.Rows.Count);
            if (!string.IsNullOrEmpty(rb.FilterString))
                indexes = indexes.Where(i => ReportExpression.ToBool(ReportExpression.Evaluate(rb.FilterString, new Context(this, frame.At(i), null)))).ToList();
            var sorts = Headers(rb).SelectMany(h => h.GroupFields)
                .Concat(rb.Bands.AsEnumerable().OfType<DetailBand>().SelectMany(d => d.SortFields))
                .Where(f => f.SortOrder != XRColumnSortOrder.None).ToList();
            IOrderedEnumerable<int> ordered = null;
            foreach (var field in sorts)
            {
                Func<int, object> key = i => ResolveField(frame.At(i), field.FieldName);
                var comparer = Comparer<object>.Create(ReportExpression.Compare);
                if (ordered == null)
                    ordered = field.SortOrder == XRColumnSortOrder.Ascending ? indexes.OrderBy(key, comparer) : indexes.OrderByDescending(key, comparer);
                else
                    ordered = field.SortOrder == XRColumnSortOrder.Ascending ? ordered.ThenBy(key, comparer) : ordered.ThenByDescending(key, comparer);
            }
            return new ArrayList((ordered ?? indexes).Select(i => frame.Rows[i]).ToList());
        }

        /// <summary>Group headers from the outermost (highest level) to the innermost.</summary>
        private static List<GroupHeaderBand> Headers(XtraReportBase rb)
            => rb.Bands.AsEnumerable().OfType<GroupHeaderBand>().OrderByDescending(h => h.Level).ToList();

        // ---------- value resolution ----------

        public object ValueOf(object row, string path)
        {
            var frame = ActiveFrameOf(row) ?? new Frame { Report = report, ListPath = report.DataMember ?? "", Rows = new ArrayList { row }, Index = 0 };
            return Resolve(frame, path);
        }

        /// <summary>The current item at a data member path of a data source.</summary>
        public object CurrentAt(object dataSource, string path)
        {
            path = path ?? "";
            var source = Unwrap(dataSource);
            if (!ReferenceEquals(source, root)) return FirstOf(Member(null, source, path, out _));
            foreach (var rb in new[] { (XtraReportBase)report }.Concat(report.Bands.AsEnumerable().OfType<DetailReportBand>()))
                if (rb.EngineFrame is Frame f && f.ListPath == path) return f.Row;
            return FirstOf(path.Length == 0 ? root : Resolve(mainFrame, path));
        }

        private static object FirstOf(object value)
            => value is IList list && !(value is string) ? (list.Count > 0 ? list[0] : null) : value;

        private Frame ActiveFrameOf(object row)
        {
            if (mainFrame == null) return null;
            foreach (var rb in new[] { (XtraReportBase)report }.Concat(report.Bands.AsEnumerable().OfType<DetailReportBand>()))
                if (rb.EngineFrame is Frame f && ReferenceEquals(f.Row, row)) return f;
            return null;
        }

        /// <summary>A group or sort field: a member of the band's own row first (a detail report's fields are its rows').</summary>
        private object ResolveField(Frame frame, string path)
        {
            bool found = false;
            var value = frame?.Row == null ? null : Member(frame, frame.Row, path, out found);
            return found ? value : Resolve(frame, path);
        }

        private object Resolve(Frame frame, string path)
        {
            if (string.IsNullOrEmpty(path)) return frame?.Row;
            path = path.Replace("[", "").Replace("]", "").Trim();
            if (path.StartsWith("Parameters.", StringComparison.Ordinal))
                return report.Parameters[path.Substring("Parameters.".Length)]?.Value;
            while (path.StartsWith("^.", StringComparison.Ordinal) && frame?.Parent != null)
            {
                frame = frame.Parent;
                path = path.Substring(2);
            }
            for (var f = frame; f != null; f = f.Parent)
            {
                if (f.ListPath.Length == 0) continue;
                if (path == f.ListPath) return f.Row;
                if (path.StartsWith(f.ListPath + ".", StringComparison.Ordinal))
                    return Member(f, f.Row, path.Substring(f.ListPath.Length + 1), out _);
            }
            for (var f = frame; f != null; f = f.Parent)
            {
                var value = Member(f, f.Row, path, out var found);
                if (found) return value;
            }
            return Member(null, root, path, out _);
        }

        /// <summary>Reads a dotted path from an object; on the frame's own row a name may be a calculated field.</summary>
        private object Member(Frame frame, object obj, string path, out bool found)
        {
            found = false;
            var parts = path.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                if (frame != null && i == 0 && ReferenceEquals(obj, frame.Row))
                {
                    var field = CalculatedField(frame, parts[0]);
                    if (field != null)
                    {
                        obj = Calculate(field, frame);
                        continue;
                    }
                }
                if (obj == null) return null;
                if (obj is DataTable table) obj = table.DefaultView;
                if (obj is DataView view) obj = view.Count > 0 ? view[0] : null;
                if (obj == null) return null;
                var property = TypeDescriptor.GetProperties(obj).Find(parts[i], false);
                if (property == null)
                {
                    if (obj is IList list && !(obj is string) && list.Count > 0 && TypeDescriptor.GetProperties(list[0]).Find(parts[i], false) is PropertyDescriptor inner)
                    {
                        obj = inner.GetValue(list[0]);
                        continue;
                    }
                    return null;
                }
                obj = property.GetValue(obj);
            }
            found = true;
            return obj;
        }

        private CalculatedField CalculatedField(Frame frame, string name)
        {
            foreach (var field in report.CalculatedFields)
            {
                if (field.Name != name) continue;
                var member = field.DataMember ?? "";
                if (member.Length == 0 || member == frame.ListPath || member == frame.Report.DataMember) return field;
            }
            return null;
        }

        private object Calculate(CalculatedField field, Frame frame)
        {
            object value = null;
            if (!string.IsNullOrWhiteSpace(field.Expression))
                value = ReportExpression.Evaluate(field.Expression, new Context(this, frame, null));
            value = ConvertTo(value, field.FieldType);
            return field.HasGetValue ? field.RaiseGetValue(frame.Row, value, report) : value;
        }

        private static object ConvertTo(object value, FieldType type)
        {
            if (value == null || type == FieldType.None) return value;
            var target = type == FieldType.Float ? typeof(float) : Type.GetType("System." + type);
            if (target == null || target.IsInstanceOfType(value)) return value;
            try
            {
                return Convert.ChangeType(value is Enum ? Convert.ToInt64(value) : value, target, CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException)
            {
                return null;
            }
        }

        // ---------- layout ----------

        private void PrintReport(XtraReportBase rb, Frame parent)
        {
            if (parent != null && (!rb.Visible || !rb.RaiseBeforePrint())) return;
            PrintRows(rb, parent);
            if (parent != null) rb.RaiseAfterPrint();
        }

        private void PrintRows(XtraReportBase rb, Frame parent)
        {
            var frame = new Frame { Report = rb, Parent = parent, Index = 0 };
            frame.Rows = RowsOf(rb, parent, out frame.ListPath);
            frame.Rows = Arrange(rb, frame);
            if (parent == null) mainFrame = frame;
            rb.CurrentRows = frame.Rows;
            rb.EngineFrame = frame;
            if (frame.Rows.Count == 0 && !rb.ReportPrintOptions.PrintOnEmptyDataSource)
            {
                if (parent == null) PrintPageBand(report.Bands[BandKind.PageHeader]);
                return;
            }

            PrintBand(rb.Bands[BandKind.ReportHeader], frame, AllRows(frame));
            if (parent == null)
            {
                PrintPageBand(report.Bands[BandKind.PageHeader]);
            }
            var headers = Headers(rb);
            var footers = rb.Bands.AsEnumerable().OfType<GroupFooterBand>().OrderBy(f => f.Level).ToList();
            var detail = rb.Bands[BandKind.Detail];
            var detailReports = rb.Bands.AsEnumerable().OfType<DetailReportBand>().OrderBy(d => d.Level).ToList();
            for (int i = 0; i < frame.Rows.Count; i++)
            {
                frame.Index = i;
                rb.CurrentIndex = i;
                rb.OnDataSourceRowChanged(new DataSourceRowEventArgs(i, frame.Rows.Count));
                foreach (var header in headers)
                    if (i == 0 || !SameGroup(frame, header.Level, i - 1, i))
                        PrintBand(header, frame, GroupRange(frame, header.Level, i));
                PrintBand(detail, frame, new[] { i });
                if (parent == null) pageRows.Add(i);
                foreach (var detailReport in detailReports)
                    PrintReport(detailReport, frame);
                frame.Index = i;
                rb.CurrentIndex = i;
                foreach (var footer in footers)
                    if (i == frame.Rows.Count - 1 || !SameGroup(frame, footer.Level, i, i + 1))
                        PrintBand(footer, frame, GroupRange(frame, footer.Level, i));
            }
            PrintBand(rb.Bands[BandKind.ReportFooter], frame, AllRows(frame));
        }

        private static IList<int> AllRows(Frame frame) => Enumerable.Range(0, frame.Rows.Count).ToList();

        private bool SameGroup(Frame frame, int level, int a, int b)
        {
            foreach (var header in Headers(frame.Report).Where(h => h.Level >= level))
                foreach (var field in header.GroupFields)
                    if (!ReportExpression.ValuesEqual(ResolveField(frame.At(a), field.FieldName), ResolveField(frame.At(b), field.FieldName)))
                        return false;
            return true;
        }

        private IList<int> GroupRange(Frame frame, int level, int index)
        {
            int start = index, end = index;
            while (start > 0 && SameGroup(frame, level, start - 1, index)) start--;
            while (end < frame.Rows.Count - 1 && SameGroup(frame, level, index, end + 1)) end++;
            return Enumerable.Range(start, end - start + 1).ToList();
        }

        private void StartPage()
        {
            page = new Page();
            pages.Add(page);
            used = 0;
            breakPending = false;
            pageRows.Clear();
            PrintPageBand(report.Bands[BandKind.TopMargin]);
            PrintPageBand(report.Bands[BandKind.PageHeader]);
            used = 0;
        }

        private void EndPage()
        {
            PrintPageBand(report.Bands[BandKind.PageFooter]);
            PrintPageBand(report.Bands[BandKind.BottomMargin]);
        }

        private void NewPage()
        {
            EndPage();
            StartPage();
        }

        private void PrintPageBand(Band band)
        {
            if (band == null) return;
            var frame = mainFrame ?? new Frame { Report = report, ListPath = "", Rows = new ArrayList(), Index = -1 };
            PrintBand(band, frame, pageRows.ToList(), true);
        }

        /// <summary>Prints one band (and its sub-bands) for the frame's current row; scope is the rows its summaries cover.</summary>
        private void PrintBand(Band band, Frame frame, IList<int> scope, bool pageBand = false)
        {
            if (band == null || !band.Visible) return;
            ApplyExpressionBindings(band, frame, scope);
            if (!band.Visible || !band.RaiseBeforePrint()) return;
            if (!pageBand)
            {
                bool first = printedOnce.Add(band);
                if (breakPending && band.HeightF > 0 || page.InnerBricks.Count > 0 && (band.PageBreak == PageBreak.BeforeBand || band.PageBreak == PageBreak.BeforeBandExceptFirstEntry && !first))
                    NewPage();
                else if (used > 0 && used + band.HeightF > PageSpace)
                    NewPage();
                used += band.HeightF;
            }
            var line = new PanelBrick(band);
            foreach (var control in band.Controls.AsEnumerable().OrderBy(c => c.TopF).ThenBy(c => c.LeftF).ToList())
                line = PrintControl(control, frame, scope, band, line, 0);
            Flush(line);
            band.RaiseAfterPrint();
            foreach (SubBand sub in band.SubBands)
                PrintBand(sub, frame, scope, pageBand);
            // Only AfterBand sets a break here, so AfterBandExceptLastEntry breaks nothing in this
            // stub. XtraReports breaks after every entry of such a band but the last.
            if (!pageBand && band.PageBreak == PageBreak.AfterBand) breakPending = true;
        }

        private void Flush(PanelBrick line)
        {
            if (line.InnerBricks.Count > 0) page.InnerBricks.Add(line);
        }

        /// <summary>Prints a control into the current line; a table row starts a line of its own.</summary>
        private PanelBrick PrintControl(XRControl control, Frame frame, IList<int> scope, Band band, PanelBrick line, float left)
        {
            ApplyBindings(control, frame, scope, band);
            if (!control.Visible || !control.RaiseBeforePrint()) return line;
            if (control is XRTableRow || control is XRTable || control is XRPanel)
            {
                bool isRow = control is XRTableRow;
                if (isRow)
                {
                    Flush(line);
                    line = new PanelBrick(band);
                }
                float x = left + (control is XRTableRow ? 0 : control.LeftF);
                foreach (var child in control.Controls.AsEnumerable().ToList())
                {
                    line = PrintControl(child, frame, scope, band, line, isRow ? x : left + control.LeftF);
                    if (isRow) x += child.WidthF;
                }
                if (isRow)
                {
                    Flush(line);
                    line = new PanelBrick(band);
                }
            }
            else
            {
                var x = left + (control.Parent is XRTableRow ? 0 : control.LeftF);
                // A cell that holds controls prints them in its place instead of its own text.
                if (control.Controls.Count == 0 || !string.IsNullOrEmpty(control.Text))
                {
                    var brick = control.MakeBrick(report.PrintingSystem);
                    brick.Location = new System.Drawing.PointF(x, control.TopF);
                    line.InnerBricks.Add(brick);
                }
                foreach (var child in control.Controls.AsEnumerable().ToList())
                    line = PrintControl(child, frame, scope, band, line, x);
            }
            control.RaiseAfterPrint();
            return line;
        }

        private void ApplyBindings(XRControl control, Frame frame, IList<int> scope, Band band)
        {
            if (!textTemplates.ContainsKey(control)) textTemplates[control] = control.Text;
            var label = control as XRLabel;
            var textBinding = control.DataBindings["Text"];
            var textExpression = control.ExpressionBindings.FirstOrDefault(b => b.PropertyName == "Text" && b.EventName == "BeforePrint");
            bool summary = label?.Summary != null && label.Summary.Running != SummaryRunning.None && (textBinding != null || textExpression != null);
            foreach (XRBinding binding in control.DataBindings)
            {
                if (summary && binding == textBinding) continue;
                var value = binding.DataSource is Native.Parameters.ParametersDataSource
                    ? report.Parameters[binding.DataMember]?.Value
                    : Resolve(frame, binding.DataMember);
                if (binding.PropertyName == "Text")
                    control.Text = Format(value, binding.FormatString ?? control.TextFormatString, control);
                else
                    SetProperty(control, binding.PropertyName, value);
            }
            ApplyExpressionBindings(control, frame, scope, summary ? textExpression : null);
            if (summary)
            {
                var value = Summarize(label, textBinding, textExpression, frame, scope, band);
                var format = label.Summary.FormatString ?? textBinding?.FormatString ?? control.TextFormatString;
                control.Text = label.RaiseSummaryCalculated(Format(value, format, control), value, format);
            }
            else if (textBinding == null && textExpression == null && control is XRLabel && !(control is XRPageInfo))
                control.Text = MailMerge(textTemplates[control], frame);
            // Every mode but Leave just blanks a text equal to the one printed before it.
            // XtraReports instead shrinks the space away for SuppressAndShrink and merges the
            // equal cells into one for MergeByValue.
            if (control.ProcessDuplicates != ValueSuppressType.Leave)
            {
                lastTexts.TryGetValue(control, out var last);
                lastTexts[control] = control.Text;
                if (last == control.Text) control.Text = "";
            }
        }

        private void ApplyExpressionBindings(XRControl control, Frame frame, IList<int> scope, ExpressionBinding skip = null)
        {
            foreach (var binding in control.ExpressionBindings)
            {
                // Expression bindings for other events, such as PrintOnPage, never run in this
                // stub. XtraReports evaluates each at its own event.
                if (binding == skip || binding.EventName != "BeforePrint") continue;
                var value = ReportExpression.Evaluate(binding.Expression, new Context(this, frame, scope));
                if (binding.PropertyName == "Text")
                    control.Text = Format(value, control.TextFormatString, control);
                else
                    SetProperty(control, binding.PropertyName, value);
            }
        }

        private static void SetProperty(XRControl control, string name, object value)
        {
            var property = TypeDescriptor.GetProperties(control).Find(name, false);
            if (property == null || property.IsReadOnly) return;
            if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                if (property.PropertyType == typeof(bool)) value = ReportExpression.ToBool(value);
                else if (property.PropertyType == typeof(string)) value = Convert.ToString(value, CultureInfo.CurrentCulture);
                else if (property.PropertyType == typeof(System.Drawing.Color) && value is string colour) value = System.Drawing.ColorTranslator.FromHtml(colour);
                else if (property.PropertyType == typeof(System.Drawing.Image) && value is byte[] bytes) value = System.Drawing.Image.FromStream(new System.IO.MemoryStream(bytes));
                else value = Convert.ChangeType(value, property.PropertyType, CultureInfo.CurrentCulture);
            }
            property.SetValue(control, value);
        }

        /// <summary>Replaces each [field] of a label's text with the field's value.</summary>
        private string MailMerge(string template, Frame frame)
        {
            if (string.IsNullOrEmpty(template) || template.IndexOf('[') < 0) return template;
            var result = new System.Text.StringBuilder();
            int pos = 0;
            while (pos < template.Length)
            {
                int open = template.IndexOf('[', pos);
                int close = open < 0 ? -1 : template.IndexOf(']', open);
                if (open < 0 || close < 0) { result.Append(template, pos, template.Length - pos); break; }
                result.Append(template, pos, open - pos);
                var field = template.Substring(open + 1, close - open - 1);
                int colon = field.IndexOf('!');
                var format = colon >= 0 ? field.Substring(colon + 1) : null;
                var value = Resolve(frame, colon >= 0 ? field.Substring(0, colon) : field);
                result.Append(Format(value, format == null ? null : "{0:" + format + "}", null));
                pos = close + 1;
            }
            return result.ToString();
        }

        private object Summarize(XRLabel label, XRBinding binding, ExpressionBinding expression, Frame frame, IList<int> scope, Band band)
        {
            var s = label.Summary;
            IList<int> rows;
            switch (s.Running)
            {
                case SummaryRunning.Report: rows = AllRows(frame); break;
                case SummaryRunning.Page: rows = pageRows.ToList(); break;
                default: rows = scope; break;
            }
            if (band is DetailBand || band is SubBand && band.Parent is DetailBand)
            {
                if (s.Running == SummaryRunning.Group)
                {
                    var inner = Headers(frame.Report).LastOrDefault();
                    rows = inner == null ? AllRows(frame) : GroupRange(frame, inner.Level, frame.Index);
                }
                rows = rows.Where(i => i <= frame.Index).ToList();
            }
            if (expression != null && ReportExpression.Parse(expression.Expression).IsAggregate)
                return ReportExpression.Evaluate(expression.Expression, new Context(this, frame, rows));
            var values = rows.Select(i => binding != null ? Resolve(frame.At(i), binding.DataMember)
                    : ReportExpression.Evaluate(expression.Expression, new Context(this, frame.At(i), null)))
                .Where(v => !(s.IgnoreNullValues && v == null)).ToList();
            label.RaiseSummaryReset();
            foreach (var unused in values) label.RaiseSummaryRowChanged();
            var numbers = values.Where(v => v != null).ToList();
            if (s.Func != SummaryFunc.Custom && label.HasCustomSummary && label.RaiseSummaryGetResult(values, out object handled))
                return handled;
            switch (s.Func)
            {
                case SummaryFunc.Count: return numbers.Count;
                case SummaryFunc.DCount: return numbers.Distinct().Count();
                case SummaryFunc.RecordNumber: return values.Count;
                case SummaryFunc.Avg: return numbers.Count == 0 ? null : ReportExpression.Arithmetic("/", Sum(numbers), numbers.Count);
                case SummaryFunc.Min: return numbers.Count == 0 ? null : numbers.Aggregate((m, v) => ReportExpression.Compare(v, m) < 0 ? v : m);
                case SummaryFunc.Max: return numbers.Count == 0 ? null : numbers.Aggregate((m, v) => ReportExpression.Compare(v, m) > 0 ? v : m);
                case SummaryFunc.Percentage:
                    var all = (s.Running == SummaryRunning.Group ? scope : AllRows(frame)).Select(i => binding != null ? Resolve(frame.At(i), binding.DataMember) : null).Where(v => v != null).ToList();
                    var total = Convert.ToDecimal(Sum(all));
                    var current = binding != null ? Resolve(frame, binding.DataMember) : null;
                    return total == 0 || current == null ? (object)0m : Convert.ToDecimal(current) / total;
                case SummaryFunc.Custom: return label.RaiseSummaryGetResult(values);
                default: return Sum(numbers);
            }
        }

        private static object Sum(IEnumerable<object> values) => values.Aggregate((object)0, (sum, v) => ReportExpression.Arithmetic("+", sum, v));

        private static string Format(object value, string format, XRControl control)
        {
            if (value == null) return control?.NullValueText ?? "";
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (format.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, format, value);
            return value is IFormattable f ? f.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
        }

        private void FinishPageInfo()
        {
            for (int p = 0; p < pages.Count; p++)
            {
                foreach (var brick in new DocumentBrickEnumeratorOf(pages[p]))
                {
                    if (brick.BrickOwner is XRPageInfo info && brick is VisualBrick visual)
                    {
                        int number = p + info.StartPageNumber;
                        var format = info.TextFormatString;
                        switch (info.PageInfo)
                        {
                            case PageInfo.Number: visual.Text = string.Format(format ?? "{0}", number); break;
                            case PageInfo.NumberOfTotal: visual.Text = string.Format(format ?? "{0} / {1}", number, pages.Count); break;
                            case PageInfo.DateTime: visual.Text = string.Format(format ?? "{0}", DateTime.Now); break;
                            case PageInfo.Total: visual.Text = pages.Count.ToString(); break;
                        }
                    }
                    if (brick.BrickOwner is XRControl control && control.HasPrintOnPage)
                    {
                        var e = control.RaisePrintOnPage(p, pages.Count);
                        if (e.Cancel) brick.Visible = false;
                    }
                }
            }
        }

        private class DocumentBrickEnumeratorOf : IEnumerable<Brick>
        {
            private readonly Page page;
            public DocumentBrickEnumeratorOf(Page page) { this.page = page; }

            public IEnumerator<Brick> GetEnumerator()
            {
                var document = new Document();
                document.Pages.Add(page);
                var walker = new DocumentBrickEnumerator(document);
                while (walker.MoveNext()) yield return walker.Brick;
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
