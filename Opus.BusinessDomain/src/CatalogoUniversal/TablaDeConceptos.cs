using System.Collections.Generic;

namespace Opus.BusinessDomain.CatalogoUniversal
{
    /// <summary>
    /// Representa la tabla de conceptos del catalogo universal
    /// </summary>
    public class TablaDeConceptos : IDomainObject
    {
        /// <summary>
        /// Identificador único del registro
        /// </summary>
        public virtual int Oid { get; set; }

        /// <summary>
        /// Lista de renglones del catalogo universal contenidos en esta tabla de conceptos.
        /// </summary>
        public virtual IList<RenglonDeToc> Renglones
        {
            // The setter replaces the list instance outright, so a null assignment leaves
            // Renglones null.
            get { return renglones; }
            set { renglones = value; }
        }

        /// <summary>
        /// Texto contenido en esta tabla de conceptos.
        /// </summary>
        public virtual string Texto { get; set; }

        /// <summary>
        /// Lista interna de renglones de esta tabla de conceptos.
        /// </summary>
        private IList<RenglonDeToc> renglones = new List<RenglonDeToc>();
    }
}
