using JalreRex.Domain;

namespace Opus.Control.Domain.EstructuraDeCostos
{
    /// <summary>
    /// Cuentas de la Estructura de Costo
    /// </summary>
    public class CuentaEDC : Entity, ITreeEntity, IEntityDTO
    {
        /// <summary>
        /// Clave completa de la cuenta incluyendo la de sus ancestros en la estructura
        /// </summary>
        public virtual string FullKey { get; set; }

        /// <summary>
        /// Overrides the base key with a public setter so the mapping can assign it; FullKey
        /// carries the ancestor path.
        /// </summary>
        public override string Clave { get; set; }

        public virtual Opus.Control.Domain.EstructuraDeOrganizacion.CuentaEDO CuentaEdo { get; set; }

        /// <summary>
        /// The setter is protected, so outside code changes the linked organisation account through
        /// CuentaEdo, not through this id.
        /// </summary>
        public virtual int CuentaEDOId { get; protected set; }

        /// <summary>
        /// Responsable según la asignación de responsabilidades
        /// </summary>
        public virtual string ResponsableEDO { get; set; }
        /// <summary>
        /// Departamento según la asignación de responsabilidades
        /// </summary>
        public virtual string DepartamentoEDO { get; set; }


        public static CuentaEDC CreateRootNode()
        {
            return null;
            
        }
        #region ITreeEntity Members
        public virtual int Nivel { get; set; }
        /// <summary>
        /// These indices are stored, not computed here, so they must be rewritten whenever rows are
        /// inserted, moved or deleted.
        /// </summary>
        public virtual int LeftIndex { get; set; }
        public virtual int RightIndex { get; set; }        
        public virtual TipoRenglon Tipo { get; set; }
        // sólo el RootNode virtual de la Estructura de Costos esta entidad (y sus Contratos) debería ser de tipo Clave
        public virtual ITreeEntity Padre { get; set; }
        /// <summary>
        /// This is kept beside Padre so the parent can be read without loading the referenced row.
        /// </summary>
        public virtual int PadreId { get; set; }
        public virtual string WorkBreakdownStructure { get; set; }
        public virtual int IdOdoo { get; set; }
        #endregion
    }
}
