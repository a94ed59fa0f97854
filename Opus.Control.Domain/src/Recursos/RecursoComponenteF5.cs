/*
 * A flat row describing a resource component. It keeps composition and unit as strings and the
 * resource type as an int rather than domain types, and it carries quantity, unit cost, total and
 * session and parent ids.
 */
namespace Opus.Control.Domain.Recursos
{
    public class RecursoComponenteF5
    {
        public string ProjectSessionId { get; set; }
        public int Id { get; set; }
        public int PadreId { get; set; }
        public string Clave { get; set; }
        public string Composicion { get; set; }
        public string Descripcion { get; set; }
        public string UnidadMedida { get; set; }
        public decimal Cantidad { get; set; }
        public decimal CostoUnitario { get; set; }
        public decimal Total { get; set; }
        public int TipoRecurso { get; set; }
    }
}
