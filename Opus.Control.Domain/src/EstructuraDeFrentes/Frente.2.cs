using JalreRex.Domain;

namespace Opus.Control.Domain.EstructuraDeFrentes
{
    /// <summary>
    /// A work front is a tree row tied to one execution-plan task, carrying quantities and amounts.
    /// </summary>
    public class Frente : Entity, ITreeEntity, IEntityDTO
    {
        public virtual Opus.Control.Domain.PlanDeEjecucion.Tarea Tarea { get; set; }

        public virtual string Unidad { get;  }

        /// <summary>
        /// Costo Unitirio
        /// </summary>
        public virtual decimal CostoUnitario { get;  }



        public virtual decimal Cantidad { get;  }




        /// <summary>
        /// Importe (CostoUnitario * Cantidad) : Costo Unitario * Cantidad Programa
        /// </summary>
        public virtual decimal ImporteTotal { get; set; }


        public virtual decimal Avanzado { get; }

        /// <summary>
        /// Importe avanzado
        /// </summary>
        public virtual decimal ImporteAvanzado { get; set; }


        /// <summary>
        /// Importe al que se comprometio el frente.
        /// </summary>
        public virtual decimal ImporteContratado { get; set; }


        /// <summary>
        /// Recalcula el importe avanzado tomando como base la cantidad achievado por el costo unitario de la tarea.
        /// </summary>
        public virtual decimal ImporteAvanzadoACostoUnitario { get; set; }


        /// <summary>
        /// Porcentaje de avance del frente
        /// </summary>
        public virtual decimal PorcentajeAvance { get; set; }


        public virtual string InformacionAdicional { get; }

        #region ITreeEntity Members

        public virtual int Nivel { get; set; }
        public virtual int LeftIndex { get; set; }
        /// <summary>
        /// These are set externally like the other tree rows, and they must stay consistent with
        /// Padre and Nivel.
        /// </summary>
        public virtual int RightIndex { get; set; }

        public virtual TipoRenglon Tipo { get; set; }

        public virtual ITreeEntity Padre { get; set; }

        public virtual int PadreId { get; set; }

        public virtual string WorkBreakdownStructure { get; set; }
        #endregion
    }
}
