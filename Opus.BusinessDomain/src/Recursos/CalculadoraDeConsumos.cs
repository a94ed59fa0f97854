/*
 * Runs the consumption cost calculation for six fixed factors of an item's hourly cost. It turns
 * each factor's standby and idle percentages into fractions and passes them, with the decimal
 * settings, to the matching Consumo.
 */
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Recursos
{
    internal class CalculadoraDeConsumos
    {
        /// <summary>
        /// Each listed factor needs an entry in both equipo.Porcentajes and equipo.Consumos.
        /// Factors outside this list are not recalculated here.
        /// </summary>
        internal static void Calcular(CostoHorario equipo, RecalculoInfo recalculoInfo)
        {
            foreach (var factor in new[]
            {
                FactorDeCostoHorario.Combustible,
                FactorDeCostoHorario.CapacidadInstalada,
                FactorDeCostoHorario.Lubricante,
                FactorDeCostoHorario.Llantas,
                FactorDeCostoHorario.PiezasEspeciales,
                FactorDeCostoHorario.OtrasFuentesDeEnergia
            })
            {
                decimal porcentajeEnEspera = (equipo.Porcentajes[factor].EnEspera / 100M).Precision(recalculoInfo.DecimalesInfo.Porcentajes);
                decimal porcentajeInactivo = (equipo.Porcentajes[factor].Inactivo / 100M).Precision(recalculoInfo.DecimalesInfo.Porcentajes);

                equipo.Consumos[factor].CalcularCostos(porcentajeEnEspera, porcentajeInactivo, recalculoInfo.DecimalesInfo);
            }
        }
    }
}
