/*
 * Extends an analyzed resource with activity-level data: a usage window, per-date quantity maps
 * and a position in a tree. The maps are keyed by DateTime, with daily, weekly, Quincenal and
 * monthly variants plus scratch columns. Tree fields are plain storage, and the comparison returns
 * a constant.
 */
using System;
using System.Collections.Generic;

using JalreRex.Domain;
using JalreRex.Commons.Linq.Expressions;

using Opus.Control.Domain.Trabajadores;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.ExplosionDeRecursos
{
    public class RecursoAnalizadoActividad : RecursoAnalizado, ITreeEntity, IEntityDTO
    {
        /// <summary>
        /// Independent of Tipo below; the two TipoRenglon values are never synchronized here.
        /// </summary>
        public virtual TipoRenglon TipoRenglon { get; set; }

        //Con esto sabemos que la actividad ya tiene participación en alguna programación
        public virtual bool EstaProgramada { get; set; }

        /// <summary>
        /// Double, unlike the decimal quantities, so combining Esfuerzo with them needs an explicit
        /// cast.
        /// </summary>
        public virtual Double Esfuerzo { get; set; } 
         
        public virtual DateTime FechaDeActualizacion { get; set; } 

        public virtual int TipoRecursoNumerico { get; set; }

        //Periodo de utilización del recurso en la actividad
        public virtual DateTime FechaInicio { get; set; }
        public virtual DateTime FechaFin { get; set; }

        //A que renglones de actividad afecta su participación
        public virtual IDictionary<Tarea, decimal> ActividadesDondeSeUsa { get; set; }
        /// <summary>
        /// Each map holds one decimal per DateTime key; the constructor here does not create them,
        /// so each starts null unless assigned.
        /// </summary>
        public virtual IDictionary<DateTime, decimal> DistribucionPorDia { get; set; }        
        public virtual IDictionary<DateTime, decimal> DistribucionCantidadPorDia { get; set; }
        public virtual IDictionary<DateTime, decimal> DistribucionSemanal { get; set; }
        public virtual IDictionary<DateTime, decimal> DistribucionQuincenal { get; set; }
        public virtual IDictionary<DateTime, decimal> DistribucionMensual { get; set; }

        //No se persiste. Esta es para guardar distribuciones temporales que servirán para calcular distribuciones
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribuciones { get; set; }
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribuciones2 { get; set; }
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribuciones3 { get; set; }

        public virtual decimal RelativoDeContrato { get; set; }

        public virtual decimal CantidadSinBodega { get; set; }

        /// <summary>
        /// Stored values; neither is computed from FechaInicio or FechaFin in this class.
        /// </summary>
        public virtual decimal DiasTrabajables { get; set; }
        public virtual decimal DiasCalendario { get; set; }

        #region Propiedades temporales

        /// <summary>
        /// Propiedad temporal. Esto es para saber las estimaciones por actividad
        /// </summary>
        public virtual IDictionary<VistaTarea, decimal> ActividadesDondeSeUsaVista { get; set; }

        /// <summary>
        /// Stored ITreeEntity fields; nothing here checks that LeftIndex is below RightIndex or
        /// that Nivel matches Padre.
        /// </summary>
        public virtual int Nivel { get; set; }
        public virtual int LeftIndex { get; set; }
        public virtual int RightIndex { get; set; }

        public virtual TipoRenglon Tipo { get; set; }
        /// <summary>
        /// Padre and PadreId are set separately; assigning one leaves the other unchanged.
        /// </summary>
        public virtual ITreeEntity Padre { get; set; }
        public virtual int PadreId { get; set; }
         
        public virtual string WorkBreakdownStructure { get; set; }
        #endregion

        


        /// <summary>
        /// Returns 0 for any argument, null included, so every pair compares as equal.
        /// </summary>
        public virtual int CompareTo(RecursoAnalizadoActividad other)
        {
            return 0;
        }

        public RecursoAnalizadoActividad()
            : base()
        {
        }
    }
}
