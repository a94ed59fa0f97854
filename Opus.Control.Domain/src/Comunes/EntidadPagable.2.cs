using Jalrerex.Commons.Data.Atributos;
using JalreRex.Domain;

namespace Opus.Control.Domain.Comunes
{
    /// <summary>
    /// Implemetación base de una anotación de pago
    /// </summary>
    public abstract class EntidadPagable : Entity, IPagable
    {

        #region Propiedades

        /// <summary>
        /// Monto total que se debera pagar por esta composición
        /// </summary>
        public virtual decimal Monto { get; set; }

        /// <summary>
        /// El monto total pagado a los subcomponentes
        /// </summary>
        public virtual decimal MontoPagado { get; protected set; }

        /// <summary>
        /// El monto total que queda pendiente de pagar
        /// </summary>
        public virtual decimal MontoPendiente
        {
            // Can be negative when more has been paid than Monto; with Monto 100 and MontoPagado
            // 120 the result is -20.
            get { return this.Monto - this.MontoPagado; }
        }

        /// <summary>
        /// Propiedad derivada que indica el estatus del pago de esta
        /// composición
        /// </summary>
        public virtual EstatusPago EstatusPago
        {
            // Overpayment counts as Pagado, so with Monto 100, MontoPagado 100 or 120 gives Pagado
            // and 99.99 gives NoPagado; a zero Monto counts as Pagado at once.
            get { return this.MontoPagado < this.Monto ? EstatusPago.NoPagado : EstatusPago.Pagado; }
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Constructor de inicialización.
        /// </summary>
        protected EntidadPagable()
            : base()
        {
        }

        #endregion

    }
}
