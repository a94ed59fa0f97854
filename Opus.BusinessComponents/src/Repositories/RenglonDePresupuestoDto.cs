/*
 * Flat record of a budget line: its id, tree level, line type and parent line id, all settable.
 */
using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessComponents.Repositories
{
    public class RenglonDePresupuestoDto
    {
        public int RenglonDePresupuestoId { get; set; }

        public int Nivel { get; set; }

        public TipoDeRenglonPresupuesto TipoRenglonPresupuesto { get; set; }

        public int RenglonPadreId { get; set; }
    }
}
