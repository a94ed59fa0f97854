using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;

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
