/*
 * Generic holder of a budget's exploded lines and of its explosion totals in combined, national
 * and foreign currency. The line list is created on first read. Only
 * OrdenaYFiltraDetallesExplosionables replaces it: it narrows the list to chosen resource kinds
 * and may sort it.
 */
using System.Collections.Generic;
using System.Linq;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Recursos;


namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    public class PresupuestoParaExplosionBase<TDetalleExplosionablePresupuesto>
        : IPresupuestoExplosionableBase<TDetalleExplosionablePresupuesto> 
        where TDetalleExplosionablePresupuesto : DetalleExplosionBase
    {
        #region Atributos
        private List<TDetalleExplosionablePresupuesto> detallesExplosionables;
        #endregion Atributos

        #region Propiedades
        public decimal ImporteExplosion { get; set; }
        public decimal ImporteExplosionMn { get; set; }
        public decimal ImporteExplosionMe { get; set; }
        /// <summary>
        /// Lazily created, so callers get an empty list rather than null and add lines to it
        /// directly.
        /// </summary>
        public List<TDetalleExplosionablePresupuesto> DetallesExplosionables
        {
            get
            {
                if (detallesExplosionables == null)
                {
                    detallesExplosionables = new List<TDetalleExplosionablePresupuesto>();
                }
                return detallesExplosionables;
            }
        }


        #endregion Propiedades

        #region Metodos públicos
        /// <summary>
        /// Keeps the lines whose resource kind is in tipos and, with ordenar, sorts them by kind
        /// and then by key. An empty set leaves an empty list, and every line needs a resource. A
        /// new list is built, so a list obtained earlier no longer follows the budget.
        /// </summary>
        public void OrdenaYFiltraDetallesExplosionables(HashSet<TipoDeRecurso> tipos, bool ordenar)
        {
            var detallesFiltrados = this.DetallesExplosionables.Where(d => tipos.Contains(d.RecursoExplosionable.TipoDeNaturaleza));
            if (ordenar)
            {
                detallesFiltrados = detallesFiltrados.OrderBy(d => d.RecursoExplosionable.TipoDeNaturaleza)
                    .ThenBy(d => d.RecursoExplosionable.Clave);
            }
            this.detallesExplosionables = detallesFiltrados.ToList();
        }
        #endregion Metodos públicos
    }
}
