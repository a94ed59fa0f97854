using System;
using System.Windows.Forms;

namespace JalreRex.Gui
{
    /// <summary>
    /// Utilizado para que el cursor se muestre con una clepsidra mientras
    /// se realiza alguna operación al pulsar un botón, etc
    /// Example: 80
    /// using(new WaitCursor())
    /// {
    /// Codigo que puede durar mucho es teimpo
    /// }
    /// El cursor se muestra como una clepsidra sólo mientras dura el using (solo código que está en llaves)
    /// </summary>
    public class WaitCursor : IDisposable
    {
        /// <summary>
        /// The cursor that was in effect before construction. Dispose puts it back.
        /// </summary>
        private Cursor currentCursor;
        
        /// <summary>
        /// Guarda el cursor actual y muestra el de espera
        /// </summary>
        public WaitCursor()
        {
            currentCursor = Cursor.Current;
            // Cursor.Current lasts only until the message loop resets it, so the long work must
            // run inside the using block on the same thread.
            Cursor.Current = Cursors.WaitCursor;
        }

        #region IDisposable Members
        /// <summary>
        /// Devuelve el cursor al anterior
        /// </summary>
        public void Dispose()
        {
            Cursor.Current = currentCursor;
        }

        #endregion

    }
}
