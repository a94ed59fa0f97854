using System.Collections.Generic;
using System.Linq;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos.Helpers
{
    /// <summary>
    /// Walks the budget tree for the explosion.
    /// </summary>
    public static class EscoExplo
    {
        /// <summary>
        /// The ids of the concept rows under the grouping row (the row itself when it is a
        /// concept), read from the project's session. A derived grouping row stands for the row it
        /// derives from. With no project, nothing is under the row.
        /// </summary>
        public static IList<int> ExplotarInferioresXAgrupador(int? idProyecto, int idAgrupador, int? idAgrupadorDerivado)
        {
            string sesion = idProyecto == null ? null : NamespaceDeProyecto.ObtenerSesionDeProyecto(idProyecto.Value);
            if (sesion == null)
            {
                return new List<int>();
            }
            var repositorio = new NHHojaDePresupuestoRepository(sesion);
            int id = idAgrupadorDerivado ?? idAgrupador;
            var ids = new HashSet<int>(repositorio.ObtenerIdsJerarquiaInferior(new[] { id }).Select(r => r.RenglonDePresupuestoId)) { id };
            return repositorio.ObtenerRenglonesPorTipo(TipoDeRenglonPresupuesto.PrecioUnitario)
                .Where(r => ids.Contains(r.Oid)).Select(r => r.Oid).ToList();
        }
    }
}
