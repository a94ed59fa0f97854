/*
 * Explosion data for an ordinary resource. Unit costs come straight from the wrapped resource,
 * rounded to decInfo.Costos decimals away from zero, and amounts are the quantity times that
 * rounded cost. The quantity before yield is stored rather than derived. PonDistribucionCantidad
 * records a dated quantity together with what it costs in the chosen currency.
 */
using System;
using System.Collections.Generic;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    internal class DatosExplosionRecurso
        : DatosExplosionBase
    {
        #region Constructors
        /// <summary>
        /// A null resource is rejected at once, since every cost getter reads it.
        /// </summary>
        public DatosExplosionRecurso(
            IRecursoExplosionable recursoExplosion,
            CalculosDecimalesInfo decInfo)
            : base(decInfo)
        {
            if (recursoExplosion == null)
                throw new ArgumentNullException("recursoExplosion");

            RecursoExplosionable = recursoExplosion;
        }
        #endregion Constructors

        #region Propiedades
        /// <summary>
        /// Can only be set from outside; the getter is private.
        /// </summary>
        public IRecursoExplosionable RecursoExplosionable { private get; set; }

        public override decimal CantidadSinRendimiento { get; set; }

        public override decimal CostoUnitario
        {
            get
            {
                return Math.Round(RecursoExplosionable.CostoUnitario, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
            }
        }

        public override decimal CostoUnitarioMn
        {
            get
            {
                return Math.Round(RecursoExplosionable.CostoUnitarioMn, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
            }
        }

        public override decimal CostoUnitarioMe
        {
            get
            {
                return Math.Round(RecursoExplosionable.CostoUnitarioMe, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Uses the already rounded unit cost, then rounds the product: quantity 3 and cost 1.115
        /// at two decimals give 3 × 1.12 = 3.36.
        /// </summary>
        public override decimal Importe
        {
            get
            {
                return Math.Round(this.Cantidad * this.CostoUnitario, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
            }
        }

        public override decimal ImporteMn
        {
            get
            {
                return Math.Round(this.Cantidad * this.CostoUnitarioMn, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
            }
        }

        public override decimal ImporteMe
        {
            get
            {
                return Math.Round(this.Cantidad * this.CostoUnitarioMe, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
            }
        }

        public override decimal ImporteSinRendimiento
        {
            get
            {
                return Math.Round(this.CantidadSinRendimiento * this.CostoUnitario, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Always null: an ordinary resource has no base lines, so code reading
        /// DetallesExplosionables must allow for null.
        /// </summary>
        public override List<DetalleExplosionRecurso> DetallesExplosionables
        {
            get { return null; }
        }
        #endregion Propiedades
        #region Metodos públicos

        /// <summary>
        /// Picks the raw, unrounded cost for the currency; any other currency value leaves the cost
        /// at zero, so the recorded amount is zero. Example at two decimals: quantity 3 and cost
        /// 1.115 give 3.345, which is stored as 3.35.
        /// </summary>
        public void PonDistribucionCantidad(DateTime fecha, decimal cantidad, TipoDeMonedaImportesProgramas tipoDeMoneda)
        {
            PonDistribucion(DistribucionCantidades, fecha, cantidad);
            decimal costo = 0.0m;
            switch(tipoDeMoneda)
            {
                case TipoDeMonedaImportesProgramas.Combinada:
                    costo = this.RecursoExplosionable.CostoUnitario;
                    break;
                case TipoDeMonedaImportesProgramas.Nacional:
                    costo = this.RecursoExplosionable.CostoUnitarioMn;
                    break;
                case TipoDeMonedaImportesProgramas.Extranjera:
                    costo = this.RecursoExplosionable.CostoUnitarioMe;
                    break;
            }
            decimal importe = Math.Round(cantidad * costo, (int)decInfo.Costos,MidpointRounding.AwayFromZero);
            PonDistribucion(DistribucionImportes, fecha, importe);
        }
        #endregion Metodos públicos
    }
}
