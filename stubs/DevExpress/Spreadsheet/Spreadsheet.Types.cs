// Stand-in for DevExpress DevExpress.Spreadsheet (not served here): the members this program calls.
using System;

namespace DevExpress.Spreadsheet
{
    public class Workbook { }
    public enum DocumentFormat { }
}
