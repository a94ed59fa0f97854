/*
 * Event data that asks subscribers whether percentage units belong in the unit list; the inherited
 * Cancel lets them stop the popup.
 */
using System.ComponentModel;

namespace JalreRex.Commons.Utils
{
    public class EstablecerUnidadesDeMedidaEventArgs : CancelEventArgs
    {
        #region Fields

        private bool incluirUnidadesPorcentaje;

        #endregion

        #region Properties

        public bool IncluirUnidadesPorcentaje
        {
            get { return incluirUnidadesPorcentaje; }
            set { incluirUnidadesPorcentaje = value; }
        }

        #endregion
    }
}
