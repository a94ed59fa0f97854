// Stand-in for SpreadsheetGear: creates and opens workbooks (held by NPOI).
using System.IO;

namespace SpreadsheetGear
{
    public static class Factory
    {
        public static IWorkbookSet GetWorkbookSet()
        {
            return new WorkbookSet();
        }

        /// <summary>A new .xlsx workbook with one empty sheet.</summary>
        public static IWorkbook GetWorkbook()
        {
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            book.CreateSheet("Sheet1");
            return new Workbook(book, null);
        }

        public static IWorkbook GetWorkbook(string fileName)
        {
            return new Workbook(Workbook.Open(File.ReadAllBytes(fileName)), fileName);
        }
    }
}
