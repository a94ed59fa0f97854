/*
 * Explosion line at budget level. Unlike the other lines it stores its budget directly, so
 * Porcentaje measures its share of that budget. It also carries a category and a lazily built list
 * of amounts by resource category.
 */
using System.Collections.Generic;
using Jalrerex.Commons.Data.Atributos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    public class DetalleExplosionPresupuesto
        : DetalleExplosionBase
    {
        public DetalleExplosionPresupuesto()
        {
        }

        #region Propiedades

        [Reportable(false)]
        public override IPresupuestoExplosionableBase Presupuesto { get; set; }

        [Reportable(false)]
        public string Categoria { get; set; }

        #endregion Propiedades
    

        /// <summary>
        /// Amounts of the line by category of resource.
        /// </summary>
        [Reportable(false)]
        public List<CategoriaInsumosYRecursos> CategoriasInsumosYRecursos
        {
            // Created on first read; there is no setter, so callers add to this list.
            get { return categorias ?? (categorias = new List<CategoriaInsumosYRecursos>()); }
        }

        private List<CategoriaInsumosYRecursos> categorias;
}
}
