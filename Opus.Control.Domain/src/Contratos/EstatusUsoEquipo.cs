/*
 * Tracks equipment use: EnUso (0, the default) or Finalizado (1).
 */
namespace Opus.Control.Domain.Contratos
{
    public enum EstatusUsoEquipo
    {
        EnUso,
        Finalizado
    }
}
