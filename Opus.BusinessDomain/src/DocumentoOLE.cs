/*
 * Holds one document string with an integer Oid; ObtenerDocEnBinario and EstablecerDocumento read
 * and write the same field as the Documento property.
 */
namespace Opus.BusinessDomain
{
    public class DocumentoOLE : IDomainObject
    {
        private string documento;

        public DocumentoOLE()
        { }

        public DocumentoOLE(string docEnBinario,int vistaId)
        {
            // The document's Oid is set to the view id passed in, so the two share one value.
            Oid = vistaId;
            Documento = docEnBinario;
        }

        #region Métodos

        public virtual string ObtenerDocEnBinario()
        {
            return Documento;
        }

        public virtual void EstablecerDocumento(string value)
        {
            Documento = value;
        }

        #endregion Métodos

        #region OJO: Lo deje puesto por el tipo de mapeo

        public virtual int Oid { get; set; }

        public virtual string Documento
        {
            get { return documento; }
            set { documento = value; }
        }

        #endregion OJO: Lo deje puesto por el tipo de mapeo
    }
}
