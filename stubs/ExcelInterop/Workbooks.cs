// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here).
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly List<_Workbook> opened = new List<_Workbook>();

        /// <summary>Opens the workbook of an existing file; the file itself is not read.</summary>
        public _Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            if (!File.Exists(Filename))
                throw new FileNotFoundException(Filename);
            var workbook = new _Workbook(Filename);
            opened.Add(workbook);
            return workbook;
        }

        public int Count => opened.Count;
    }
}
