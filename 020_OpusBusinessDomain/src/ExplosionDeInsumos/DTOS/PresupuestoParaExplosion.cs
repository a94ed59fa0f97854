using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    public class PresupuestoParaExplosion : PresupuestoParaExplosionBase<DetalleExplosionPresupuesto>,
        IEntidadConExplosionAjustable<DetalleExplosionPresupuesto>
    {
        public PresupuestoParaExplosion()
        { }

        public decimal CostoDirectoTotal { get; set; }

        /// <summary>
        /// Total used for adjusting the explosion; the same as the direct cost total.
        /// </summary>
        public decimal CostoDirectoAjuste 
        {
            get{return this.CostoDirectoTotal;} 
        }

    }
}
