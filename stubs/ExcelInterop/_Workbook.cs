// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here): a workbook held
// by NPOI (.xls through HSSF, .xlsx through XSSF), saved back to its file.
using System.IO;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class _Workbook
    {
        internal _Workbook(Application application, string fullName, IWorkbook book)
        {
            Application = application;
            FullName = fullName;
            Book = book;
            Saved = true;
        }

        internal Application Application { get; }

        internal IWorkbook Book { get; }

        public string FullName { get; }

        public object ActiveSheet => new Worksheet(this, Book.GetSheetAt(Book.ActiveSheetIndex));

        /// <summary>False once something changes after opening or saving.</summary>
        public bool Saved { get; set; }

        public void Save()
        {
            using (var file = File.Create(FullName))
                Book.Write(file);
            Saved = true;
        }
    }
}
