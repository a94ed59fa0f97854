// Stand-in for DevExpress XtraReports (not served by any registry): the base of every report
// control and band, with the layout, appearance, bindings and print events the reports use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRControl : Component, IBrickOwner
    {
        private Font font;
        private Color? foreColor;
        private Color? backColor;
        private Color? borderColor;
        private BorderSide? borders;
        private TextAlignment? textAlignment;
        private float? borderWidth;

        public XRControl()
        {
            Controls = new XRControlCollection(this);
            DataBindings = new XRBindingCollection(this);
            ExpressionBindings = new ExpressionBindingCollection();
        }

        /// <summary>Empty, not null, for a control its designer did not name.</summary>
        public string Name { get; set; } = "";
        public virtual string Text { get; set; } = string.Empty;
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool KeepTogether { get; set; }
        public bool Multiline { get; set; }
        public float Dpi { get; set; } = 100f;
        public string TextFormatString { get; set; }
        public string NullValueText { get; set; }
        public string StyleName { get; set; }
        public string Bookmark { get; set; }
        public string XlsxFormatString { get; set; }
        public ValueSuppressType ProcessDuplicates { get; set; }
        public XRControlScripts Scripts { get; } = new XRControlScripts();
        public PaddingInfo Padding { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public XRControlCollection Controls { get; }
        public XRBindingCollection DataBindings { get; }
        public ExpressionBindingCollection ExpressionBindings { get; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public XRControl Parent { get; internal set; }

        public Font Font { get => font ?? Parent?.Font ?? new Font("Times New Roman", 9.75f); set => font = value; }
        public Color ForeColor { get => foreColor ?? Parent?.ForeColor ?? Color.Black; set => foreColor = value; }
        public Color BackColor { get => backColor ?? Parent?.BackColor ?? Color.Transparent; set => backColor = value; }
        public Color BorderColor { get => borderColor ?? Parent?.BorderColor ?? Color.Black; set => borderColor = value; }
        public BorderSide Borders { get => borders ?? Parent?.Borders ?? BorderSide.None; set => borders = value; }
        public float BorderWidth { get => borderWidth ?? Parent?.BorderWidth ?? 1f; set => borderWidth = value; }
        public TextAlignment TextAlignment { get => textAlignment ?? Parent?.TextAlignment ?? TextAlignment.TopLeft; set => textAlignment = value; }

        public PointF LocationF { get; set; }
        public virtual SizeF SizeF { get; set; }
        public Point Location { get => Point.Round(LocationF); set => LocationF = value; }
        public DevExpress.Utils.PointFloat LocationFloat { get => new DevExpress.Utils.PointFloat(LocationF.X, LocationF.Y); set => LocationF = new PointF(value.X, value.Y); }
        public Size Size { get => Size.Round(SizeF); set => SizeF = value; }
        public RectangleF BoundsF { get => new RectangleF(LocationF, SizeF); set { LocationF = value.Location; SizeF = value.Size; } }
        public virtual float WidthF { get => SizeF.Width; set => SizeF = new SizeF(value, SizeF.Height); }
        public virtual float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
        public float LeftF { get => LocationF.X; set => LocationF = new PointF(value, LocationF.Y); }
        public float TopF { get => LocationF.Y; set => LocationF = new PointF(LocationF.X, value); }
        public float RightF => LeftF + WidthF;
        public float BottomF => TopF + HeightF;
        public int Width { get => (int)Math.Round(WidthF); set => WidthF = value; }
        public int Height { get => (int)Math.Round(HeightF); set => HeightF = value; }
        public int Left { get => (int)Math.Round(LeftF); set => LeftF = value; }
        public int Top { get => (int)Math.Round(TopF); set => TopF = value; }
        public int Right => (int)Math.Round(RightF);
        public int Bottom => (int)Math.Round(BottomF);

        /// <summary>The band that holds this control (itself for a band).</summary>
        public virtual Band Band => this as Band ?? Parent?.Band;

        /// <summary>The report this control prints in (a detail report for its own controls).</summary>
        public virtual XtraReportBase Report => Parent as XtraReportBase ?? Parent?.Report;

        public XtraReport RootReport => this as XtraReport ?? (Parent == null ? null : Parent.RootReport);

        public virtual bool IsPrintable => true;

        public event PrintEventHandler BeforePrint;
        public event EventHandler AfterPrint;
        public event PrintOnPageEventHandler PrintOnPage;

        public XRControl FindControl(string name, bool ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (XRControl c in Controls)
            {
                if (string.Equals(c.Name, name, comparison)) return c;
                var found = c.FindControl(name, ignoreCase);
                if (found != null) return found;
            }
            return null;
        }

        public IEnumerable<T> AllControls<T>() where T : XRControl
        {
            foreach (XRControl c in Controls)
            {
                if (c is T t) yield return t;
                foreach (var inner in c.AllControls<T>()) yield return inner;
            }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        /// <summary>
        /// Both overloads of ResumeLayout do nothing in this stub, as SuspendLayout does. In
        /// XtraReports, SuspendLayout defers the layout of child controls until ResumeLayout.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void ResumeLayout() { }

        public void SendToBack() => Parent?.Controls.SetChildIndex(this, 0);
        public void BringToFront() => Parent?.Controls.SetChildIndex(this, Parent.Controls.Count - 1);

        /// <summary>Fires BeforePrint; false when a handler cancels the printing of this control.</summary>
        protected internal virtual bool RaiseBeforePrint()
        {
            var e = new PrintEventArgs();
            OnBeforePrint(e);
            RunScript(Scripts.OnBeforePrint, e);
            return !e.Cancel;
        }

        protected virtual void OnBeforePrint(PrintEventArgs e) => BeforePrint?.Invoke(this, e);

        protected internal virtual void RaiseAfterPrint()
        {
            OnAfterPrint(EventArgs.Empty);
            RunScript(Scripts.OnAfterPrint, EventArgs.Empty);
        }

        /// <summary>Runs the report's method of that name, with this control as the sender.</summary>
        private void RunScript(string methodName, EventArgs e)
        {
            var report = RootReport;
            if (string.IsNullOrEmpty(methodName) || report == null) return;
            var method = report.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new[] { typeof(object), e.GetType() }, null);
            method?.Invoke(report, new object[] { this, e });
        }

        protected virtual void OnAfterPrint(EventArgs e) => AfterPrint?.Invoke(this, e);

        internal PrintOnPageEventArgs RaisePrintOnPage(int pageIndex, int pageCount)
        {
            var e = new PrintOnPageEventArgs(pageIndex, pageCount);
            PrintOnPage?.Invoke(this, e);
            return e;
        }

        internal bool HasPrintOnPage => PrintOnPage != null;

        protected virtual VisualBrick CreateBrick(VisualBrick[] childrenBricks) => new LabelBrick(this);

        protected virtual void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            brick.Text = Text;
            brick.ForeColor = ForeColor;
            brick.BackColor = BackColor;
            if (brick is TextBrick text) text.Font = Font;
        }

        internal VisualBrick MakeBrick(PrintingSystemBase ps)
        {
            var brick = CreateBrick(null);
            brick.BrickOwner = this;
            brick.Location = LocationF;
            brick.Size = SizeF;
            PutStateToBrick(brick, ps);
            return brick;
        }
    }

    public enum ValueSuppressType { Leave, Suppress, SuppressAndShrink, MergeByValue, MergeByTag }

    /// <summary>Names of report methods to run as the control's event handlers.</summary>
    public class XRControlScripts
    {
        public string OnBeforePrint { get; set; }
        public string OnAfterPrint { get; set; }
    }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseBorderDashStyle { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UsePadding { get; set; } = true;
    }

    public class XRControlCollection : CollectionBase
    {
        private readonly XRControl owner;

        public XRControlCollection(XRControl owner) { this.owner = owner; }

        public XRControl this[int index] => (XRControl)List[index];

        public XRControl this[string name] => InnerList.Cast<XRControl>().FirstOrDefault(c => c.Name == name);

        public int Add(XRControl control) => List.Add(control);

        public void AddRange(XRControl[] controls) { foreach (var c in controls) Add(c); }

        public void Remove(XRControl control) => List.Remove(control);

        public bool Contains(XRControl control) => List.Contains(control);

        public int IndexOf(XRControl control) => List.IndexOf(control);

        public void Insert(int index, XRControl control) => List.Insert(index, control);

        public void SetChildIndex(XRControl control, int index)
        {
            InnerList.Remove(control);
            InnerList.Insert(Math.Max(0, Math.Min(index, InnerList.Count)), control);
        }

        protected override void OnInsert(int index, object value)
        {
            var control = (XRControl)value;
            control.Parent?.Controls.Remove(control);
        }

        protected override void OnInsertComplete(int index, object value) => ((XRControl)value).Parent = owner;

        protected override void OnRemoveComplete(int index, object value)
        {
            if (((XRControl)value).Parent == owner) ((XRControl)value).Parent = null;
        }

        public IEnumerable<XRControl> AsEnumerable() => InnerList.Cast<XRControl>();
    }

    public class PrintOnPageEventArgs : EventArgs
    {
        public PrintOnPageEventArgs(int pageIndex, int pageCount) { PageIndex = pageIndex; PageCount = pageCount; }
        public int PageIndex { get; }
        public int PageCount { get; }
        public bool Cancel { get; set; }
    }

    public delegate void PrintOnPageEventHandler(object sender, PrintOnPageEventArgs e);
}
