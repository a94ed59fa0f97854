// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here): the members that
// ReportDesignerExcel, the add-ins' task panes and the Add-in Express stand-in call. No Excel
// process is started: workbooks are read and saved over NPOI, and the program that plays Excel
// (examples/ExcelHost) shows their windows and raises the events below.
namespace Microsoft.Office.Interop.Excel
{
    public delegate void AppEvents_WindowActivateEventHandler(_Workbook Wb, Window Wn);

    public delegate void AppEvents_SheetChangeEventHandler(object Sh, Range Target);

    public class Application : _Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public string Caption { get; set; }

        public bool Visible { get; set; }

        public bool UserControl { get; set; }

        public Workbooks Workbooks { get; }

        /// <summary>The cell selected in the active window: A1 of the workbook last opened until another is selected.</summary>
        public Range ActiveCell { get; set; }

        /// <summary>Raised when a workbook's window is activated.</summary>
        public event AppEvents_WindowActivateEventHandler WindowActivate;

        /// <summary>Raised when what a cell holds changes.</summary>
        public event AppEvents_SheetChangeEventHandler SheetChange;

        internal void OnWindowActivate(Window window)
        {
            WindowActivate?.Invoke(window.Workbook, window);
        }

        internal void OnSheetChange(Range target)
        {
            SheetChange?.Invoke(target.Worksheet, target);
        }
    }
}
