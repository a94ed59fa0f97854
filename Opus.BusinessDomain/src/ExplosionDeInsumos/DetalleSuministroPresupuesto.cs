/*
 * Supply detail that stores its own Presupuesto instead of reading it from the concept, and
 * reports its amount as a percentage of that budget's ImporteExplosion.
 */
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    public class DetalleSuministroPresupuesto : DetalleSuministroActividad
    {
        public DetalleSuministroPresupuesto()
        {
        }

        [Reportable(false)]
        public override IPresupuestoExplosionableBase Presupuesto {get; set; }
        /// <summary>
        /// Percentage on a 0–100 scale: an Importe of 500 against an ImporteExplosion of 2000 gives
        /// 25. A missing budget or a zero total gives 0.
        /// </summary>
        public override decimal Porcentaje
        {
            get
            {
                return Presupuesto == null || Presupuesto.ImporteExplosion == 0.0m
                           ? 0.0M
                           : Importe/Presupuesto.ImporteExplosion*100;
            }
        }
    }
}
