/*
 * Says whether a contract's requisitions go by work order (0) or by contract (1).
 */
namespace Opus.Control.Domain.Contratos
{
    public enum TipoRequisicionDelContrato
    {
        PorOrdenDeTrabajo,
        PorContrato
    }
}
