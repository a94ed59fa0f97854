/*
 * Event data pairing a report with a SpreadsheetGear range; both are set once by the constructor
 * and have private setters, so outside code can only read them.
 */
using System;


namespace JalreRex.Commons.Services.Reporting.Custom
{
    public class BeforeProcessCellEventArgs : EventArgs
    {
        public BeforeProcessCellEventArgs(ReportTelrovikBase report, SpreadsheetGear.IRange cell)
        {
            Report = report;
            Cell = cell;
        }
        public ReportTelrovikBase Report { get; private set; }

        public SpreadsheetGear.IRange Cell { get; private set; }
    }
}
