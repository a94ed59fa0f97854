// Stand-in for DevExpress Spreadsheet: Workbook. The program loads an exported workbook and saves
// it again in the same format; the stand-in keeps the document's bytes between the two.
using System;
using System.IO;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat
    {
        Undefined,
        OpenXml
    }

    public class Workbook : IDisposable
    {
        private byte[] document;

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            document = File.ReadAllBytes(fileName);
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            if (document == null)
            {
                throw new InvalidOperationException("No document is loaded.");
            }
            File.WriteAllBytes(fileName, document);
        }

        public void Dispose()
        {
            document = null;
        }
    }
}
