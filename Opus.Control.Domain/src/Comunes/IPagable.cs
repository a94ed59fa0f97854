/*
 * Describes a payable item. Clave and Monto can be set, while MontoPagado, MontoPendiente and
 * EstatusPago are read-only through this interface.
 */
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Comunes
{
    public interface IPagable
    {
        string Clave { get; set; }
        decimal Monto { get; set; }
        decimal MontoPagado { get; }
        decimal MontoPendiente { get; }
        EstatusPago EstatusPago { get; }
    }
}
