using System;
using System.Windows.Forms;

namespace JalreRex.Presentation
{
    /// <summary>
    /// Shows the wait cursor from its creation until it is disposed.
    /// </summary>
    public class WaitCursorUtil : IDisposable
    {
        public WaitCursorUtil()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}
