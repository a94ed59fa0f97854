/*
 * Currency modes for program amounts; four aliases equal Combinada at zero, and Usd equals
 * Extranjera at two.
 */
namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    public enum TipoDeMonedaImportesProgramas
    {
        Combinada,
        Nacional,
        Extranjera,
        DeUsuario = Combinada,
        TipoDefault = Combinada,
        Usd = Extranjera,
        MonedaBase = Combinada,
        MonedaProyectoPropuesta = Combinada,
    }
}
