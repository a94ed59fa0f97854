/*
 * Marks a change-order component as Agregada (0) or Modificada (1).
 */
namespace Opus.Control.Domain.Contratos
{
    public enum TipoComponenteOrdenDeCambio
    {
        Agregada, Modificada
    }
}
