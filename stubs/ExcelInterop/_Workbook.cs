// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here).
namespace Microsoft.Office.Interop.Excel
{
    public class _Workbook
    {
        public _Workbook(string fullName)
        {
            FullName = fullName;
            ActiveSheet = new Worksheet();
        }

        public string FullName { get; }

        public object ActiveSheet { get; }

        public bool Saved { get; set; }
    }
}
