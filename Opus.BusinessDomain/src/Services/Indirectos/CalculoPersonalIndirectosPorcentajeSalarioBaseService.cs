/*
 * Computes indirect personnel costs based on the base salary. It first runs the parent
 * recalculation, which fills SalarioBaseCotizacion, SumaPrestaciones and SalarioBasePeriodo. It
 * then derives employer contributions, statutory benefits, period amounts and totals from those
 * values. Office figures are scaled by PorcentajeParticipacion taken as a percentage; field
 * figures are not.
 */
namespace Opus.BusinessDomain.Services.Indirectos
{
    using JalreRex.Commons.Rounding;
    using Opus.BusinessDomain.Indirectos;
    using Opus.BusinessDomain.Propuesta;

    public class CalculoPersonalIndirectosPorcentajeSalarioBaseService : CalculoPersonalIndirectosService
    {
        /// <summary>
        /// Supplies the decimal count used to round TotalOficina and TotalCampo; no other amount
        /// here is rounded.
        /// </summary>
        private CalculosDecimalesInfo decimalesInfo;
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="configuracionIndirectos">Configuración de cálculo de indirectos</param>
        /// <param name="calculosDecimalesInfo"></param>
        public CalculoPersonalIndirectosPorcentajeSalarioBaseService(ConfiguracionCalculoIndirectos configuracionIndirectos, CalculosDecimalesInfo calculosDecimalesInfo)
            : base(configuracionIndirectos)
        {
            this.decimalesInfo = calculosDecimalesInfo;
        }

        /// <summary>
        /// Recalcula todos los valores relacionados con personal indirecto
        /// </summary>
        /// <param name="personalIndirecto">Objeto de personal indirecto</param>
        public override void RecalcularIndirecto(PersonalIndirecto personalIndirecto)
        {
            // Must run first, because every line below reads values that the parent has just
            // recomputed.
            base.RecalcularIndirecto(personalIndirecto);

            decimal salarioCotizacionMultPersonasMultDur = personalIndirecto.SumaPrestaciones * personalIndirecto.Duracion;
            personalIndirecto.CuotasPatronalesOficina = (salarioCotizacionMultPersonasMultDur * personalIndirecto.PersonasEnOficina) * personalIndirecto.PorcentajeParticipacion / 100;
            personalIndirecto.CuotasPatronalesCampo = salarioCotizacionMultPersonasMultDur * personalIndirecto.PersonasEnCampo;

            // This is the difference between the contribution salary and the base salary per unit,
            // times the duration. Example: a base of 100 with FactorSalarioBase 1.05 gives 105,
            // and 5 × 30 days = 150.
            decimal salarioRealMenosSalarioUnidadMultPersonasMultDur = (personalIndirecto.SalarioBaseCotizacion - personalIndirecto.SalarioBaseUnidad) * personalIndirecto.Duracion;

            personalIndirecto.PrestacionesDeLeyOficina = salarioRealMenosSalarioUnidadMultPersonasMultDur * personalIndirecto.PersonasEnOficina * personalIndirecto.PorcentajeParticipacion / 100;
            personalIndirecto.PrestacionesDeLeyCampo = salarioRealMenosSalarioUnidadMultPersonasMultDur * personalIndirecto.PersonasEnCampo;

            //Sueldos
            personalIndirecto.ImportePeriodoOficina = personalIndirecto.SalarioBasePeriodo * personalIndirecto.PersonasEnOficina; //( {SalarioBaseUnidad} * TipoDePeriodo... ) *{Personas oficina}
            personalIndirecto.ImporteParticipacionPeriodoOficina = personalIndirecto.ImportePeriodoOficina * personalIndirecto.PorcentajeParticipacion / 100;
            // Example: SalarioBaseUnidad 100, Duracion 30, 2 office people and 50% participation
            // give 100 × 30 × 2 × 50 / 100 = 3000, which is then rounded to the Costos decimals.
            personalIndirecto.TotalOficina = (personalIndirecto.SalarioBaseUnidad * personalIndirecto.Duracion * personalIndirecto.PersonasEnOficina * personalIndirecto.PorcentajeParticipacion / 100).Precision((int)decimalesInfo.Costos);

            personalIndirecto.ImportePeriodoCampo = personalIndirecto.SalarioBasePeriodo * personalIndirecto.PersonasEnCampo; //( {SalarioBaseUnidad} * TipoDePeriodo... ) *{Personas campo}
            // The field total has no participation factor, matching the unscaled field
            // contributions and benefits above.
            personalIndirecto.TotalCampo = (personalIndirecto.SalarioBaseUnidad * personalIndirecto.Duracion * personalIndirecto.PersonasEnCampo).Precision((int)decimalesInfo.Costos);
        }
    }
}
