/*
 * Holds the two kinds of selection for one adjustment level: a resource type and a line type.
 * ParametrosAjuste keeps one instance for the first level and one for the second.
 */
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessComponents.AjusteDePrecio
{
    public class ValoresAjuste
    {
        private TipoRecursoAjuste tiposRecursoAjuste;
        private TipoDeRenglon tipoDeRenglon;

        public TipoRecursoAjuste TiposRecursoAjuste
        {
            get { return tiposRecursoAjuste; }
            set { tiposRecursoAjuste = value; }
        }

        public TipoDeRenglon TipoDeRenglon
        {
            get { return tipoDeRenglon; }
            set { tipoDeRenglon = value; }
        }
    }
}
