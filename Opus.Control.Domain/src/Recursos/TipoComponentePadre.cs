/*
 * Says whether a component's parent is a Recurso (0) or a Tarea (1).
 */
namespace Opus.Control.Domain.Recursos
{
    public enum TipoComponentePadre
    {
        Recurso,
        Tarea
    }
}
