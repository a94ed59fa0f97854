/*
 * Abstract base holding a payable total and a paid amount, from which the outstanding balance and
 * payment status are derived.
 */
using JalreRex.Domain;

namespace Opus.Control.Domain.Comunes
{
    public abstract class EntidadPagable : Entity, IPagable
    {
        private decimal monto;
        private decimal montoPagado;
        protected bool tienePagosConfirmados;

        public virtual decimal Monto
        {
            get { return monto; }
            set { monto = value; }
        }

        public virtual decimal MontoPagado
        {
            get { return montoPagado; }
            protected set { montoPagado = value; }
        }

        public virtual decimal MontoPendiente
        {
            get { return this.Monto - this.MontoPagado; }
        }

        /// <summary>
        /// The status is Pendiente while tienePagosConfirmados is false, whatever has been paid.
        /// Otherwise it is Pagado when the balance is zero or below (Monto 100 and MontoPagado 120
        /// give -20), and ParcialmentePagado when the balance is positive (100 and 40 give 60).
        /// </summary>
        public virtual EstatusPago EstatusPago
        {
            get
            {
                if (!tienePagosConfirmados)
                {
                    return EstatusPago.Pendiente;
                }

                return MontoPendiente <= 0 ? EstatusPago.Pagado : EstatusPago.ParcialmentePagado;
            }
        }
    }
}
