/*
 * Selects the price used for progress without a contract, with Ninguno (0) as the default.
 */
namespace Opus.Control.Domain.PlanDeEjecucion
{
    public enum TipoPrecioAvanceSinContrato
    {
        Ninguno,
        ManoDeObra,
        Total
    }
}
