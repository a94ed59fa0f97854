/*
 * Lets a component point back to its parent IDesglosable through a settable EntidadPadre, pairing
 * with the parent's Componentes list.
 */
namespace Opus.Control.Domain
{
    public interface IComponente {
        Comunes.IDesglosable EntidadPadre { get; set; }
    }
}
