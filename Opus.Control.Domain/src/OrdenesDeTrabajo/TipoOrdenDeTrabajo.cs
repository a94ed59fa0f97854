/*
 * Says whether a work order comes from a contract (0) or from additives (1).
 */
namespace Opus.Control.Domain.OrdenesDeTrabajo
{
    public enum TipoOrdenDeTrabajo
    {
        PorContrato,
        PorAditivas
    }
}
