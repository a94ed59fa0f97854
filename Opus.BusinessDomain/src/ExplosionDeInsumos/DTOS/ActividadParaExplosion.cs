using System;
using System.Collections.Generic;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using JalreRex.Commons.Rounding;

namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    /// <summary>
    /// Objeto auxiliar para la explosión de recursos de una actividad
    /// </summary>
    public class ActividadParaExplosion
            : ConceptoParaExplosionBase<DetalleSuministroActividad>,
            IActividadSuministrable
    {

        public decimal CantidadProgramada { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public double Esfuerzo { get; set; }
        public bool EstaProgramada { get; set; }

        public IDictionary<DateTime, decimal> DistribucionDiaria { get; set; }

        public IDictionary<DateTime, decimal> DistribucionSemanal { get; set; }

        public IDictionary<DateTime, decimal> DistribucionQuincenal { get; set; } 

        public IDictionary<DateTime, decimal> DistribucionMensual { get; set; }

        /// <summary>
        /// Presentación auxiliar del total del costo directo programado
        /// </summary>
        public decimal TotalCostoDirectoProgramado
        {
            get
            {
                // Without DecInfo the rounding digits are unknown, so every total getter throws
                // instead of returning an unrounded value.
                if (DecInfo == null)
                {
                    throw new NullReferenceException("Debe establecer la información de decimales en ActividadParaExplosión");
                }

                // The quantity is rounded to the budget-quantity decimals first and the product to
                // the cost decimals, both away from zero. Example with 2 and 2 decimals: 1.005
                // becomes 1.01, times 3.333 gives 3.36633, which becomes 3.37.
                return Math.Round(Math.Round(CantidadProgramada, (int)DecInfo.CantidadesEnPresupuesto, MidpointRounding.AwayFromZero) * CostoBase, (int)DecInfo.Costos, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Presentación auxiliar del total del costo directo programado en moneda nacional
        /// </summary>
        public decimal TotalCostoDirectoProgramadoMn
        {
            get
            {
                if (DecInfo == null)
                {
                    throw new NullReferenceException("Debe establecer la información de decimales en ActividadParaExplosión");
                }

                // Same rounding as the general total, but over the national-currency base cost.
                return Math.Round(Math.Round(CantidadProgramada, (int)DecInfo.CantidadesEnPresupuesto, MidpointRounding.AwayFromZero) * CostoBaseMn, (int)DecInfo.Costos, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Presentación auxiliar del total del costo directo programado en moneda extranjera
        /// </summary>
        public decimal TotalCostoDirectoProgramadoMe
        {
            get
            {
                if (DecInfo == null)
                {
                    throw new NullReferenceException("Debe establecer la información de decimales en ActividadParaExplosión");
                }

                // Same rounding as the general total, but over the foreign-currency base cost.
                return Math.Round(Math.Round(CantidadProgramada, (int)DecInfo.CantidadesEnPresupuesto, MidpointRounding.AwayFromZero) * CostoBaseMe, (int)DecInfo.Costos, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// El costo usado para las aplicaciones de ajustes (Usa el total de costo directo acumulado)
        /// </summary>
        public override decimal CostoDirectoAjuste
        {
            get 
            {
                // Adjustments use the scheduled total, so they also throw when DecInfo is missing.
                return this.TotalCostoDirectoProgramado;
            }
        }
    
        #region Explosión por presupuesto
        public int Id
        {
            get { return Oid; }
        }

        public int? IdAgrupadorDerivado { get; set; }

        public decimal MontoBase { get; set; }

        /// <summary>
        /// The activity's supplies; none of them is charged straight to it.
        /// </summary>
        public List<DetalleSuministroActividad> SuministrosConceptoSinDirectos
        {
            get { return DetallesExplosionables; }
        }

        public IList<DetalleSuministroActividad> SuministrosConceptoDirecto
        {
            get { return new List<DetalleSuministroActividad>(); }
        }

        public List<DetalleSuministroActividad> SuministrosConcepto { get; set; }

        public List<DetalleSuministroActividad> Suministros
        {
            get { return DetallesExplosionables; }
        }
        #endregion
}
}
