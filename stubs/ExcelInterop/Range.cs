// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here).
namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        public string Address { get; set; }

        public string NumberFormat { get; set; }
    }
}
