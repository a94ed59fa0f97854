using System.Collections.Generic;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    public class PresupuestoParaSuministros : PresupuestoParaExplosionBase<DetalleSuministroPresupuesto>,
        IEntidadConExplosionAjustable<DetalleSuministroPresupuesto>
    {
        #region Propiedades
        /// <summary>
        /// Programmed direct cost total; the adjustment total is read from it.
        /// </summary>
        public decimal TotalCostoDirectoProgramado { get; set; }

        /// <summary>
        /// The activities whose supplies the lines sum.
        /// </summary>
        public IList<RenglonDePresupuesto> Renglones { get; set; }

        /// <summary>
        /// The scale the distributions were computed at.
        /// </summary>
        public JalreRex.Commons.Data.Programacion.Periodicidad UnidadesTs { get; set; }

        /// <summary>
        /// Para la interfaz IEntidadConExplosionAjustable
        /// </summary>
        public decimal CostoDirectoAjuste 
        {
            get{return this.TotalCostoDirectoProgramado;}
        }

        #endregion Propiedades

        #region Constructors
        public PresupuestoParaSuministros()
        { }
        #endregion Constructors
    }
}
