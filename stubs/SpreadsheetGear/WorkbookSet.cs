// Stand-in for SpreadsheetGear: a set of workbooks; GetLock/ReleaseLock give one thread at a time the use of them.
using System.Threading;

namespace SpreadsheetGear
{
    class WorkbookSet : IWorkbookSet
    {
        public WorkbookSet()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; }

        public void GetLock()
        {
            Monitor.Enter(this);
        }

        public void ReleaseLock()
        {
            Monitor.Exit(this);
        }
    }
}
