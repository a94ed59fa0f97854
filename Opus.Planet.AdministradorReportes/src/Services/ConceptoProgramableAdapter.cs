using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;
using System;
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Adapta un concepto (RenglonDePresupuesto) para programar 
    /// usando la interfaz IProgramableReportable
    /// </summary>
    internal class ConceptoProgramableAdapter : IProgramableReportable
    {
        /// <summary>
        /// The adapter holds a reference to the line item and reads it on every property access, so
        /// changes to the line item after construction show up in the report.
        /// </summary>
        private RenglonDePresupuesto concepto;
        private IDictionary<DateTime, decimal> distribuciones;

        private CalculosDecimalesInfo decInfo;
        private decimal importePresupuesto;

        /// <summary>
        /// Crea el adaptador del concepto para programar usando la interfaz IProgramableReportable
        /// </summary>
        /// <param name="concepto">Concepto a adaptar</param>
        /// <param name="periodicidad">Periodicidad de las distribuciones</param>
        /// <param name="decInfo">Información de decimales para los cálculos</param>
        /// <param name="importePresupuesto">Monto total del presupuesto</param>
        internal ConceptoProgramableAdapter(RenglonDePresupuesto concepto, Periodicidad periodicidad, CalculosDecimalesInfo decInfo, decimal importePresupuesto)
        {
            if (concepto == null)
                throw new ArgumentNullException("concepto es nulo");

            if (decInfo == null)
                throw new Exception("decInfo es nulo");

            this.concepto = concepto;
            this.decInfo = decInfo;
            this.importePresupuesto = importePresupuesto;

            // An unknown periodicity leaves distribuciones null, and every distribution property
            // then passes null to the conversion service.
            switch (periodicidad)
            {
                case Periodicidad.Diario:
                    distribuciones = concepto.DistribucionDiaria;
                    break;
                case Periodicidad.Semanal:
                    distribuciones = concepto.DistribucionSemanal;
                    break;
                case Periodicidad.Quincenal:
                    distribuciones = concepto.DistribucionQuincenal;
                    break;
                case Periodicidad.Mensual:
                    distribuciones = concepto.DistribucionMensual;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Oid del concepto a programar
        /// </summary>
        public int Oid
        {
            get { return concepto.Oid; }
        }

        /// <summary>
        /// Valor que indica si ya fue usado en alguna otra programación
        /// </summary>
        public bool EstaProgramada
        {
            get { return concepto.EstaProgramada; }
        }

        /// <summary>
        /// Indica si la última vez que se programó, se hizo el cálculo de distribución usando los rendimientos
        /// </summary>
        public bool ProgramaSegunRendimiento
        {
            get { return concepto.ProgramaSegunRendimiento; }
        }

        /// <summary>
        /// Unidades ejecutoras del concepto
        /// </summary>
        public decimal UEjecutoras
        {
            get { return concepto.UEjecutoras; }
        }

        /// <summary>
        /// Fecha de inicio del concepto
        /// </summary>
        public DateTime FechaInicio
        {
            get { return concepto.FechaInicio; }
        }

        /// <summary>
        /// Fecha de fin del concepto como se visualiza en la programación, considerando interrupciones
        /// </summary>
        public DateTime FechaFin
        {
            get { return concepto.FechaFin; }
        }

        /// <summary>
        /// Diccionario de fechas para las interrupciones.
        /// Clave: Fecha de inicio
        /// Valor: Fecha de termino
        /// Estas fechas son limitadas a la fecha de inicio y fin del concepto
        /// </summary>
        public IDictionary<DateTime, DateTime> InterrupcionesFechas
        {
            get { return concepto.InterrupcionesFechas; }
        }

        /// <summary>
        /// Distribución de Cantidades programadas
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionCantidades
        {
            get { return distribuciones; }
        }

        /// <summary>
        /// Distribución del Importe programado
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionImportes
        {
            get
            {
                // Only Concepto rows have a meaningful unit price, so other row types pass 1 and
                // their distribution values are taken as amounts already.
                if (concepto.Tipo == TipoDeRenglonPresupuesto.Concepto)
                    return ServicioConversionDistribucion.ConvertirAMontos(
                        distribuciones, concepto.PrecioUnitario, concepto.TotalProgramado, (int)decInfo.Costos, (int)decInfo.CantidadesEnPresupuesto);

                return ServicioConversionDistribucion.ConvertirAMontos(
                    distribuciones, 1, concepto.TotalProgramado, (int)decInfo.Costos, (int)decInfo.CantidadesEnPresupuesto);
            }
        }

        /// <summary>
        /// Distribución de las cantidades programadas como porcentaje de 
        /// la cantidad presupuestada
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionPorcentajes
        {
            get
            {
                // Concepto rows are measured against the budgeted quantity; other row types are
                // measured against their total, since their distribution holds amounts.
                if (concepto.Tipo == TipoDeRenglonPresupuesto.Concepto)
                    return ServicioConversionDistribucion.ConvertirAPorcentajes(distribuciones, concepto.Cantidad, 8);

                return ServicioConversionDistribucion.ConvertirAPorcentajes(distribuciones, concepto.Total, 8);
            }
        }

        /// <summary>
        /// Distribución del importe programado como porcentaje del 
        /// importe del concepto (TotalProgramado)
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionPorcentajesATotal
        {
            get
            {
                IDictionary<DateTime, decimal> montosProgramados;

                // This repeats the DistribucionImportes logic, so both must change together or the
                // two percentage views will stop agreeing.
                if (concepto.Tipo == TipoDeRenglonPresupuesto.Concepto)
                    montosProgramados = ServicioConversionDistribucion.ConvertirAMontos(
                        distribuciones, concepto.PrecioUnitario, concepto.TotalProgramado, 
                        (int)decInfo.Costos, (int)decInfo.CantidadesEnPresupuesto);
                else
                    montosProgramados =  ServicioConversionDistribucion.ConvertirAMontos(
                        distribuciones, 1, concepto.TotalProgramado, 
                        (int)decInfo.Costos, (int)decInfo.CantidadesEnPresupuesto);

                // The share of the line item in the budget is forced to 0 when the budget total is
                // 0, which avoids a DivideByZeroException. For example, 250 out of 1000 gives
                // 0.25.
                return ServicioConversionDistribucion.ConvertirAPorcentajesSobreTotal(
                    montosProgramados, 
                    this.importePresupuesto, 
                    (this.importePresupuesto != 0) ? 
                        concepto.TotalProgramado / this.importePresupuesto : 0, 
                    8);
            }
        }


        /// <summary>
        /// Importe total del concepto a programar
        /// </summary>
        public decimal Importe
        {
            get { return concepto.Total; }
        }

        /// <summary>
        /// No soportado para conceptos programables
        /// </summary>
        public bool EstaAvanzada
        {
            // Callers that enumerate every member of IProgramableReportable must skip this
            // property, or they get a NotSupportedException.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// No soportado para conceptos programables
        /// </summary>
        public DateTime FechaFinAvanzada
        {
            get { throw new NotSupportedException(); }

        }
    }
}
