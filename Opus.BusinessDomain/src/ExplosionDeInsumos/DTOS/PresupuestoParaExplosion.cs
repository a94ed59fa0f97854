/*
 * Holds a budget's explosion results for reporting: its resource lines, which come from the
 * generic base, its direct cost, its rows, project and tax chapter, and its amounts split into
 * labour, materials and equipment.
 */
using System.Collections.Generic;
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
        /// Returns CostoDirectoTotal itself, so the adjustable-explosion interface reads the
        /// budget's direct cost as the figure to adjust to.
        /// </summary>
        public decimal CostoDirectoAjuste 
        {
            get{return this.CostoDirectoTotal;} 
        }

    
        #region Explosión por presupuesto
        public List<Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto> Renglones { get; set; }

        public int ProyectoId { get; set; }

        public decimal CapituloIVA { get; set; }

        /// <summary>
        /// Amounts of the explosion by kind: labour, materials and the rest, equipment.
        /// </summary>
        public decimal MontoMO { get; set; }

        public decimal MontoPU { get; set; }

        public decimal MontoEQ { get; set; }
        #endregion
}
}
