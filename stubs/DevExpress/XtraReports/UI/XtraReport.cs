// Stand-in for DevExpress XtraReports (not served by any registry): the report and detail report
// classes. CreateDocument lays the report out through ReportEngine; the preview shows the pages
// as text rows, Print sends them to the print dialog, ExportToXlsx writes them to a workbook.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }

    public class ReportPrintOptions
    {
        public bool PrintOnEmptyDataSource { get; set; } = true;
        public int DetailCount { get; set; }
        public int DetailCountOnEmptyDataSource { get; set; } = 1;
    }

    public abstract class XtraReportBase : Band, ISupportInitialize
    {
        protected XtraReportBase()
        {
            Bands = new BandCollection(this);
        }

        public BandCollection Bands { get; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FilterString { get; set; }
        public ReportPrintOptions ReportPrintOptions { get; } = new ReportPrintOptions();

        public event DataSourceRowEventHandler DataSourceRowChanged;

        /// <summary>The rows being printed and the index of the current one, set by the engine.</summary>
        internal IList CurrentRows { get; set; }
        internal int CurrentIndex { get; set; } = -1;
        internal object EngineFrame { get; set; }

        public int RowCount => CurrentRows?.Count ?? 0;

        public int CurrentRowIndex => CurrentIndex;

        public object GetCurrentRow() => CurrentRows != null && CurrentIndex >= 0 && CurrentIndex < CurrentRows.Count ? CurrentRows[CurrentIndex] : null;

        public object GetCurrentColumnValue(string columnName) => RootReport?.GetFieldValue(GetCurrentRow(), columnName);

        public T GetCurrentColumnValue<T>(string columnName)
        {
            var value = GetCurrentColumnValue(columnName);
            return value == null ? default(T) : (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        protected internal virtual void OnDataSourceRowChanged(DataSourceRowEventArgs e) => DataSourceRowChanged?.Invoke(this, e);

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class DetailReportBand : XtraReportBase
    {
        public override BandKind BandKind => BandKind.DetailReport;
        public int Level { get; set; }
    }

    public class XtraReport : XtraReportBase
    {
        private PrintingSystemBase printingSystem;

        public XtraReport()
        {
            Margins = new Margins(100, 100, 100, 100);
            fDataContext = new Native.Data.ReportDataContext(this);
        }

        public override BandKind BandKind => BandKind.None;
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public CalculatedFieldCollection CalculatedFields { get; } = new CalculatedFieldCollection();
        public Margins Margins { get; set; }
        public int PageWidth { get; set; } = 850;
        public int PageHeight { get; set; } = 1100;
        public Size PageSize { get => new Size(PageWidth, PageHeight); set { PageWidth = value.Width; PageHeight = value.Height; } }
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public string PaperName { get; set; }
        public string PrinterName { get; set; }
        public PrinterSettings PrinterSettings { get; set; }
        public bool Landscape { get; set; }
        public ReportUnit ReportUnit { get; set; }
        public bool RequestParameters { get; set; } = true;
        public string Version { get; set; }
        public string DisplayName { get; set; }
        public float SnapGridSize { get; set; }
        public string ScriptsSource { get; set; } = "";
        public string ScriptReferencesString { get; set; } = "";
        public PrintingSystemBase PrintingSystem => printingSystem ?? (printingSystem = new PrintingSystem());
        public XtraPageSettingsBase PageSettings => new ReportPageSettings(this);
        public PrinterSettingsUsing DefaultPrinterSettingsUsing { get; } = new PrinterSettingsUsing();
        public PageList Pages => new PageList(PrintingSystem.Document.Pages);

        /// <summary>The report's data context, made by the report over its calculated fields.</summary>
        protected Native.Data.ReportDataContext fDataContext;

        /// <summary>Adds the report's parameters that match to the list.</summary>
        public void CollectParameters(System.Collections.Generic.IList<Parameter> list, Predicate<Parameter> match)
        {
            foreach (var parameter in Parameters)
                if (match(parameter)) list.Add(parameter);
        }

        /// <summary>Lays the report out over its data: bands, groups, detail reports, summaries and pages.</summary>
        public void CreateDocument()
        {
            InitializeScripts();
            PrintingSystem.ClearContent();
            if (!RaiseBeforePrint()) return;
            new ReportEngine(this).Run();
            OnAfterPrint(EventArgs.Empty);
        }

        /// <summary>
        /// The argument is ignored in this stub and pages are always built at once; in DevExpress,
        /// true builds the pages in the background.
        /// </summary>
        public void CreateDocument(bool buildPagesInBackground) => CreateDocument();

        /// <summary>The page settings of a report, read from and written to the report itself.</summary>
        private class ReportPageSettings : XtraPageSettingsBase
        {
            private readonly XtraReport report;

            public ReportPageSettings(XtraReport report) { this.report = report; }

            public override bool Landscape { get => report.Landscape; set => report.Landscape = value; }
            public override PaperKind PaperKind { get => report.PaperKind; set => report.PaperKind = value; }
            public override Margins Margins { get => report.Margins; set => report.Margins = value; }
            public override string PrinterName { get => report.PrinterName; set => report.PrinterName = value; }
        }

        /// <summary>Reads a property path, a calculated field or a parameter for a row of this report.</summary>
        public object GetFieldValue(object row, string path) => (ActiveEngine ?? new ReportEngine(this)).ValueOf(row, path);

        internal ReportEngine ActiveEngine { get; set; }

        internal object CurrentAt(object dataSource, string dataMember) => (ActiveEngine ?? new ReportEngine(this)).CurrentAt(dataSource, dataMember);

        public void ShowPreview()
        {
            CreateDocument();
            new ReportPreviewForm(this).Show();
        }

        public void ShowPreviewDialog()
        {
            CreateDocument();
            new ReportPreviewForm(this).ShowDialog();
        }

        public void Print()
        {
            CreateDocument();
            using (var document = new ReportPrintDocument(this))
                document.Print();
        }

        public void Print(string printerName)
        {
            PrinterName = printerName;
            Print();
        }

        public DialogResult PrintDialog()
        {
            CreateDocument();
            using (var document = new ReportPrintDocument(this))
            using (var dialog = new System.Windows.Forms.PrintDialog { Document = document, UseEXDialog = true })
            {
                var result = dialog.ShowDialog();
                if (result == DialogResult.OK) document.Print();
                return result;
            }
        }

        public void ExportToXlsx(string path) => ExportToXlsx(path, new XlsxExportOptions());

        public void ExportToXlsx(string path, XlsxExportOptions options)
        {
            using (var stream = File.Create(path))
                ExportToXlsx(stream, options);
        }

        public void ExportToXlsx(Stream stream, XlsxExportOptions options)
        {
            if (PrintingSystem.Document.Pages.Count == 0) CreateDocument();
            XlsxWriter.Write(stream, PrintingSystem.Document.Pages, options ?? new XlsxExportOptions());
        }

        /// <summary>
        /// This stub does nothing with the file, so the report keeps its current layout; DevExpress
        /// reads the saved layout from the file into the report.
        /// </summary>
        public void LoadLayout(string fileName) { }

        /// <summary>
        /// Nothing is written here; DevExpress saves the report layout to the file.
        /// </summary>
        public void SaveLayout(string fileName) { }

        /// <summary>
        /// Nothing is written to the stream here; DevExpress writes the report layout to it.
        /// </summary>
        public void SaveLayout(Stream stream) { }

        protected virtual XtraReport CreateClone() => (XtraReport)MemberwiseClone();

        public XtraReport Clone() => CreateClone();

        protected virtual void InitializeScripts() { }

        protected virtual void OnSaveComponents(SaveComponentsEventArgs e) { }

        protected PrintingSystemBase GetPrintingSystem() => PrintingSystem;

        protected virtual void OnParametersRequestBeforeShow(ParametersRequestEventArgs e) { }

        protected virtual void OnParametersRequestSubmit(ParametersRequestEventArgs e) { }

        internal void RaiseParametersRequestBeforeShow(ParametersRequestEventArgs e) => OnParametersRequestBeforeShow(e);

        internal void RaiseParametersRequestSubmit(ParametersRequestEventArgs e) => OnParametersRequestSubmit(e);

        protected override void OnAfterPrint(EventArgs e) => base.OnAfterPrint(e);
    }

    public class PageList : System.Collections.Generic.List<Page>
    {
        public PageList(System.Collections.Generic.IEnumerable<Page> pages) : base(pages) { }
    }

    /// <summary>Prints the laid-out text rows of a report, one document page a report page.</summary>
    internal class ReportPrintDocument : PrintDocument
    {
        private readonly XtraReport report;
        private int page;

        public ReportPrintDocument(XtraReport report)
        {
            this.report = report;
            DocumentName = report.DisplayName ?? (report.Name.Length > 0 ? report.Name : report.GetType().Name);
            if (report.PrinterSettings != null) PrinterSettings = report.PrinterSettings;
            if (!string.IsNullOrEmpty(report.PrinterName)) PrinterSettings.PrinterName = report.PrinterName;
            DefaultPageSettings.Landscape = report.Landscape;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            page = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            var pages = report.PrintingSystem.Document.Pages;
            if (page < pages.Count)
            {
                using (var font = new Font(FontFamily.GenericMonospace, 9f))
                    e.Graphics.DrawString(string.Join(Environment.NewLine, pages[page].Lines), font, Brushes.Black, e.MarginBounds);
            }
            page++;
            e.HasMorePages = page < pages.Count;
        }
    }

    /// <summary>Shows the pages of a laid-out report as text, one tab a page.</summary>
    internal class ReportPreviewForm : Form
    {
        public ReportPreviewForm(XtraReport report)
        {
            Text = report.DisplayName ?? (report.Name.Length > 0 ? report.Name : report.GetType().Name);
            Width = 900;
            Height = 700;
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var pages = report.PrintingSystem.Document.Pages;
            for (int i = 0; i < pages.Count; i++)
            {
                var tab = new TabPage((i + 1).ToString());
                tab.Controls.Add(new TextBox
                {
                    Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                    Font = new Font(FontFamily.GenericMonospace, 9f),
                    Text = string.Join(Environment.NewLine, pages[i].Lines)
                });
                tabs.TabPages.Add(tab);
            }
            Controls.Add(tabs);
        }
    }
}
