namespace Opus.BusinessDomain.Recursos
{
    using JalreRex.Commons.Localization;

    using Jalrerex.Commons.Data.Atributos;

    using Opus.BusinessDomain.Propuesta;

    /// <summary>
    /// Dominio de Naturaleza de Recurso.
    /// </summary>
    public class NaturalezaDeRecurso : IDomainObject
    {
        /// <summary>
        /// Variable de respaldo para TipoRecurso.
        /// </summary>
        private TipoDeRecurso tipoRecurso;

        /// <summary>
        /// Inicializa una instancia de la clase Naturaleza de Recurso
        /// </summary>
        public NaturalezaDeRecurso()
        {
        }

        /// <summary>
        /// Inicializa una instancia de la clase Naturaleza de Recurso
        /// </summary>
        /// <param name="tipoRecurso">Tipo de Recurso de la Naturaleza de Recurso</param>
        public NaturalezaDeRecurso(TipoDeRecurso tipoRecurso)
            : this()
        {
            // Writes the backing field directly, which is the same field the TipoRecurso property
            // exposes.
            this.tipoRecurso = tipoRecurso;
        }

        /// <summary>
        /// Obtiene o establece el ID del objeto
        /// </summary>
        public virtual int Oid { get; set; }

        /// <summary>
        /// Obtiene o establece la propuesta de la que proviene el recurso
        /// </summary>
        [Reportable(false)]
        public virtual ProyectoPropuesta Propuesta { get; set; }

        /// <summary>
        /// Obtiene o establece el alias del recurso.
        /// </summary>
        public virtual string Alias { get; set; }
        
        /// <summary>
        /// Obtiene o establece la fórmula de costo unitario en moneda nacional.
        /// </summary>
        public virtual string FormulaParaCostoUnitarioMn { get; set; }

        /// <summary>
        /// Obtiene o establece la fórmula de costo unitario en moneda extranjera.
        /// </summary>
        public virtual string FormulaParaCostoUnitarioMe { get; set; }

        /// <summary>
        /// Tipo de Recurso de la Naturaleza de Recurso
        /// </summary>
        public virtual TipoDeRecurso TipoRecurso
        {
            get
            {
                return this.tipoRecurso;
            }

            set
            {
                this.tipoRecurso = value;
            }
        }

        /// <summary>
        /// Obtiene la descripcion enum de las naturalezas
        /// </summary>
        [Reportable(false)]
        public virtual string EtiquetaTipoRecurso
        {
            get
            {
                // A display name is derived on every read from the current resource type. It is
                // not stored, and it is left out of reports.
                return EnumHelper.GetName(this.tipoRecurso);
            }
        }
    }
}
