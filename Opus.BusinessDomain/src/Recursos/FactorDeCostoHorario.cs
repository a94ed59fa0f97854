/*
 * Hourly-cost factors: Ninguno zero, Depreciacion through OtrosCargosFijos one to six, Combustible
 * through OtrasFuentesDeEnergia seven to thirteen, Operacion fourteen.
 */
namespace Opus.BusinessDomain.Recursos
{
    public enum FactorDeCostoHorario
    {
        Ninguno,

        Depreciacion,

        Inversion,

        Seguros,

        Mantenimiento,

        Almacenamiento,

        OtrosCargosFijos,

        Combustible,

        Lubricante,

        Llantas,

        PiezasEspeciales,

        CapacidadInstalada,

        OtrosConsumos,

        OtrasFuentesDeEnergia,

        Operacion
    }
}
