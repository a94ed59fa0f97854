using System;

namespace JalreRex.Windows.Commons
{
    /// <summary>
    /// Clase que permite establecer de modo temporal el cursor del sistema a uno de espera
    /// 
    /// Su uso es como sigue:
    /// 
    /// using ( WaitCursor wc = new WaitCursor() )
    /// {
    ///     hacerLoQueSea();
    /// }
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private System.Windows.Forms.Cursor currentCursor;
        /// <summary>
        /// Remembers the cursor that was current on entry so Dispose can restore it, which lets
        /// nested wait cursors unwind in order.
        /// </summary>
        public WaitCursor() 
        { 
            currentCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        }
        public void Dispose() 
        { 
            // Restores the saved cursor even if it was not the wait cursor, so a second Dispose
            // call simply sets it again.
            System.Windows.Forms.Cursor.Current = currentCursor;
        }
    }
}
