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
    
        #region Explosión por presupuesto
        public int ProyectoId { get; set; }

        public decimal CapituloIVA { get; set; }

        public decimal MontoBase { get; set; }

        /// <summary>
        /// Amounts of the supplies charged straight to the activities (total and foreign
        /// currency), and of the summed supplies by kind.
        /// </summary>
        public decimal MontoDirTs { get; set; }

        public decimal MontoDirUs { get; set; }

        public decimal MontoSumiMO { get; set; }

        public decimal MontoSumiPU { get; set; }

        public decimal MontoSumiEQ { get; set; }

        /// <summary>
        /// The budget's supply lines.
        /// </summary>
        public List<DetalleSuministroPresupuesto> Suministros
        {
            get { return DetallesExplosionables; }
        }

        /// <summary>
        /// A budget's explosion taken as the base of its supply programme: its rows, totals and
        /// project.
        /// </summary>
        public static implicit operator PresupuestoParaSuministros(PresupuestoParaExplosion explosion)
        {
            if (explosion == null) return null;
            return new PresupuestoParaSuministros
            {
                Renglones = explosion.Renglones,
                ProyectoId = explosion.ProyectoId,
                CapituloIVA = explosion.CapituloIVA,
                MontoBase = explosion.MontoMO + explosion.MontoPU + explosion.MontoEQ,
                ImporteExplosion = explosion.ImporteExplosion,
                ImporteExplosionMn = explosion.ImporteExplosionMn,
                ImporteExplosionMe = explosion.ImporteExplosionMe,
                TotalCostoDirectoProgramado = explosion.CostoDirectoTotal
            };
        }
        #endregion
}
}
