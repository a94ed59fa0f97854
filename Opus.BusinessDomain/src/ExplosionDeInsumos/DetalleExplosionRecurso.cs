/*
 * Explosion line of a resource beneath a parent resource, with the row it came from and the
 * category it is reported in.
 */
using Jalrerex.Commons.Data.Atributos;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Recursos;
using System;

namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    public class DetalleExplosionRecurso
        : DetalleExplosionBase
    {
        public DetalleExplosionRecurso()
        {
        }
        
        #region Propiedades

        [Reportable(false)]
        public Recurso RecursoPadre { get; set; }


        /// <summary>
        /// Has no budget and both accessors throw, so code that reaches a budget through a line
        /// must not be given one of these.
        /// </summary>
        public override IPresupuestoExplosionableBase Presupuesto
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }


        /// <summary>
        /// The share of the parent resource's unit cost rather than of the budget: an amount of 2.5
        /// under a parent costing 10 gives 0.25. No parent or a zero cost gives 0.
        /// </summary>
        public override decimal Porcentaje
        {
            get
            {
                if (RecursoPadre != null && RecursoPadre.CostoUnitario != 0.0m)
                {
                    return this.Importe / this.RecursoPadre.CostoUnitario;
                }
                return 0.0m;
            }
        }
        #endregion Propiedades
    

        /// <summary>
        /// The row that holds the exploded concept, and the category the resource is reported in.
        /// </summary>
        [Reportable(false)]
        public int IdRenglonPadre { get; set; }

        [Reportable(false)]
        public string CategoriaDeInsumo { get; set; }
}
}
