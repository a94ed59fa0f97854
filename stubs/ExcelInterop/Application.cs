// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here): the members that
// ReportDesignerExcel calls. No Excel process is started; the workbook opened is only held in memory.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public string Caption { get; set; }

        public bool Visible { get; set; }

        public bool UserControl { get; set; }

        public Workbooks Workbooks { get; }
    }
}
