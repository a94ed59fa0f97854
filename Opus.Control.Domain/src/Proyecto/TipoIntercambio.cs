/*
 * Says whether an exchange is a Requisicion (fixed at 0) or a Surtido (1).
 */
namespace Opus.Control.Domain.Proyecto
{
    public enum TipoIntercambio
    {
        Requisicion = 0,
        Surtido
    }
}
