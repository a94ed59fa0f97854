/*
 * Base class for this module's database update strategies. It adds a settable
 * `AplicarActualizacion` flag that callers can read back. It also has a virtual check,
 * `CambiaraTotalDelPresupuesto`, which here reports that the budget total will not change.
 */
using JalreRex.DataBaseUpdate;
using JalreRex.Windows.ProjectSession;
using System.Runtime.CompilerServices;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class ModuloUnoUpdateStrategy : BasicUpdateStrategy
    {
        private bool aplicarActualizacion;

        /// <summary>
        /// Returns false for every repository; derived strategies can override it to report that
        /// their update alters the total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CambiaraTotalDelPresupuesto(IDataRepositoryInfo repositoryInfo)
        {
            return false;
        }

        public bool AplicarActualizacion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.aplicarActualizacion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.aplicarActualizacion = value;
            }
        }
    }
}
