namespace Opus.BusinessDomain.Services.Indirectos
{
    using System;
    using Opus.BusinessDomain.Indirectos;
    using Opus.BusinessDomain.Propuesta;
    using JalreRex.Commons.Rounding;

    /// <summary>
    /// Servicio de cálcuo de indirectos de personal tomando en cuenta los factores de participación sobre sueldo base
    /// </summary>
    public abstract class CalculoPersonalIndirectosService
    {
        /// <summary>
        /// Configuración de cálculo de indirectos
        /// </summary>
        private ConfiguracionCalculoIndirectos configuracionIndirectos;

        /// <summary>
        /// Duración en días del periodo de pago
        /// </summary>
        private decimal diasPorPeriodo = 0.0M;

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="configuracionIndirectos">Configuración de cálculo de indirectos</param>
        public CalculoPersonalIndirectosService(ConfiguracionCalculoIndirectos configuracionIndirectos)
        {
            // The days per period are taken once here, so later changes to the configured period
            // type are not seen by this instance.
            this.configuracionIndirectos = configuracionIndirectos;
            CalculoIndirectosUtils helper = new CalculoIndirectosUtils();
            this.diasPorPeriodo = helper.ObtenerDuracionPeriodo(configuracionIndirectos.TipoDePeriodo);
        }

        /// <summary>
        /// Asigna el salario base de la unidad a un personal indirecto y recalcula
        /// </summary>
        /// <param name="personalIndirecto">Objeto personal indirecto</param>
        /// <param name="salarioBaseUnidad"></param>
        public void AsignarSalarioBaseUnidad(PersonalIndirecto personalIndirecto, decimal salarioBaseUnidad)
        {
            // Every setter writes one field and then recalculates, so derived values always match
            // the inputs just set.
            personalIndirecto.SalarioBaseUnidad = salarioBaseUnidad;
            this.RecalcularIndirecto(personalIndirecto);
        }

        /// <summary>
        /// Asigna el número de personas en oficina para el personal indirecto
        /// </summary>
        /// <param name="personalIndirecto">Objeto personal indirecto</param>
        /// <param name="personas">Número de personas que se emplean</param>
        public void AsignarPersonasEnOficina(PersonalIndirecto personalIndirecto, decimal personas)
        {
            personalIndirecto.PersonasEnOficina = personas;
            this.RecalcularIndirecto(personalIndirecto);
        }

        /// <summary>
        /// Asigna el número de personas en campo para el personal indirecto
        /// </summary>
        /// <param name="personalIndirecto">Objeto personal indirecto</param>
        /// <param name="personas">Número de personas que se emplean</param>
        public void AsignarPersonasEnCampo(PersonalIndirecto personalIndirecto, decimal personas)
        {
            personalIndirecto.PersonasEnCampo = personas;
            this.RecalcularIndirecto(personalIndirecto);
        }

        /// <summary>
        /// Asigna el rango deduración de un indirecto de personal
        /// </summary>
        /// <param name="personalIndirecto">Objeto personal indirecto</param>
        /// <param name="fechaInicio">Fecha de inicio de la duración del personal</param>
        /// <param name="fechaTermino">Fecha de termino de la duración del personal</param>
        /// <param name="periodos">Periodos que dura</param>
        /// <param name="duracion">Tiempo de aplicación del personal indirecto (CalculoIndirectosInfo.TipoDePeriodo)</param>
        public void AsignarFechas(PersonalIndirecto personalIndirecto, DateTime fechaInicio, DateTime fechaTermino, decimal periodos, decimal duracion)
        {
            // The periods argument is never stored; the period count is derived from Duracion
            // during recalculation.
            personalIndirecto.FechaInicio = fechaInicio;
            personalIndirecto.FechaTermino = fechaTermino;
            personalIndirecto.Duracion = duracion;
            this.RecalcularIndirecto(personalIndirecto);
        }

        /// <summary>
        /// Asigna el porcentaje de participación en el precio unitario de un personal indirecto
        /// </summary>
        /// <param name="personalIndirecto">Objeto personal indirecto</param>
        /// <param name="porcentajeParticipacion">Objeto porcentaje de participación que se aplica en el precio unitario</param>
        public void AsignarPorcentajeParticipacion(PersonalIndirecto personalIndirecto, decimal porcentajeParticipacion)
        {
            personalIndirecto.PorcentajeParticipacion = porcentajeParticipacion;
            this.RecalcularIndirecto(personalIndirecto);
        }

        public void AsignarFactorSalarioBaseCotizacion(PersonalIndirecto personalIndirecto, decimal fsbc)
        {
            personalIndirecto.FactorSalarioBase = fsbc;
            this.RecalcularIndirecto(personalIndirecto);
        }

        public virtual void AsignarFactorCuotasPatronales(PersonalIndirecto personalIndirecto, decimal factorCuotasPatronales)
        {
            personalIndirecto.ObligacionObreroPatronal = factorCuotasPatronales;
            this.RecalcularIndirecto(personalIndirecto);
        }

        public virtual void AsignarFactorSalarioGravable(PersonalIndirecto personalIndirecto, decimal factorSalarioGravable)
        {
            personalIndirecto.FactorSalarioGravable = factorSalarioGravable;
            this.RecalcularIndirecto(personalIndirecto);
        }

        /// <summary>
        /// Derives the shared salary values in order: contribution salary, then benefits, then real
        /// salary; each step reads the one before.
        /// </summary>
        public virtual void RecalcularIndirecto(PersonalIndirecto personalIndirecto)
        {
            // Duracion is converted to an integer first, so a fractional duration rounds to the
            // nearest whole value before periods are counted.
            personalIndirecto.Periodos = new CalculoIndirectosUtils().ObtenerNumeroDePeriodos(Convert.ToInt32(personalIndirecto.Duracion), this.configuracionIndirectos.TipoDePeriodo).Precision(2);
            personalIndirecto.SalarioBaseCotizacion = personalIndirecto.SalarioBaseUnidad * personalIndirecto.FactorSalarioBase;
            personalIndirecto.SumaPrestaciones = personalIndirecto.SalarioBaseCotizacion * personalIndirecto.ObligacionObreroPatronal;
            // With factor 1.2 and obligation 0.3 on base 100: contribution 120, benefits 36, real
            // 156, FSR 1.56.
            personalIndirecto.SalarioRealUnidad = personalIndirecto.SalarioBaseCotizacion + personalIndirecto.SumaPrestaciones;
            // A zero base salary gives FSR zero instead of a division by zero.
            if (personalIndirecto.SalarioBaseUnidad != 0.0M)
            {
                personalIndirecto.FSR = personalIndirecto.SalarioRealUnidad / personalIndirecto.SalarioBaseUnidad;
            }
            else
            {
                personalIndirecto.FSR = decimal.Zero;
            }

            // Period salary is the unit salary times the days in one pay period.
            personalIndirecto.SalarioBasePeriodo = personalIndirecto.SalarioBaseUnidad * this.diasPorPeriodo;
            personalIndirecto.SalarioRealPeriodo = personalIndirecto.SalarioRealUnidad * this.diasPorPeriodo;
        }
    }
}
