using System;
using System.Collections.Generic;
using JalreRex.Domain;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.EstructuraDeOrganizacion;

namespace Opus.Control.Domain.ExplosionDeRecursos
{
    /// <summary>
    /// Representa la cantidad de un recurso está analizado y ligado a un recurso programable determinado
    /// </summary>
    public class RecursoAnalizadoActividad : RecursoAnalizado, ITreeEntity, IEntityDTO, IComparable<RecursoAnalizadoActividad> 
    {
        #region Attributes
        private TipoRenglon tipoRenglon;

        private bool estaProgramada;

        private double esfuerzo;

        private DateTime fechaDeActualizacion;

        private int tipoRecursoNumerico;

        private DateTime fechaInicio;

        private DateTime fechaFin;

        private IDictionary<Tarea, decimal> actividadesDondeSeUsa;

        /// <summary>
        /// The keys are dates. A DateTime that carries a time of day is a different key from the
        /// same date at midnight, so the daily, weekly, fortnightly and monthly maps only line up
        /// if every key is normalised the same way.
        /// </summary>
        private IDictionary<DateTime, decimal> distribucionPorDia;

        private IDictionary<DateTime, decimal> distribucionCantidadPorDia;

        private IDictionary<DateTime, decimal> distribucionSemanal;

        private IDictionary<DateTime, decimal> distribucionQuincenal;

        private IDictionary<DateTime, decimal> distribucionMensual;

        private IDictionary<DateTime, decimal> columnaTemporalDistribuciones;

        private IDictionary<DateTime, decimal> columnaTemporalDistribuciones2;

        private IDictionary<DateTime, decimal> columnaTemporalDistribuciones3;

        /// <summary>
        /// Held as decimal, like the other quantities and day counts, so sums across activities do
        /// not pick up binary rounding. Esfuerzo is the exception and is a double.
        /// </summary>
        private decimal relativoDeContrato;

        private decimal cantidadSinBodega;

        private decimal diasTrabajables;

        private decimal diasCalendario;

        private IDictionary<VistaTarea, decimal> actividadesDondeSeUsaVista;

        private int nivel;

        private int leftIndex;

        private int rightIndex;

        /// <summary>
        /// This field is separate from tipoRenglon. TipoRenglon is set to Item in the constructor,
        /// but Tipo keeps the enum default until it is assigned, so the two can differ.
        /// </summary>
        private TipoRenglon tipo;

        private ITreeEntity padre;

        private string workBreakdownStructure;
        #endregion

        #region Constructors and Parsers
        /// <summary>
        /// Crea una instancia de tipo RecursoAnalizadoActividad
        /// </summary>
        public RecursoAnalizadoActividad()
        {
            // The start date begins far in the future and the end date far in the past, so the
            // first real activity date compared against them replaces both. While no activity has
            // been applied, FechaInicio is later than FechaFin, so a span read from these two
            // values before any activity is applied comes out negative.
            this.FechaInicio = new DateTime(2200, 1, 1);
            this.FechaFin = new DateTime(1980, 1, 1);
            this.EstaProgramada = true;
            this.TipoRenglon = TipoRenglon.Item;
            // Every distribution and usage dictionary is created empty here, so callers can add
            // entries without a null check. ColumnaTemporalDistribuciones2 and
            // ColumnaTemporalDistribuciones3 are not created and stay null until they are
            // assigned.
            this.DistribucionPorDia = new Dictionary<DateTime, decimal>();
            this.DistribucionCantidadPorDia = new Dictionary<DateTime, decimal>();
            this.DistribucionSemanal = new Dictionary<DateTime, decimal>();
            this.DistribucionQuincenal = new Dictionary<DateTime, decimal>();
            this.DistribucionMensual = new Dictionary<DateTime, decimal>();
            // Keyed by Tarea, so each activity appears at most once. Using the same activity again
            // must update its existing quantity rather than add a second entry.
            this.ActividadesDondeSeUsa = new Dictionary<Tarea, decimal>();
            this.ColumnaTemporalDistribuciones = new Dictionary<DateTime, decimal>();
            this.ActividadesDondeSeUsaVista = new Dictionary<VistaTarea, decimal>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Obtiene o establece el valor que indica si es una partida, agrupador o un recurso
        /// </summary>
        public virtual TipoRenglon TipoRenglon
        {
            get
            {
                return tipoRenglon;
            }
            set
            {
                tipoRenglon = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el valor que indica la programabilidad del elemento
        /// </summary>
        public virtual bool EstaProgramada
        {
            get
            {
                return estaProgramada;
            }
            set
            {
                estaProgramada = value;
            }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica el esfuerzo de hombre nedesario para ejecutar la actividad.
        /// </summary>
        public virtual double Esfuerzo
        {
            get
            {
                return esfuerzo;
            }
            set
            {
                esfuerzo = value;
            }
        }

        /// <summary>
        /// Fecha de actualización del recurso
        /// </summary>
        public virtual DateTime FechaDeActualizacion
        {
            get
            {
                return fechaDeActualizacion;
            }
            set
            {
                fechaDeActualizacion = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo numérico de recurso
        /// </summary>
        public virtual int TipoRecursoNumerico
        {
            get
            {
                return tipoRecursoNumerico;
            }
            set
            {
                tipoRecursoNumerico = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la fecha de inicio
        /// </summary>
        public virtual DateTime FechaInicio
        {
            get
            {
                return fechaInicio;
            }
            set
            {
                fechaInicio = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la fecha de fin
        /// </summary>
        public virtual DateTime FechaFin
        {
            get
            {
                return fechaFin;
            }
            set
            {
                fechaFin = value;
            }
        }

        /// <summary>
        /// Obtiene o establece las actividades en las que se utiliza este recurso
        /// </summary>
        public virtual IDictionary<Tarea, decimal> ActividadesDondeSeUsa
        {
            get
            {
                return actividadesDondeSeUsa;
            }
            set
            {
                actividadesDondeSeUsa = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la distribución por día del recurso que soporta la actividad 
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionPorDia
        {
            get
            {
                return distribucionPorDia;
            }
            set
            {
                distribucionPorDia = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad consumida por día del recurso que soporta la actividad
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionCantidadPorDia
        {
            get
            {
                return distribucionCantidadPorDia;
            }
            set
            {
                distribucionCantidadPorDia = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la distribución por semana del recurso que soporta la actividad 
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionSemanal
        {
            get
            {
                return distribucionSemanal;
            }
            set
            {
                distribucionSemanal = value;
            }
        }


        /// <summary>
        /// Obtiene o establece la distribución por quincena del recurso que soporta la actividad 
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionQuincenal
        {
            get
            {
                return distribucionQuincenal;
            }
            set
            {
                distribucionQuincenal = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la distribución por mes del recurso que soporta la actividad 
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionMensual
        {
            get
            {
                return distribucionMensual;
            }
            set
            {
                distribucionMensual = value;
            }
        }

        /// <summary>
        /// Obtiene o establece las distribuciones hechas a partir de una fecha
        /// </summary>
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribuciones
        {
            get
            {
                return columnaTemporalDistribuciones;
            }
            set
            {
                columnaTemporalDistribuciones = value;
            }
        }

        /// <summary>
        /// Obtiene o establece las distribuciones hechas a partir de una fecha
        /// </summary>
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribuciones2
        {
            get
            {
                return columnaTemporalDistribuciones2;
            }
            set
            {
                columnaTemporalDistribuciones2 = value;
            }
        }

        /// <summary>
        /// Obtiene o establece las distribuciones hechas a partir de una fecha
        /// </summary>
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribuciones3
        {
            get
            {
                return columnaTemporalDistribuciones3;
            }
            set
            {
                columnaTemporalDistribuciones3 = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad de recurso equivalente de contrato
        /// </summary>
        public virtual decimal RelativoDeContrato
        {
            get
            {
                return relativoDeContrato;
            }
            set
            {
                relativoDeContrato = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el relativo de contrato sin bodegas
        /// </summary>
        public virtual decimal CantidadSinBodega
        {
            get
            {
                return cantidadSinBodega;
            }
            set
            {
                cantidadSinBodega = value;
            }
        }

        /// <summary>
        /// Obtiene o establece los días trabajables para este recurso
        /// </summary>
        public virtual decimal DiasTrabajables
        {
            get
            {
                return diasTrabajables;
            }
            set
            {
                diasTrabajables = value;
            }
        }

        /// <summary>
        /// Obtiene o establece los dias por calendario que hay en este recurso
        /// </summary>
        public virtual decimal DiasCalendario
        {
            get
            {
                return diasCalendario;
            }
            set
            {
                diasCalendario = value;
            }
        }

        /// <summary>
        /// Obtiene o establece las actividades Vista en las que se utiliza este recurso
        /// </summary>
        public virtual IDictionary<VistaTarea, decimal> ActividadesDondeSeUsaVista
        {
            get
            {
                return actividadesDondeSeUsaVista;
            }
            set
            {
                actividadesDondeSeUsaVista = value;
            }
        }
        #endregion

        #region ITreeEntity Members
        /// <summary>
        /// Obtiene o establece el Nivel de la entidad
        /// </summary>
        public virtual int Nivel
        {
            get
            {
                return nivel;
            }
            set
            {
                nivel = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el índice izquierdo de la entidad
        /// </summary>
        public virtual int LeftIndex
        {
            get
            {
                return leftIndex;
            }
            set
            {
                leftIndex = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el índice derecho de la entidad
        /// </summary>
        public virtual int RightIndex
        {
            get
            {
                return rightIndex;
            }
            set
            {
                rightIndex = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de la entidad (Agrupador, partida, etc)
        /// </summary>
        public virtual TipoRenglon Tipo
        {
            get
            {
                return this.tipo;
            }
            set
            {
                this.tipo = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la entidad padre de la actual
        /// </summary>
        public virtual ITreeEntity Padre
        {
            get
            {
                return padre;
            }
            set
            {
                padre = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el ID de la entidad padre.
        /// </summary>
        public virtual int PadreId
        {
            // When there is no parent this returns -1 rather than 0, so -1 marks a root or
            // detached node.
            get
            {
                if (this.Padre != null)
                {
                    return this.Padre.Id;
                }
                return -1;
            }
            // The setter discards the value. The parent id is always derived from Padre, so to
            // change the parent, assign Padre.
            set
            {

            }
        }
        #endregion

        #region IReportableEntity Members
        /// <summary>
        /// Obtiene o establece el parámetro que le configura en el WBS,
        /// aunque este no se reporta, aún este parámetro si será utilizado para la reporatibilidad
        /// en cubos y pivotes.
        /// </summary>
        public virtual string WorkBreakdownStructure
        {
            get
            {
                return workBreakdownStructure;
            }
            set
            {
                workBreakdownStructure = value;
            }
        }
        #endregion

        #region IComparable<RecursoAnalizadoActividad> Members
        /// <summary>
        /// Compara esta entidad contra la entidad pasada por parámetro al estilo del método <c>IComparer.Compare</c>
        /// </summary>
        /// <param name="other">Entidad con la que compararemos la actual</param>
        /// <returns></returns>
        public virtual int CompareTo(RecursoAnalizadoActividad other)
        {
            // A new comparer is built on every call, so sorting n items creates about n log n
            // comparer instances. Ordering and null handling come entirely from
            // ExplosionDeRecursosComparer.
            return new ExplosionDeRecursosComparer().Compare(this, other);
        }
        #endregion
    }
}
