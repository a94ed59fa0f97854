/*
 * Computes indirect personnel costs based on the real salary. The parent recalculation sets
 * SalarioRealUnidad, which is the contribution salary plus SumaPrestaciones, and
 * SalarioRealPeriodo. The separate contribution and benefit fields are then set to zero, and the
 * period amounts and totals use the real-salary values. Office figures are scaled by the
 * participation percentage; field figures are not.
 */
namespace Opus.BusinessDomain.Services.Indirectos
{
    using JalreRex.Commons.Rounding;
    using Opus.BusinessDomain.Indirectos;
    using Opus.BusinessDomain.Propuesta;

    public class CalculoPersonalIndirectosPorcentajeSalarioReal : CalculoPersonalIndirectosService
    {
        /// <summary>
        /// Supplies the decimal count used only to round the two totals.
        /// </summary>
        private CalculosDecimalesInfo decimalesInfo;
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="configuracionIndirectos">Configuración de indirectos</param>
        /// <param name="calculosDecimalesInfo"></param>
        public CalculoPersonalIndirectosPorcentajeSalarioReal(ConfiguracionCalculoIndirectos configuracionIndirectos, CalculosDecimalesInfo calculosDecimalesInfo)
            : base(configuracionIndirectos)
        {
            this.decimalesInfo = calculosDecimalesInfo;
        }

        /// <summary>
        /// Recalcula todos los valores relacionados con personal indirecto
        /// </summary>
        /// <param name="personalIndirecto"></param>
        public override void RecalcularIndirecto(PersonalIndirecto personalIndirecto)
        {
            base.RecalcularIndirecto(personalIndirecto);

            // These four fields are zeroed on every recalculation, so no earlier value in them
            // survives.
            personalIndirecto.CuotasPatronalesOficina = 0.0M;
            personalIndirecto.CuotasPatronalesCampo = 0.0M;

            personalIndirecto.PrestacionesDeLeyOficina = 0.0M;
            personalIndirecto.PrestacionesDeLeyCampo = 0.0M;

            //Sueldos
            personalIndirecto.ImportePeriodoOficina = personalIndirecto.SalarioRealPeriodo * personalIndirecto.PersonasEnOficina; //( {SalarioRealUnidad} * TipoDePeriodo... ) *{Personas oficina}
            personalIndirecto.ImporteParticipacionPeriodoOficina = personalIndirecto.ImportePeriodoOficina * personalIndirecto.PorcentajeParticipacion / 100;
            // The percentage is divided first. Example: SalarioRealUnidad 120, Duracion 30, 2
            // office people and 50% give 120 × 30 × 2 × 0.5 = 3600 before rounding.
            personalIndirecto.TotalOficina = (personalIndirecto.SalarioRealUnidad * personalIndirecto.Duracion * personalIndirecto.PersonasEnOficina * (personalIndirecto.PorcentajeParticipacion / 100)).Precision((int)decimalesInfo.Costos);

            personalIndirecto.ImportePeriodoCampo = personalIndirecto.SalarioRealPeriodo * personalIndirecto.PersonasEnCampo; //( {SalarioRealUnidad} * TipoDePeriodo... ) *{Personas campo}
            // Same formula as the office total but without the participation factor.
            personalIndirecto.TotalCampo = (personalIndirecto.SalarioRealUnidad * personalIndirecto.Duracion * personalIndirecto.PersonasEnCampo).Precision((int)decimalesInfo.Costos);
        }
    }
}
