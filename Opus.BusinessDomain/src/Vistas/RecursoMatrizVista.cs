/*
 * View built from a RecursoConcepto; it declares nothing beyond RecursoVista's members.
 */
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Vistas
{
    public class RecursoMatrizVista : RecursoVista
    {
        public RecursoMatrizVista()
        { }

        public RecursoMatrizVista(RecursoConcepto recurso) : base(recurso)
        { }
    }
}
