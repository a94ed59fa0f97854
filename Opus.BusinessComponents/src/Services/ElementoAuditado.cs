/*
 * Holds one record in settable properties: a parent element's oid, key and description, a
 * resource's oid, key, description and type, and a text message. Three static Crear methods each
 * take an object array and return an ElementoAuditado, and the parameterless constructor leaves
 * oids at 0 and strings at null.
 */
namespace Opus.BusinessComponents.Services
{
    public class ElementoAuditado
    {
        #region 1. Propiedades
        /// <summary>
        /// Oids are plain ints, so an unset parent or resource reads as 0, not null.
        /// </summary>
        public int PadreOid { get; set; }

        public string DescripcionPadre { get; set; }

        public string ClavePadre { get; set; }

        public int RecursoOid { get; set; }

        public string DescripcionRecurso { get; set; }

        public string ClaveRecurso { get; set; }

        public string TipoRecurso { get; set; }

        public string Mensaje { get; set; }

        #endregion

        #region 2. Métodos Estáticos Público
        public static ElementoAuditado CrearConceptoAuditado(object[] datos)
        {
            return null;
        }

        public static ElementoAuditado CrearComponenteAuditado(object[] datos)
        {
            return new ElementoAuditado();
        }

        public static ElementoAuditado CrearIndirectoAuditado(object[] datos)
        {
            return new ElementoAuditado();
        }
        #endregion

        #region Constructors
        public ElementoAuditado()
        {
        }
        #endregion
    }
}
