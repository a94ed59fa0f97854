// Stand-in for SpreadsheetGear: a workbook.
namespace SpreadsheetGear
{
    public interface IWorkbook
    {
        Worksheets Worksheets { get; }

        Worksheets Sheets { get; }

        IWorksheet ActiveWorksheet { get; }

        byte[] SaveToMemory(FileFormat fileFormat);

        void SaveAs(string fileName, FileFormat fileFormat);

        void Save();

        void Close();
    }
}
