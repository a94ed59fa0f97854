using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Presupuesto
{
    public class AnalisisPresupuesto : AnalisisRenglonPresupuestoBase
    {



        /// <summary>
        /// Stored as a plain int, so any value can be assigned here.
        /// </summary>
        public virtual int TipoImporte { get; set; }

        /// <summary>
        /// Retorna un alias de los tipos de recurso manejados por esta aplicación.
        /// </summary>
        public virtual string ClaveRecurso { get; set; }

        /// <summary>
        /// Descripcion del recurso asociado 
        /// </summary>
        public virtual string DescripcionRecurso { get; set; }

        /// <summary>
        /// Quantity and unit costs of the resource, kept in general, local and foreign currency so
        /// each column can be shown on its own.
        /// </summary>
        public virtual decimal CantidadRecurso { get; set; }

        public virtual decimal CostoUnitarioRecurso { get; set; }

        public virtual decimal CostoUnitarioRecursoMn { get; set; }

        public virtual decimal CostoUnitarioRecursoMe { get; set; }

        /// <summary>
        /// Marks a row whose resource belongs to the overhead group rather than direct cost.
        /// </summary>
        public virtual bool EsSobrecosto
        {
            get;
            set;
        }

    }
}
