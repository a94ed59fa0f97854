// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here): the members that
// ReportDesignerExcel and the add-ins' task panes call. No Excel process is started; the workbook
// opened is only held in memory, and the active cell is A1 of an empty sheet until set.
namespace Microsoft.Office.Interop.Excel
{
    public class Application : _Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
            ActiveCell = new Worksheet().Cells[1, 1];
        }

        public string Caption { get; set; }

        public bool Visible { get; set; }

        public bool UserControl { get; set; }

        public Workbooks Workbooks { get; }

        public Range ActiveCell { get; set; }
    }
}
