/*
 * Central office calculation mode: Anualizado zero, Porcentaje one.
 */
namespace Opus.BusinessDomain.Propuesta
{
    public enum TipoDeCalculoOficinaCentral
    {
        Anualizado,

        Porcentaje
    }
}
