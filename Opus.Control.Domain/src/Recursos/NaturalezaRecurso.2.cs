namespace Opus.Control.Domain.Recursos
{
    using JalreRex.Domain;

    /// <summary>
    /// Class NaturalezaRecurso
    /// </summary>
    public class NaturalezaRecurso : Entity
    {
        #region Constructores

        public NaturalezaRecurso()
        {
        }

        /// <summary>
        /// Only the type is set; Catalogo, Alias and EtiquetaTipoRecurso stay null until assigned.
        /// </summary>
        public NaturalezaRecurso(TipoRecurso tipoRecurso)
        {
            Tipo = tipoRecurso;
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Gets or sets the catalogo.
        /// </summary>
        /// <value>The catalogo.</value>
        public virtual Recurso Catalogo { get; set; }

        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        /// <value>The alias.</value>
        public virtual  string Alias { get; set; }

        /// <summary>
        /// Gets or sets the tipo.
        /// </summary>
        /// <value>The tipo.</value>
        public virtual TipoRecurso Tipo { get; set; }

        /// <summary>
        /// This label is stored on its own and is not derived from Tipo, so changing one does not
        /// update the other.
        /// </summary>
        public virtual  string EtiquetaTipoRecurso { get; set; }
        #endregion
    }
}
