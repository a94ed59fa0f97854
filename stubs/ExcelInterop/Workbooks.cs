// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here).
using System.IO;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        /// <summary>Opens the workbook of a file (.xls or .xlsx), read whole; A1 of its active sheet becomes the active cell.</summary>
        public _Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            var workbook = new _Workbook(application, Filename, WorkbookFactory.Create(new MemoryStream(File.ReadAllBytes(Filename))));
            application.ActiveCell = ((Worksheet)workbook.ActiveSheet).Cells[1, 1];
            return workbook;
        }
    }
}
