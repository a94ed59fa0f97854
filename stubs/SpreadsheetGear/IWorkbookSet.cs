// Stand-in for SpreadsheetGear: a set of workbooks used under one lock.
namespace SpreadsheetGear
{
    public interface IWorkbookSet
    {
        Workbooks Workbooks { get; }

        void GetLock();

        void ReleaseLock();
    }
}
