/*
 * Adapts one resource from an activity's price analysis to IProgramableReportable, so report
 * services can read its dates, amounts and per-period distributions. The constructor picks, once,
 * the resource's daily, weekly, biweekly or monthly distribution dictionary that matches the
 * chosen periodicity and keeps it. Each distribution property then recomputes its result from that
 * dictionary through ServicioConversionDistribucion on every read, using the resource's price
 * figures and the settings in decInfo. The program-wide amount given at construction is used only
 * for percentages against the whole program.
 */
using System;
using System.Collections.Generic;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services;
using JalreRex.Domain;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.Control.AdministradorReportes.Reportes;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.PlanDeEjecucion;
using Periodicidad = Opus.Control.AdministradorReportes.Reportes.Periodicidad;

namespace Opus.Control.AdministradorReportes.Servicios {
    /// <summary>
    /// Recurso de un analisis de precios considerando la distribución de los recursos propios del precio unitario (a diferencia de otros adaptadores).
    /// </summary>
    public class RecursoProgramableAdapter : IProgramableReportable {

        private RecursoAnalizadoActividad recursoAnalizadoActividad;
        /// <summary>
        /// Holds the resource's per-period values for the periodicity picked in the constructor; a
        /// periodicity outside the four handled cases leaves it null.
        /// </summary>
        private IDictionary<DateTime, decimal> distribuciones;
        private ConfiguracionCalculos decInfo;
        /// <summary>
        /// Total amount of the whole program, used as the base for DistribucionPorcentajesATotal.
        /// </summary>
        private decimal importePrograma;


        internal RecursoProgramableAdapter(RecursoAnalizadoActividad recurso, Periodicidad periodicidad, ConfiguracionCalculos decInfo, decimal importePrograma) {
            if (recurso == null) throw new ArgumentNullException("recurso es nulo");
            if(decInfo == null) throw new Exception("decInfo es nulo");
            this.recursoAnalizadoActividad = recurso;
            this.decInfo = decInfo;
            this.importePrograma = importePrograma;            
            switch (periodicidad) {
                case Periodicidad.Diaria:
                    this.distribuciones = recurso.DistribucionCantidadPorDia;
                    break;
                case Periodicidad.Semanal:
                    this.distribuciones = recurso.DistribucionSemanal;
                    break;
                case Periodicidad.Quincenal:
                    this.distribuciones = recurso.DistribucionQuincenal;
                    break;
                case Periodicidad.Mensual:
                    this.distribuciones = recurso.DistribucionMensual;
                    break;
            }
        }

        /// <summary>
        /// Comes from the underlying Recurso, so adapters for the same resource in different
        /// activities report the same Oid.
        /// </summary>
        public int Oid {
            get { return this.recursoAnalizadoActividad.Recurso.Id; }
        }

        public bool EstaProgramada {
            get { return this.recursoAnalizadoActividad.EstaProgramada; }
        }

        public DateTime FechaInicio {
            get { return this.recursoAnalizadoActividad.FechaInicio; }
        }

        public DateTime FechaFin {
            get { return this.recursoAnalizadoActividad.FechaFin; }
        }

        /// <summary>
        /// Returns a new empty dictionary on each read, so resources report no interruptions.
        /// </summary>
        public IDictionary<DateTime, DateTime> InterrupcionesFechas {
            get { return new Dictionary<DateTime, DateTime>(); }
        }

        /// <summary>
        /// Recomputed on each read from the selected distribution, the resource's unit cost and
        /// matrix quantity, and the quantity setting in decInfo.
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionCantidades {
            get {
                return ServicioConversionDistribucion.ConvertirCantidades(this.distribuciones, recursoAnalizadoActividad.CostoUnitario, recursoAnalizadoActividad.CantidadEnMatriz, decInfo.CantidadesEnPlanDeEjecucion ); 
            }
        }

        public IDictionary<DateTime, decimal> DistribucionImportes {
            get {
                return ServicioConversionDistribucion.ConvertirAMontos(
                    this.distribuciones, 
                    recursoAnalizadoActividad.CostoUnitario, 
                    recursoAnalizadoActividad.Total,
                    decInfo.Costos,
                    decInfo.CantidadesEnPlanDeEjecucion); 
            }
        }

        /// <summary>
        /// Uses the resource's own Total as the base, whereas DistribucionPorcentajesATotal uses
        /// importePrograma for the same period values.
        /// </summary>
        public IDictionary<DateTime, decimal> DistribucionPorcentajes {
            get {
                return ServicioConversionDistribucion.ConvertirAPorcentajes(this.distribuciones, this.recursoAnalizadoActividad.Total, 8); 
            }
        }

        public IDictionary<DateTime, decimal> DistribucionPorcentajesATotal {
            get {
                return ServicioConversionDistribucion.ConvertirAPorcentajes(this.distribuciones, this.importePrograma, 8); 
            }
        }

        public decimal Importe {
            get { return recursoAnalizadoActividad.Total; }
        }

        /// <summary>
        /// Throws on every read, so report code using this adapter must not read EstaAvanzada or
        /// FechaFinAvanzada.
        /// </summary>
        public bool EstaAvanzada {
            get { throw new NotSupportedException(); }
        }

        public DateTime FechaFinAvanzada {
            get { throw new NotSupportedException(); }
        }
    }
}
