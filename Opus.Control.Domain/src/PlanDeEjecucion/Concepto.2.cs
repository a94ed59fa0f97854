/*
 * Represents a concept as a node in a tree, with its row type, unit, unit price, direct cost,
 * quantity and remainder. TareaConcepto records tie it to tasks, and parent, level and index
 * properties place it in the tree.
 */
using System.Collections.Generic;
using JalreRex.Domain;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public class Concepto : Entity, ITreeEntity, IEntityDTO
    {
        #region Propiedades

        public virtual TipoRenglon Tipo { get; set; }
        /// <summary>
        /// The unit is stored both as a key string and as a UnidadMedida object, and each one is
        /// set separately.
        /// </summary>
        public virtual string ClaveUnidad { get; set; }
        public virtual UnidadMedida UnidadMedida { get; set; } 
        public virtual decimal PrecioUnitario { get; set; }
        public virtual decimal CostoDirecto { get; set; }
        public virtual decimal Cantidad { get; set; }
        public virtual decimal Remanente { get; set; }
        /// <summary>
        /// Starts as true, so every new instance is flagged modified until something sets it to
        /// false.
        /// </summary>
        public virtual bool Modified { get; set; } = true;
        
        #region Relations

        /// <summary>
        /// Each entry joins this concept to one task, and TareaConcepto points back here through
        /// its Concepto property.
        /// </summary>
        public virtual IList<TareaConcepto> Tareas { get; set; }
        public virtual int RenglonDePresupuestoId { get; set; }
        #endregion

        #region ITreeEntity
        public virtual int Nivel { get; set; }
        public virtual int RightIndex { get; set; }
        public virtual int LeftIndex { get; set; }
        public virtual ITreeEntity Padre { get; set; }
        public virtual int PadreId { get; set; }
        #endregion
        #endregion

        #region ITreeEntity

        public virtual string WorkBreakdownStructure { get; set; }
        #endregion
    }
}
