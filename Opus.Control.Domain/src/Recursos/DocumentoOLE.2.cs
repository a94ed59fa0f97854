using System;
using JalreRex.Domain;

namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// Clase que representa un Objeto OLE
    /// </summary>
    public class DocumentoOLE : Entity
    {
        /// <summary>
        /// Document content is held as a single string value.
        /// </summary>
        public virtual String Documento { get; set; }
    }
}
