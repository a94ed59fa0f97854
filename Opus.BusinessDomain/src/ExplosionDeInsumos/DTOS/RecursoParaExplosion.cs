/*
 * Resource-level carrier for the explosion: key, unit, kind and nature, unit costs in three
 * currencies, a yield, and a lazily created list of the resource's own explosion details. The unit
 * string drives both percentage checks. The details can be filtered by nature and optionally
 * sorted, replacing the stored list. For adjustments, the resource exposes its general-currency
 * unit cost directly.
 */
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Recursos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.BusinessDomain.ExplosionDeInsumos.DTOS
{
    /// <summary>
    /// Objeto auxiliar usado en la explosión de los insumos de un concepto, actividad, grupo de recursos o grupo de actividades
    /// </summary>
    public class RecursoParaExplosion
        : IRecursoExplosionable
    {
        public int Oid { get; set; }
        public TipoDeRecurso Tipo { get; set; }
        public TipoDeRecurso TipoDeNaturaleza { get; set; }
        public ComposicionDeRecurso Composicion { get; set; }
        public string Clave { get; set; }
        public string Unidad { get; set; }
        public decimal CostoUnitario { get; set; }
        public decimal CostoUnitarioMn { get; set; }
        public decimal CostoUnitarioMe { get; set; }
        public decimal Rendimiento { get; set; }
        public bool EsPorcentaje
        {
            // True whenever the unit contains a percent sign anywhere; a null Unidad throws here.
            get { return this.Unidad.Contains("%"); }
        }

        public TipoUnidadMedida TipoUnidadMedidaPorcentaje
        {
            get
            {
                // Each resource string is compared in order with exact, case-sensitive equality,
                // and the first match wins. A unit not equal to any of them gives Ninguno, even if
                // EsPorcentaje is true for it.
                if (this.Unidad == Properties.Resources.PorcentajeDeEquipo)
                {
                    return TipoUnidadMedida.PorcentajeDeEquipo;
                }
                if (this.Unidad == Properties.Resources.PorcentajeDeHerramienta)
                {
                    return TipoUnidadMedida.PorcentajeDeHerramienta;
                }
                if (this.Unidad == Properties.Resources.PorcentajeDeManoDeObra)
                {
                    return TipoUnidadMedida.PorcentajeDeManoDeObra;
                }
                if (this.Unidad == Properties.Resources.PorcentajeDeMaterial)
                {
                    return TipoUnidadMedida.PorcentajeDeMaterial;
                }
                if (this.Unidad == Properties.Resources.PorcentajeDeFlete)
                {
                    return TipoUnidadMedida.PorcentajeDeFlete;
                }
                if (this.Unidad == Properties.Resources.PorcentajeDeTrabajo)
                {
                    return TipoUnidadMedida.PorcentajeDeTrabajo;
                }
                if (this.Unidad == Properties.Resources.PorcentajeDeMatriz)
                {
                    return TipoUnidadMedida.PorcentajeDeMatriz;
                }
                if (this.Unidad == Properties.Resources.PorcentajeDeAuxiliares)
                {
                    return TipoUnidadMedida.PorcentajeDeAuxiliares;
                }
                return TipoUnidadMedida.Ninguno;
            }

        }
        //
        // Los detalles explosionables
        //
        private List<DetalleExplosionRecurso> detallesExplosionables;

        public List<DetalleExplosionRecurso> DetallesExplosionables
        {
            get
            {
                // Created on first read, so callers never see null and keep adding to the same
                // instance.
                if (detallesExplosionables == null)
                {
                    detallesExplosionables = new List<DetalleExplosionRecurso>();
                }

                return detallesExplosionables;
            }
        }

        public void OrdenaYFiltraDetallesExplosionables(HashSet<TipoDeRecurso> tipos, bool ordenar)
        {
            if (detallesExplosionables == null)
            {
                // Nothing to filter when the list was never read; tipos is only touched past this
                // point.
                return;
            }

            var query = detallesExplosionables.Where(d => tipos.Contains(d.RecursoExplosionable.TipoDeNaturaleza));

            if (ordenar)
            {
                // Sorted by the nature's enum order, then by key.
                query = query.OrderBy(d => d.RecursoExplosionable.TipoDeNaturaleza)
                           .ThenBy(d => d.RecursoExplosionable.Clave);
            }

            // The field now points to a new list, so any list taken earlier from
            // DetallesExplosionables keeps the unfiltered details.
            detallesExplosionables = query.ToList();
        }

        public bool EstaExplotado { get; set; }

        /// <summary>
        /// El costo usado para las aplicaciones de ajustes
        /// </summary>
        public decimal CostoDirectoAjuste
        {
            get
            {
                // Unlike concepts, no quantity and no rounding are applied: the adjustment cost is
                // the bare general-currency unit cost.
                return this.CostoUnitario;
            }
        }
    }
}
