/*
 * Selects which quantity a yield calculation solves for: Consumo (0), Rendimiento (1) or Duracion
 * (2).
 */
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Recursos
{
    public enum TipoCalculoRendimiento
    {
        Consumo,
        Rendimiento,
        Duracion
    }
}
