/*
 * View of a Flete resource; adds nothing beyond what RecursoVista provides.
 */
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Vistas
{
    public class RecursoFleteVista : RecursoVista
    {
        public RecursoFleteVista()
        { }

        public RecursoFleteVista(Flete recurso) : base(recurso)
        { }
    }
}
