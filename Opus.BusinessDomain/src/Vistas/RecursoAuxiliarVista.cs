/*
 * View of a RecursoAuxiliar with no members of its own beyond RecursoVista.
 */
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Vistas
{
    public class RecursoAuxiliarVista : RecursoVista
    {
        public RecursoAuxiliarVista()
        {}

        public RecursoAuxiliarVista(RecursoAuxiliar recurso) : base(recurso)
        {}
    }
}
