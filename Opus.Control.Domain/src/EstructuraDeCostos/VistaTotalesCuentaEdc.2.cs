using JalreRex.Commons.Data.Programacion;
using JalreRex.Domain;
using System;
using System.ComponentModel;

namespace Opus.Control.Domain.EstructuraDeCostos
{
    /// <summary>
    /// This is a read model of one account with its aggregated totals, used as a tree row in
    /// breakdown-structure reports.
    /// </summary>
    public class VistaTotalesCuentaEdc : Entity, ITreeEntity, IEntityDTO, IWBSReportableEntity
    {
        /// <summary>
        /// Clave completa de la cuenta incluyendo la de sus ancestros en el catálogo
        /// </summary>
        public virtual string FullKey { get; set; }

        public override string Clave { get; set; }
        /// <summary>
        /// Responsable según la asignación de responsabilidades
        /// </summary>
        public virtual string ResponsableEDO { get; set; }
        /// <summary>
        /// Departamento según la asignación de responsabilidades
        /// </summary>
        public virtual string DepartamentoEDO { get; set; }
        public virtual int CuentaEDOId { get; set; }        
        /// <summary>
        /// This is held as a string rather than a Guid, so comparisons against it are plain text
        /// comparisons.
        /// </summary>
        public virtual string EdoGuid { get; set; }        

        #region ITreeEntity Members
        public virtual int Nivel { get; set; }
        /// <summary>
        /// These are copied from the cost-structure tree, so sorting by LeftIndex yields rows in
        /// tree order for the report.
        /// </summary>
        public virtual int LeftIndex { get; set; }
        public virtual int RightIndex { get; set; }
        public virtual TipoRenglon Tipo { get; set; }
        public virtual ITreeEntity Padre { get; set; }
        public virtual int PadreId { get; set; }
        public virtual string WorkBreakdownStructure { get; set; }
        #endregion

        /// <summary>
        /// The four totals are stored values set from outside; nothing here adds children into
        /// their parent.
        /// </summary>
        public virtual Decimal TotalPresupuestado { get; set; }
        public virtual Decimal TotalContratado { get; set; }
        public virtual Decimal TotalAvanzado { get; set; }
        public virtual Decimal TotalCostoDirecto { get; set; }
        /// <summary>
        /// Cadena con la descripción de la ruta dentro de la EDC
        /// </summary>
        public virtual string WBS { get; set; }

        /// <summary>
        /// La WBS agrupador para estos parameters
        /// </summary>
        public virtual string WBSAgrupador
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// La entidad que funciona como padre de éste elemento.
        /// </summary>
        [DisplayName("Agrupador")]
        public virtual VistaTotalesCuentaEdc RenglonPadre { get; }

        /// <summary>
        /// Objeto Identificador que se podrá utilizar en aquellos reportes que requieran el nombre de un objeto más complejo para trabajar en la geometría y operaciones del reporte. En ocasiones será necesario convertirlo a un tipo numérico.
        /// </summary>
        public virtual int Oid { get; }

        public virtual string BarraPeriodo { get; }
        /// <summary>
        /// This is stored, not counted from the tree, so it can drift from the actual children
        /// unless it is reloaded.
        /// </summary>
        public virtual int NumHijos { get; set; }

        
    }
}
