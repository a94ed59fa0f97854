/*
 * Lists how quantities of indivisible resources are adjusted: Redondear (0), HaciaArriba or
 * HaciaAbajo.
 */
namespace Opus.Control.Domain.Proyecto
{
    public enum TipoAjusteRecursosIndivisibles
    {
        Redondear, HaciaArriba, HaciaAbajo
    }
}
