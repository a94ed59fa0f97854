// Stand-in for SpreadsheetGear: a workbook held by NPOI (.xls through HSSF, .xlsx through XSSF).
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    class Workbook : IWorkbook
    {
        string fileName;

        public Workbook(NPOI.SS.UserModel.IWorkbook book, string fileName)
        {
            Book = book;
            this.fileName = fileName;
        }

        internal NPOI.SS.UserModel.IWorkbook Book { get; }

        internal static NPOI.SS.UserModel.IWorkbook Open(byte[] data)
        {
            return WorkbookFactory.Create(new MemoryStream(data));
        }

        public Worksheets Worksheets => new Worksheets(this);

        public Worksheets Sheets => Worksheets;

        public IWorksheet ActiveWorksheet => new Worksheet(this, Book.GetSheetAt(Book.ActiveSheetIndex));

        public byte[] SaveToMemory(FileFormat fileFormat)
        {
            var toXls = fileFormat == FileFormat.Excel8;
            var book = toXls == (Book is HSSFWorkbook) ? Book : WorkbookConverter.Convert(Book, toXls);
            var memory = new MemoryStream();
            book.Write(memory, true);
            return memory.ToArray();
        }

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            File.WriteAllBytes(fileName, SaveToMemory(fileFormat));
            this.fileName = fileName;
        }

        public void Save()
        {
            SaveAs(fileName, Book is HSSFWorkbook ? FileFormat.Excel8 : FileFormat.OpenXMLWorkbook);
        }

        public void Close()
        {
            Book.Close();
        }
    }
}
