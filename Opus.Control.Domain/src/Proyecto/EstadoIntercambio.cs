/*
 * Tracks an exchange record. Creado is fixed at 0, then EnEspera and Procesado follow.
 */
namespace Opus.Control.Domain.Proyecto
{
    public enum EstadoIntercambio
    {
        Creado = 0,
        EnEspera,
        Procesado
    }
}
