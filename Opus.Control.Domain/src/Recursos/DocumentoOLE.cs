/*
 * An entity that stores an OLE document as a string in one Documento property.
 */
namespace Opus.Control.Domain.Recursos
{
    using JalreRex.Domain;

    public class DocumentoOLE : Entity
    {
        private string documento;

        public virtual string Documento
        {
            get { return documento; }
            set { documento = value; }
        }
    }
}
