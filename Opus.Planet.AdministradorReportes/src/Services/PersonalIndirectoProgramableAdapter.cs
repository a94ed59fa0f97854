using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services;
using Opus.BusinessDomain.Indirectos.DTOS;
using Opus.BusinessDomain.Propuesta;
using Opus.Planet.AdministradorReportes.Reportes;
using Periodicidad = JalreRex.Commons.Data.Programacion.Periodicidad;
using System;
using System.Collections.Generic;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Adapta el personal indirecto programado para reportarse 
    /// usando la interfaz IProgramableReportable
    /// </summary>
    internal class PersonalIndirectoProgramableAdapter : IProgramableReportable
    {
        private PersonalEnIndirecto personalIndirecto;
        private IDictionary<DateTime, decimal> distribuciones;

        private CalculosDecimalesInfo decInfo;
        private decimal importeTotal;

        /// <summary>
        /// This sets whether DistribucionCantidades reports wage days or headcount; amounts and
        /// percentages ignore it.
        /// </summary>
        private TipoCantidades tipoCantidades;

        /// <summary>
        /// Crea el adaptador del personal en indirecto
        /// </summary>
        /// <param name="personalIndirecto">Personal en indirecto a adaptar</param>
        /// <param name="periodicidad">Periodicidad de las distribuciones</param>
        /// <param name="tipoCantidades">Tipo de cantidades a mostrar en el reporte</param>
        /// <param name="decInfo">Información de decimales para los cálculos</param>
        /// <param name="importeTotal">Monto total del presupuesto</param>
        internal PersonalIndirectoProgramableAdapter(PersonalEnIndirecto personalIndirecto, Periodicidad periodicidad, TipoCantidades tipoCantidades, CalculosDecimalesInfo decInfo, decimal importeTotal)
        {
            if (personalIndirecto == null)
                throw new ArgumentNullException("concepto es nulo");

            if (decInfo == null)
                throw new Exception("decInfo es nulo");

            this.personalIndirecto = personalIndirecto;
            this.tipoCantidades = tipoCantidades;
            this.decInfo = decInfo;
            this.importeTotal = importeTotal;

            // An unknown periodicity leaves distribuciones null. Daily mode reads
            // CantidadesPorDia, not a Distribucion property.
            switch (periodicidad)
            {
                case Periodicidad.Diario:
                    this.distribuciones = personalIndirecto.CantidadesPorDia;
                    break;
                case Periodicidad.Semanal:
                    this.distribuciones = personalIndirecto.DistribucionSemanal;
                    break;
                case Periodicidad.Quincenal:
                    this.distribuciones = personalIndirecto.DistribucionQuincenal;
                    break;
                case Periodicidad.Mensual:
                    this.distribuciones = personalIndirecto.DistribucionMensual;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Oid del personal a programar
        /// </summary>
        public int Oid
        {
            get { return personalIndirecto.Oid; }
        }

        /// <summary>
        /// Valor que indica si el personal ya fue usado en alguna otra programación
        /// </summary>
        public bool EstaProgramada
        {
            get { return personalIndirecto.EstaProgramada; }
        }

        /// <summary>
        /// Fecha de inicio del personal
        /// </summary>
        public DateTime FechaInicio
        {
            get { return personalIndirecto.FechaInicio; }
        }

        /// <summary>
        /// Fecha de fin del personal
        /// </summary>
        public DateTime FechaFin
        {
            get { return personalIndirecto.FechaTermino; }
        }

        /// <summary>
        /// Siempre se agregan sin interrupciones.
        /// </summary>
        public IDictionary<DateTime, DateTime> InterrupcionesFechas
        {
            // A new empty dictionary is returned on every read, so callers that add entries to it
            // have no effect on the staff record.
            get { return new Dictionary<DateTime, DateTime>(); }
        }

        /// <summary>
        /// Distribución de los salarios programados o personas
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionCantidades
        {
            get
            {
                // In Jornales mode the quantities are rescaled with the real unit wage and
                // Jornadas at matrix quantity precision. Otherwise they are converted to a number
                // of persons.
                if (tipoCantidades == TipoCantidades.Jornadas)
                    return ServicioConversionDistribucion.ConvertirCantidades(distribuciones, personalIndirecto.SalarioRealUnidad, personalIndirecto.Jornadas, (int)decInfo.CantidadesEnMatrices);
                else
                    return (IDictionary<DateTime, decimal>)ServicioConversionDistribucion.ConvertirANumeroPersonas(distribuciones, personalIndirecto.Personas);
            }
        }

        /// <summary>
        /// Distribución de los importes programados
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionImportes
        {
            get
            {
                // Staff amounts use matrix quantity decimals, not budget quantity decimals as line
                // items do.
                return ServicioConversionDistribucion.ConvertirAMontos(distribuciones, personalIndirecto.SalarioRealUnidad, personalIndirecto.Importe, (int)decInfo.Costos,(int)decInfo.CantidadesEnMatrices);
            }
        }

        /// <summary>
        /// Distribución del salarios programados como porcentaje de 
        /// la cantidad presupuestada
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionPorcentajes
        {
            get
            {
                // The percentages are always taken over Jornadas, whatever tipoCantidades is set
                // to.
                return ServicioConversionDistribucion.ConvertirAPorcentajes(distribuciones, personalIndirecto.Jornadas, 8);
            }
        }

        /// <summary>
        /// Distribución del importe programado como porcentaje del 
        /// importe total
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionPorcentajesATotal
        {
            get
            {
                // This reuses DistribucionImportes, so it recomputes the amounts on every read.
                // The share is 0 when importeTotal is 0, which avoids division by zero.
                return ServicioConversionDistribucion.ConvertirAPorcentajesSobreTotal(this.DistribucionImportes,
                    this.importeTotal,
                    (this.importeTotal != 0) ? personalIndirecto.Importe / this.importeTotal : 0,
                    8);
            }
        }

        /// <summary>
        /// Importe total programable
        /// </summary>
        public decimal Importe
        {
            get { return personalIndirecto.Importe; }
        }

        /// <summary>
        /// Solo programable. No soportado
        /// </summary>
        public bool EstaAvanzada
        {
            // Callers that enumerate every member of IProgramableReportable must skip this
            // property, or they get a NotSupportedException.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Solo programable. No soportado
        /// </summary>
        public DateTime FechaFinAvanzada
        {
            get { throw new NotSupportedException(); }

        }
    }
}
