/*
 * Serves catalog lists from the CatalogoGeneralDeObra singleton, not from the stored project
 * context. GetList copies the catalog's quantity sums and keeps the entries whose Nombre equals
 * V's full type name.
 */
using JalreRex.Data;
using System.Collections.Generic;
using System.Linq;
using Opus.Control.Domain.Contratos;

namespace Opus.Control.Domain.Implementation
{
    public class RepositorioCatalogos
    {
        private ProjectDataContext projectContext;

        public RepositorioCatalogos(ProjectDataContext context)
        {
            this.projectContext = context;
        }

        public IList<V> GetList<V>() where V : class
        {
            var result = new List<V>();
            var list = new List<SumaDeCantidadesPorCatalogo>( CatalogoGeneralDeObra.Instancia.SumaDeCantidadesDelCatalogo );
            // The cast through object throws InvalidCastException when AddRange reaches a matching
            // entry that is not a V.
            var selectList = list.Where(x => x.Nombre == typeof(V).ToString()).Select(x => (V)(object)x);
            result.AddRange(selectList);
            return result;
        }
    }

}
