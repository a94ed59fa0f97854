/*
 * Computes budget amounts over a WBS tree of budget rows and sets up DevExpress report labels so
 * their Sum and Count summaries show those computed amounts instead of adding values row by row.
 * ProcesaReportePresupuestoConWbs is the entry point. It first attaches handlers to summary labels
 * in the group, page and margin bands. It then rolls leaf totals up into parent rows and stores
 * grand totals in DatosReportePresupuestoExtras. The handlers run later, when the report raises
 * its summary events, and read the rows and extras filled by that calculation; page-level labels
 * keep their own state in the label's Tag from page to page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DevExpress.XtraReports.UI;

using JalreRex.Commons.Rounding;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;

using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Datos;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Subclasses can change which unit prices feed the calculation through the virtual
    /// Obten...PorOpcion methods, and can replace the grand-total step by overriding
    /// CalculaImportesPresupuesto.
    /// </summary>
    public class ServicioReportesPresupuesto
    {
        /// <summary>
        /// Report whose bands are scanned for summary labels and whose current row the page
        /// handlers read while printing.
        /// </summary>
        protected ReporteModulo1Base reporte;
        protected IDatosReportePresupuesto datosReporte;
        /// <summary>
        /// Non-auxiliary rows, set by ProcesaReportePresupuestoConWbs. CalculaImportesPorAgrupador
        /// looks groupers up here by WBS, so page summaries depend on that method having run first.
        /// </summary>
        protected List<RenglonDePresupuesto> agrupadoresEnReporte;
        protected RecalculoInfo recInfo;
        /// <summary>
        /// Decimal places: CantidadesEnPresupuesto for quantities and Costos for amounts. Both are
        /// applied around every multiplication in this class.
        /// </summary>
        protected CalculosDecimalesInfo decInfo;
        /// <summary>
        /// Column names whose Sum or Count labels get custom handling. They are matched
        /// case-insensitively against the part of a binding's DataMember after its first dot.
        /// </summary>
        private List<string> columnasTotalesAgrupador;
        private List<string> columnasPreciosAgrupador;

        public ServicioReportesPresupuesto(ReporteModulo1Base reporte, IDatosReportePresupuesto datosReporte, 
            CalculosDecimalesInfo decInfo, List<string> columnasTotalesAgrupador, 
            List<string> columnasPreciosAgrupador)
        {
            this.reporte = reporte;
            this.datosReporte = datosReporte;
            this.decInfo = decInfo;
            this.columnasTotalesAgrupador = columnasTotalesAgrupador;
            this.columnasPreciosAgrupador = columnasPreciosAgrupador;
			// Read once, then passed to every conversion of an amount into words.
			recInfo = datosReporte.Proyecto.ObtenerInformacionDeRecalculo();
        }

        public void ProcesaReportePresupuestoConWbs(IList<RenglonDePresupuesto> conceptosConAgrupadores)
        {
            // Auxiliary rows are left out, so a WBS lookup during printing only finds grouper and
            // concept rows.
            agrupadoresEnReporte = conceptosConAgrupadores.Where(r => r.Tipo != TipoDeRenglonPresupuesto.Auxiliar).ToList();

            // Header and footer bands are handled alike; both take their grouper WBS from the
            // GroupHeaderBand of the same level.
            PreparaSumariosPorAgrupador(reporte.Bands.OfType<GroupHeaderBand>().Cast<GroupBand>().ToList());
            PreparaSumariosPorAgrupador(reporte.Bands.OfType<GroupFooterBand>().Cast<GroupBand>().ToList());

            PreparaSumariosPorHoja(reporte.Bands[BandKind.PageHeader]);
            PreparaSumariosPorHoja(reporte.Bands[BandKind.PageFooter]);

            PreparaSumariosPorReporte(reporte.Bands[BandKind.TopMargin]);
            PreparaSumariosPorReporte(reporte.Bands[BandKind.BottomMargin]);

            // This runs after the handlers are attached. The handlers read amounts only when the
            // report raises its summary events, by which time this call has filled the rows and
            // the extras.
            CalculaImportesDeReporte(conceptosConAgrupadores);
        }

        /// <summary>
        /// Works in two passes. The first pass prices leaf rows and adds them into their parents.
        /// The second pass turns each parent's accumulated per-unit sums into totals and adds them
        /// up another level. It finishes with the budget-wide totals.
        /// </summary>
        private void CalculaImportesDeReporte(IList<RenglonDePresupuesto> conceptos)
        {
			// Ascending WBS order zeroes a parent before its children add into it, as long as a
			// parent's WBS sorts before its children's.
			foreach (RenglonDePresupuesto r in conceptos.OrderBy(r => r.WBS))
			{
				// Non-auxiliary rows with children in this list act as accumulators: their
				// per-unit fields are cleared and rebuilt from their children. Auxiliary rows take
				// the leaf branch even when they have children.
				if (r.Tipo != TipoDeRenglonPresupuesto.Auxiliar && ConceptoTieneHijos(conceptos, r))
				{
					r.CostoBase = 0;
					r.CostoBaseMn = 0;
					r.CostoBaseMe = 0;
					r.PrecioUnitario = 0;
					r.PrecioUnitarioMonedaNacional = 0;
					r.PrecioUnitarioMonedaExtranjera = 0;
					r.PrecioUnitarioExtra = 0;
					r.PrecioUnitarioExtraMn = 0;
					r.PrecioUnitarioExtraMe = 0;
					r.TotalDeAuxiliares = 0;
					r.TotalDeAuxiliaresMn = 0;
					r.TotalDeAuxiliaresMe = 0;
					r.TotalDeContratos = 0;
					r.TotalDeContratosMn = 0;
					r.TotalDeContratosMe = 0;
					r.TotalDeEquipo = 0;
					r.TotalDeEquipoMn = 0;
					r.TotalDeEquipoMe = 0;
					r.TotalDeFletes = 0;
					r.TotalDeFletesMn = 0;
					r.TotalDeFletesMe = 0;
					r.TotalDeHerramienta = 0;
					r.TotalDeHerramientaMn = 0;
					r.TotalDeHerramientaMe = 0;
					r.TotalDeManoDeObra = 0;
					r.TotalDeManoDeObraMn = 0;
					r.TotalDeManoDeObraMe = 0;
					r.TotalDeMaterial = 0;
					r.TotalDeMaterialMn = 0;
					r.TotalDeMaterialMe = 0;
					r.TotalDeMatrices = 0;
					r.TotalDeMatricesMn = 0;
					r.TotalDeMatricesMe = 0;
					r.MaterialExplotado = 0;
					r.MaterialExplotadoMn = 0;
					r.MaterialExplotadoMe = 0;
				}
				else
				{
					// Leaf prices come from the virtual hooks, which by default return the value
					// already stored on the row.
					r.PrecioUnitario = ObtenPrecioUnitarioPorOpcion(r);
					r.PrecioUnitarioMonedaNacional = ObtenPrecioUnitarioMNPorOpcion(r);
					r.PrecioUnitarioMonedaExtranjera = ObtenPrecioUnitarioMEPorOpcion(r);
					// The quantity is brought to CantidadesEnPresupuesto decimals before
					// multiplying, and the product to Costos decimals. For example, 3 units at
					// 40.25 give a Total of 120.75.
					r.Total = (r.PrecioUnitario * r.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto)).Precision((int)decInfo.Costos);
					r.TotalMonedaNacional = (r.PrecioUnitarioMonedaNacional * r.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto)).Precision((int)decInfo.Costos);
					r.TotalMonedaExtranjera = (r.PrecioUnitarioMonedaExtranjera * r.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto)).Precision((int)decInfo.Costos);

					r.PrecioUnitarioExtra = ObtenPrecioUnitarioExtraPorOpcion(r);
					r.PrecioUnitarioExtraMn = ObtenPrecioUnitarioExtraMNPorOpcion(r);
					r.PrecioUnitarioExtraMe = ObtenPrecioUnitarioExtraMEPorOpcion(r);


					r.TotalExtra = (r.PrecioUnitarioExtra * r.CantidadExtra.Precision((int)decInfo.CantidadesEnPresupuesto)).Precision((int)decInfo.Costos);
					r.TotalExtraMn = (r.PrecioUnitarioExtraMn * r.CantidadExtra.Precision((int)decInfo.CantidadesEnPresupuesto)).Precision((int)decInfo.Costos);
					r.TotalExtraMe = (r.PrecioUnitarioExtraMe * r.CantidadExtra.Precision((int)decInfo.CantidadesEnPresupuesto)).Precision((int)decInfo.Costos);


					// The amount in words is built from the values just computed, so it matches
					// the printed figures.
					r.PrecioUnitarioTexto = r.ObtenerEnLetra(r.PrecioUnitario, recInfo);
					r.TotalTexto = r.ObtenerEnLetra(r.Total, recInfo);

					// Material explotado is rebuilt only for concept rows. Other leaf rows keep
					// their stored value, which the totals below still multiply by the quantity.
					if (r.Tipo == TipoDeRenglonPresupuesto.Concepto)
					{
						r.MaterialExplotado = ObtenMaterialExplotado(r);

						r.MaterialExplotadoMn = ObtenMaterialExplotadoMn(r);

						r.MaterialExplotadoMe = ObtenMaterialExplotadoMe(r);
					}
					r.TotalMaterialExplotado = (r.MaterialExplotado * r.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto)).Precision((int)decInfo.Costos);

					r.TotalMaterialExplotadoMn = (r.MaterialExplotadoMn * r.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto)).Precision((int)decInfo.Costos);

					r.TotalMaterialExplotadoMe = (r.MaterialExplotadoMe * r.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto)).Precision((int)decInfo.Costos);
					// Adds this leaf's totals into its parent's per-unit fields, so a parent's
					// PrecioUnitario becomes the sum of its children's Totals.
					AcumulaRenglonEnRenglonPadre(r);
				}
			}

			// Only accumulator rows are handled here, in descending WBS order, so a nested grouper
			// is finished and passed up before its own parent is processed. For example, children
			// totalling 120.50 and 79.50 give the parent a PrecioUnitario of 200.00; a concept
			// parent with Cantidad 3 then gets a Total of 600.00.
			foreach (RenglonDePresupuesto r in conceptos.Where(r => r.Tipo != TipoDeRenglonPresupuesto.Auxiliar && ConceptoTieneHijos(conceptos, r)).OrderByDescending(r => r.WBS))
			{
				// Only concept parents scale by their own quantity. Other groupers use 1, so their
				// Total equals the sum of their children.
				decimal cantidad = r.Tipo == TipoDeRenglonPresupuesto.Concepto ? r.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto) : 1.0m;
				r.Total = (r.PrecioUnitario * cantidad).Precision((int)decInfo.Costos);
				r.TotalMonedaNacional = (r.PrecioUnitarioMonedaNacional * cantidad).Precision((int)decInfo.Costos);
				r.TotalMonedaExtranjera = (r.PrecioUnitarioMonedaExtranjera * cantidad).Precision((int)decInfo.Costos);


				decimal cantidadExtra = r.Tipo == TipoDeRenglonPresupuesto.Concepto ? r.CantidadExtra.Precision((int)decInfo.CantidadesEnPresupuesto) : 1.0m;

				r.TotalExtra = (r.PrecioUnitarioExtra * cantidadExtra).Precision((int)decInfo.Costos);
				r.TotalExtraMn = (r.PrecioUnitarioExtraMn * cantidadExtra).Precision((int)decInfo.Costos);
				r.TotalExtraMe = (r.PrecioUnitarioExtraMe * cantidadExtra).Precision((int)decInfo.Costos);


				// The direct cost total is derived from the CostoBase that the children have added
				// in.
				r.TotalCostoDirecto = (r.CostoBase * cantidad).Precision((int)decInfo.Costos);
				r.TotalCostoDirectoMn = (r.CostoBaseMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalCostoDirectoMe = (r.CostoBaseMe * cantidad).Precision((int)decInfo.Costos);

				// The category fields hold per-unit sums from the children and are replaced in
				// place by the row's full amount before being passed up.
				r.TotalDeAuxiliares = (r.TotalDeAuxiliares * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeAuxiliaresMn = (r.TotalDeAuxiliaresMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeAuxiliaresMe = (r.TotalDeAuxiliaresMe * cantidad).Precision((int)decInfo.Costos);

				r.TotalDeContratos = (r.TotalDeContratos * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeContratosMn = (r.TotalDeContratosMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeContratosMe = (r.TotalDeContratosMe * cantidad).Precision((int)decInfo.Costos);

				r.TotalDeEquipo = (r.TotalDeEquipo * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeEquipoMn = (r.TotalDeEquipoMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeEquipoMe = (r.TotalDeEquipoMe * cantidad).Precision((int)decInfo.Costos);

				r.TotalDeFletes = (r.TotalDeFletes * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeFletesMn = (r.TotalDeFletesMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeFletesMe = (r.TotalDeFletesMe * cantidad).Precision((int)decInfo.Costos);

				r.TotalDeHerramienta = (r.TotalDeHerramienta * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeHerramientaMn = (r.TotalDeHerramientaMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeHerramientaMe = (r.TotalDeHerramientaMe * cantidad).Precision((int)decInfo.Costos);

				r.TotalDeManoDeObra = (r.TotalDeManoDeObra * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeManoDeObraMn = (r.TotalDeManoDeObraMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeManoDeObraMe = (r.TotalDeManoDeObraMe * cantidad).Precision((int)decInfo.Costos);

				r.TotalDeMaterial = (r.TotalDeMaterial * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeMaterialMn = (r.TotalDeMaterialMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeMaterialMe = (r.TotalDeMaterialMe * cantidad).Precision((int)decInfo.Costos);

				r.TotalDeMatrices = (r.TotalDeMatrices * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeMatricesMn = (r.TotalDeMatricesMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalDeMatricesMe = (r.TotalDeMatricesMe * cantidad).Precision((int)decInfo.Costos);

				r.TotalMaterialExplotado = (r.MaterialExplotado * cantidad).Precision((int)decInfo.Costos);
				r.TotalMaterialExplotadoMn = (r.MaterialExplotadoMn * cantidad).Precision((int)decInfo.Costos);
				r.TotalMaterialExplotadoMe = (r.MaterialExplotadoMe * cantidad).Precision((int)decInfo.Costos);
				// Rewrites the text forms now that the totals are final.
				r.ConvertirImportesALetra(recInfo);

				AcumulaRenglonEnRenglonPadre(r);
			}

			// The top-level rows now hold the full rolled-up amounts for the budget totals.
			CalculaImportesPresupuesto(conceptos);
		}

		/// <summary>
		/// Returns a row's material explotado. For a concept row it is rebuilt recursively as the
		/// sum, over RenglonesHijos, of child quantity times the child's own value. As a side
		/// effect it overwrites the stored field on each concept it visits. Example: children with
		/// quantity 2.5 and value 10, and quantity 1 and value 4, give 29. Non-concept rows return
		/// their stored value, and a concept with no children gets 0.
		/// </summary>
		private decimal ObtenMaterialExplotado(RenglonDePresupuesto r)
        {
            if (r.Tipo == TipoDeRenglonPresupuesto.Concepto)
            {
                r.MaterialExplotado = 0m;
                foreach(RenglonDePresupuesto rHijo in r.RenglonesHijos)
                {
                    r.MaterialExplotado += (rHijo.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto) * ObtenMaterialExplotado(rHijo)).Precision((int)decInfo.Costos);
                }

                return r.MaterialExplotado;
            }else
                return r.MaterialExplotado;
        }

		/// <summary>
		/// Same recursion as ObtenMaterialExplotado, for the national-currency field.
		/// </summary>
		private decimal ObtenMaterialExplotadoMn(RenglonDePresupuesto r)
		{
			if (r.Tipo == TipoDeRenglonPresupuesto.Concepto)
			{
				r.MaterialExplotadoMn = 0m;
				foreach (RenglonDePresupuesto rHijo in r.RenglonesHijos)
				{
					r.MaterialExplotadoMn += (rHijo.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto) * ObtenMaterialExplotadoMn(rHijo)).Precision((int)decInfo.Costos);
				}

				return r.MaterialExplotadoMn;
			}
			else
				return r.MaterialExplotadoMn;
		}

		/// <summary>
		/// Same recursion as ObtenMaterialExplotado, for the foreign-currency field.
		/// </summary>
		private decimal ObtenMaterialExplotadoMe(RenglonDePresupuesto r)
		{
			if (r.Tipo == TipoDeRenglonPresupuesto.Concepto)
			{
				r.MaterialExplotadoMe = 0m;
				foreach (RenglonDePresupuesto rHijo in r.RenglonesHijos)
				{
					r.MaterialExplotadoMe += (rHijo.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto) * ObtenMaterialExplotadoMe(rHijo)).Precision((int)decInfo.Costos);
				}

				return r.MaterialExplotadoMe;
			}
			else
				return r.MaterialExplotadoMe;
		}

		/// <summary>
		/// Adds a child's totals into its parent's per-unit fields. Total goes into PrecioUnitario,
		/// TotalCostoDirecto into CostoBase, TotalMaterialExplotado into MaterialExplotado, and
		/// each category into the matching field. Rows without a parent are left untouched.
		/// </summary>
		private void AcumulaRenglonEnRenglonPadre(RenglonDePresupuesto r)
        {
            if (r.RenglonPadre != null)
			{
				r.RenglonPadre.CostoBase += r.TotalCostoDirecto;
				r.RenglonPadre.CostoBaseMn += r.TotalCostoDirectoMn;
				r.RenglonPadre.CostoBaseMe += r.TotalCostoDirectoMe;
				r.RenglonPadre.PrecioUnitario += r.Total;
				r.RenglonPadre.PrecioUnitarioMonedaNacional += r.TotalMonedaNacional;
				r.RenglonPadre.PrecioUnitarioMonedaExtranjera += r.TotalMonedaExtranjera;
				r.RenglonPadre.PrecioUnitarioExtra += r.TotalExtra;
				r.RenglonPadre.PrecioUnitarioExtraMn += r.TotalExtraMn;
				r.RenglonPadre.PrecioUnitarioExtraMe += r.TotalExtraMe;

				r.RenglonPadre.TotalDeAuxiliares += r.TotalDeAuxiliares;
				r.RenglonPadre.TotalDeAuxiliaresMn += r.TotalDeAuxiliaresMn;
				r.RenglonPadre.TotalDeAuxiliaresMe += r.TotalDeAuxiliaresMe;

				r.RenglonPadre.TotalDeContratos += r.TotalDeContratos;
				r.RenglonPadre.TotalDeContratosMn += r.TotalDeContratosMn;
				r.RenglonPadre.TotalDeContratosMe += r.TotalDeContratosMe;

				r.RenglonPadre.TotalDeEquipo += r.TotalDeEquipo;
				r.RenglonPadre.TotalDeEquipoMn += r.TotalDeEquipoMn;
				r.RenglonPadre.TotalDeEquipoMe += r.TotalDeEquipoMe;

				r.RenglonPadre.TotalDeFletes += r.TotalDeFletes;
				r.RenglonPadre.TotalDeFletesMn += r.TotalDeFletesMn;
				r.RenglonPadre.TotalDeFletesMe += r.TotalDeFletesMe;

				r.RenglonPadre.TotalDeHerramienta += r.TotalDeHerramienta;
				r.RenglonPadre.TotalDeHerramientaMn += r.TotalDeHerramientaMn;
				r.RenglonPadre.TotalDeHerramientaMe += r.TotalDeHerramientaMe;

				r.RenglonPadre.TotalDeManoDeObra += r.TotalDeManoDeObra;
				r.RenglonPadre.TotalDeManoDeObraMn += r.TotalDeManoDeObraMn;
				r.RenglonPadre.TotalDeManoDeObraMe += r.TotalDeManoDeObraMe;

				r.RenglonPadre.TotalDeMaterial += r.TotalDeMaterial;
				r.RenglonPadre.TotalDeMaterialMn += r.TotalDeMaterialMn;
				r.RenglonPadre.TotalDeMaterialMe += r.TotalDeMaterialMe;

				r.RenglonPadre.TotalDeMatrices += r.TotalDeMatrices;
				r.RenglonPadre.TotalDeMatricesMn += r.TotalDeMatricesMn;
				r.RenglonPadre.TotalDeMatricesMe += r.TotalDeMatricesMe;

				r.RenglonPadre.MaterialExplotado += r.TotalMaterialExplotado;
				r.RenglonPadre.MaterialExplotadoMn += r.TotalMaterialExplotadoMn;
				r.RenglonPadre.MaterialExplotadoMe += r.TotalMaterialExplotadoMe;
			}
		}

		/// <summary>
		/// Stores budget-wide totals in DatosReportePresupuestoExtras, where
		/// SumarioPorReporte_SummaryGetResult reads them for margin labels. An empty list leaves
		/// the extras unchanged.
		/// </summary>
		protected virtual void CalculaImportesPresupuesto(IList<RenglonDePresupuesto> renglonesConPadres)
        {
            if (renglonesConPadres.Count == 0)
            {
                return;
            }

            // Rows at the smallest Nivel are taken as the top level. Summing only them avoids
            // counting amounts already rolled into them from lower levels.
            int minNivel = renglonesConPadres.Min(r => r.Nivel);

            var agrupadores = renglonesConPadres.Where(r => r.Nivel == minNivel).ToList();

            datosReporte.DatosReportePresupuestoExtras.Total = agrupadores.Sum(r => r.Total);
			
			datosReporte.DatosReportePresupuestoExtras.TotalMonedaNacional = agrupadores.Sum(r => r.TotalMonedaNacional);
			datosReporte.DatosReportePresupuestoExtras.TotalMonedaExtranjera = agrupadores.Sum(r => r.TotalMonedaExtranjera);

			datosReporte.DatosReportePresupuestoExtras.TotalExtra = agrupadores.Sum(r => r.TotalExtra);
			datosReporte.DatosReportePresupuestoExtras.TotalExtraMn = agrupadores.Sum(r => r.TotalExtraMn);
			datosReporte.DatosReportePresupuestoExtras.TotalExtraMe = agrupadores.Sum(r => r.TotalExtraMe);

			datosReporte.DatosReportePresupuestoExtras.TotalCostoDirecto = agrupadores.Sum(r => r.TotalCostoDirecto);
			datosReporte.DatosReportePresupuestoExtras.TotalCostoDirectoMn = agrupadores.Sum(r => r.TotalCostoDirectoMn);
			datosReporte.DatosReportePresupuestoExtras.TotalCostoDirectoMe = agrupadores.Sum(r => r.TotalCostoDirectoMe);

			datosReporte.DatosReportePresupuestoExtras.TotalDeAuxiliares = agrupadores.Sum(r => r.TotalDeAuxiliares);
			datosReporte.DatosReportePresupuestoExtras.TotalDeAuxiliaresMn = agrupadores.Sum(r => r.TotalDeAuxiliaresMn);
			datosReporte.DatosReportePresupuestoExtras.TotalDeAuxiliaresMe = agrupadores.Sum(r => r.TotalDeAuxiliaresMe);

			datosReporte.DatosReportePresupuestoExtras.TotalDeContratos = agrupadores.Sum(r => r.TotalDeContratos);
			datosReporte.DatosReportePresupuestoExtras.TotalDeContratosMn = agrupadores.Sum(r => r.TotalDeContratosMn);
			datosReporte.DatosReportePresupuestoExtras.TotalDeContratosMe = agrupadores.Sum(r => r.TotalDeContratosMe);

			datosReporte.DatosReportePresupuestoExtras.TotalDeEquipo = agrupadores.Sum(r => r.TotalDeEquipo);
			datosReporte.DatosReportePresupuestoExtras.TotalDeEquipoMn = agrupadores.Sum(r => r.TotalDeEquipoMn);
			datosReporte.DatosReportePresupuestoExtras.TotalDeEquipoMe = agrupadores.Sum(r => r.TotalDeEquipoMe);

			datosReporte.DatosReportePresupuestoExtras.TotalDeFletes = agrupadores.Sum(r => r.TotalDeFletes);
			datosReporte.DatosReportePresupuestoExtras.TotalDeFletesMn = agrupadores.Sum(r => r.TotalDeFletesMn);
			datosReporte.DatosReportePresupuestoExtras.TotalDeFletesMe = agrupadores.Sum(r => r.TotalDeFletesMe);

			datosReporte.DatosReportePresupuestoExtras.TotalDeHerramienta = agrupadores.Sum(r => r.TotalDeHerramienta);
			datosReporte.DatosReportePresupuestoExtras.TotalDeHerramientaMn = agrupadores.Sum(r => r.TotalDeHerramientaMn);
			datosReporte.DatosReportePresupuestoExtras.TotalDeHerramientaMe = agrupadores.Sum(r => r.TotalDeHerramientaMe);

			datosReporte.DatosReportePresupuestoExtras.TotalDeManoDeObra = agrupadores.Sum(r => r.TotalDeManoDeObra);
			datosReporte.DatosReportePresupuestoExtras.TotalDeManoDeObraMn = agrupadores.Sum(r => r.TotalDeManoDeObraMn);
			datosReporte.DatosReportePresupuestoExtras.TotalDeManoDeObraMe = agrupadores.Sum(r => r.TotalDeManoDeObraMe);

			datosReporte.DatosReportePresupuestoExtras.TotalDeMaterial = agrupadores.Sum(r => r.TotalDeMaterial);
			datosReporte.DatosReportePresupuestoExtras.TotalDeMaterialMn = agrupadores.Sum(r => r.TotalDeMaterialMn);
			datosReporte.DatosReportePresupuestoExtras.TotalDeMaterialMe = agrupadores.Sum(r => r.TotalDeMaterialMe);

			datosReporte.DatosReportePresupuestoExtras.TotalDeMatrices = agrupadores.Sum(r => r.TotalDeMatrices);
			datosReporte.DatosReportePresupuestoExtras.TotalDeMatricesMn = agrupadores.Sum(r => r.TotalDeMatricesMn);
			datosReporte.DatosReportePresupuestoExtras.TotalDeMatricesMe = agrupadores.Sum(r => r.TotalDeMatricesMe);

			// The material explotado totals are published under the ImporteMateriales names.
			datosReporte.DatosReportePresupuestoExtras.ImporteMateriales = agrupadores.Sum(r => r.TotalMaterialExplotado);
			datosReporte.DatosReportePresupuestoExtras.ImporteMaterialesMn = agrupadores.Sum(r => r.TotalMaterialExplotadoMn);
			datosReporte.DatosReportePresupuestoExtras.ImporteMaterialesMe = agrupadores.Sum(r => r.TotalMaterialExplotadoMe);
		}

		/// <summary>
		/// Default price hooks return the stored value unchanged. Overrides decide which price the
		/// leaf calculation uses and writes back onto the row.
		/// </summary>
		protected virtual decimal ObtenPrecioUnitarioPorOpcion(RenglonDePresupuesto r)
        {
            return r.PrecioUnitario;
        }

		protected virtual decimal ObtenPrecioUnitarioMNPorOpcion(RenglonDePresupuesto r)
		{
			return r.PrecioUnitarioMonedaNacional;
		}

		protected virtual decimal ObtenPrecioUnitarioMEPorOpcion(RenglonDePresupuesto r)
		{
			return r.PrecioUnitarioMonedaExtranjera;
		}

		protected virtual decimal ObtenPrecioUnitarioExtraPorOpcion(RenglonDePresupuesto r)
        {
            return r.PrecioUnitarioExtra;
        }

		protected virtual decimal ObtenPrecioUnitarioExtraMNPorOpcion(RenglonDePresupuesto r)
		{
			return r.PrecioUnitarioExtraMn;
		}

		protected virtual decimal ObtenPrecioUnitarioExtraMEPorOpcion(RenglonDePresupuesto r)
		{
			return r.PrecioUnitarioExtraMe;
		}

		/// <summary>
		/// Rebinds each matching Sum or Count label in a group band to its grouper's own field. The
		/// label then shows the grouper's precomputed amount instead of adding row values across
		/// the group.
		/// </summary>
		private void PreparaSumariosPorAgrupador(List<GroupBand> bands)
        {
            foreach (GroupBand gb in bands)
            {
                reporte.ProcesaTagsEspeciales(gb, delegate(XRControl control, XRBinding binding)
                {
                    // The column name is the DataMember after its first dot, e.g. "Concepto.Total"
                    // gives "Total".
                    string name = binding.DataMember;
                    if (binding.DataMember.Contains("."))
                    {
                        name = binding.DataMember.Substring(binding.DataMember.IndexOf('.') + 1);
                    }

                    if (control is XRLabel && (control as XRLabel).Summary != null)
                    {
                        if ((control as XRLabel).Summary.Func == SummaryFunc.Sum || (control as XRLabel).Summary.Func == SummaryFunc.Count)
                        {
                            if (columnasTotalesAgrupador.Contains(name, StringComparer.OrdinalIgnoreCase))
                            {
                                // Single throws unless exactly one GroupHeaderBand has this level.
                                // Its first group field name, minus the SECCIONWBSPREFIX prefix,
                                // selects the grouper.
                                string wbsGrupo = reporte.Bands.OfType<GroupHeaderBand>().Single(b1 => b1.Level == gb.Level).GroupFields[0].FieldName.Substring(ServicioReportesWBSConstantes.SECCIONWBSPREFIX.Length);

                                // If the stripped field name is "2", a label bound to
                                // "Concepto.Total" is rebound to "Concepto.Agrupador2.Total", with
                                // the same property and format.
                                XRBinding newBinding = new XRBinding(binding.PropertyName, binding.DataSource,
                                    "Concepto.Agrupador" + wbsGrupo + "." + name, binding.FormatString);
                                control.DataBindings.Remove(binding);
                                control.DataBindings.Add(newBinding);

                                (control as XRLabel).SummaryGetResult += SumarioPorAgrupador_SummaryGetResult;
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Uses the first collected value as the result, so the grouper's amount appears once
        /// rather than once per row. With no values, or a null first value, the summary is left to
        /// the report.
        /// </summary>
        private void SumarioPorAgrupador_SummaryGetResult(object sender, SummaryGetResultEventArgs e)
        {
            if (e.CalculatedValues.Count > 0 && e.CalculatedValues[0] != null)
            {
                e.Result = (decimal)e.CalculatedValues[0];
                e.Handled = true;
            }
        }

        /// <summary>
        /// Margin labels on listed columns get their value from the precomputed budget totals
        /// instead of a row-by-row sum.
        /// </summary>
        private void PreparaSumariosPorReporte(Band band)
        {
            reporte.ProcesaTagsEspeciales(band, delegate(XRControl control, XRBinding binding)
            {
                string name = binding.DataMember;
                if (binding.DataMember.Contains("."))
                {
                    name = binding.DataMember.Substring(binding.DataMember.IndexOf('.') + 1);
                }

                if (control is XRLabel && (control as XRLabel).Summary != null)
                {
                    if ((control as XRLabel).Summary.Func == SummaryFunc.Sum || (control as XRLabel).Summary.Func == SummaryFunc.Count)
                    {
                        if (columnasTotalesAgrupador.Contains(name, StringComparer.OrdinalIgnoreCase))
                        {
                            (control as XRLabel).SummaryGetResult += SumarioPorReporte_SummaryGetResult;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Looks up the DatosReportePresupuestoExtras property whose name matches the label's first
        /// binding, ignoring case. For example, "Concepto.TotalDeMaterial" returns the extras'
        /// TotalDeMaterial. Names with no matching property print 0.
        /// </summary>
        private void SumarioPorReporte_SummaryGetResult(object sender, SummaryGetResultEventArgs e)
        {
            string name = (sender as XRLabel).DataBindings[0].DataMember;
            if (name.Contains("."))
            {
                name = name.Substring(name.IndexOf('.') + 1);
            }

            var prop = TypeDescriptor.GetProperties(typeof(DatosReportePresupuestoExtras)).Cast<PropertyDescriptor>()
                .SingleOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

            e.Result = 0.0m;
            if (prop != null)
            {
                e.Result = prop.GetValue(datosReporte.DatosReportePresupuestoExtras);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Page header and footer labels on listed decimal columns get per-page state in their Tag.
        /// Sum labels show the amount for the current page, and Count labels show a running total
        /// up to and including it.
        /// </summary>
        private void PreparaSumariosPorHoja(Band band)
        {
            reporte.ProcesaTagsEspeciales(band, delegate(XRControl control, XRBinding binding)
            {
                string name = binding.DataMember;
                if (binding.DataMember.Contains("."))
                {
                    name = binding.DataMember.Substring(binding.DataMember.IndexOf('.') + 1);
                }

                if (control is XRLabel && (control as XRLabel).Summary != null)
                {
                    if ((control as XRLabel).Summary.Func == SummaryFunc.Sum || (control as XRLabel).Summary.Func == SummaryFunc.Count)
                    {
                        if (columnasTotalesAgrupador.Contains(name, StringComparer.OrdinalIgnoreCase))
                        {
                            PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(RenglonDePresupuesto)).Cast<PropertyDescriptor>()
                                .SingleOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

                            // Columns missing from RenglonDePresupuesto or not decimal keep the
                            // report's normal summary.
                            if (prop != null && prop.PropertyType == typeof(decimal))
                            {
                                if ((control as XRLabel).Summary.Func == SummaryFunc.Sum)
                                {
                                    InfoImporteHoja info = new InfoImporteHoja();
                                    info.propertyDescriptor = prop;
                                    control.Tag = info;
                                    (control as XRLabel).SummaryReset += ImporteHoja_SummaryReset;
                                    (control as XRLabel).SummaryRowChanged += ImporteHoja_SummaryRowChanged;
                                    (control as XRLabel).SummaryGetResult += ImporteHoja_SummaryGetResult;
                                }
                                else
                                {
                                    InfoAcumuladoHastaHoja info = new InfoAcumuladoHastaHoja();
                                    info.propertyDescriptor = prop;
                                    control.Tag = info;
                                    (control as XRLabel).SummaryReset += ImporteAcumuladoHoja_SummaryReset;
                                    (control as XRLabel).SummaryRowChanged += ImporteAcumuladoHoja_SummaryRowChanged;
                                    (control as XRLabel).SummaryGetResult += ImporteAcumuladoHoja_SummaryGetResult;
                                }
                            }
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Per-label state for a page amount. renglonesImpresos is never cleared, so a row seen on
        /// an earlier page is not counted again. renglonesEnHoja is emptied at each summary reset.
        /// </summary>
        public class InfoImporteHoja
        {
            internal HashSet<int> renglonesImpresos;
            internal List<RenglonDePresupuesto> renglonesEnHoja;
            internal PropertyDescriptor propertyDescriptor;

            public InfoImporteHoja()
            {
                renglonesImpresos = new HashSet<int>();
                renglonesEnHoja = new List<RenglonDePresupuesto>();
            }
        }

        /// <summary>
        /// Per-label state for the running total. Like InfoImporteHoja, but it also carries
        /// importeAcumuladoHastaHoja, the amount added up over the pages so far.
        /// </summary>
        public class InfoAcumuladoHastaHoja
        {
            internal HashSet<int> renglonesImpresos;
            internal decimal importeAcumuladoHastaHoja;
            internal List<RenglonDePresupuesto> renglonesEnHoja;
            internal PropertyDescriptor propertyDescriptor;

            public InfoAcumuladoHastaHoja()
            {
                renglonesImpresos = new HashSet<int>();
                renglonesEnHoja = new List<RenglonDePresupuesto>();
            }
        }

        /// <summary>
        /// Starts a new page's row list; rows already counted stay recorded.
        /// </summary>
        private void ImporteHoja_SummaryReset(object sender, EventArgs e)
        {
            XRLabel label = sender as XRLabel;
            InfoImporteHoja info = label.Tag as InfoImporteHoja;

            info.renglonesEnHoja.Clear();
        }

        private void ImporteHoja_SummaryRowChanged(object sender, EventArgs e)
        {
            XRLabel label = sender as XRLabel;
            InfoImporteHoja info = label.Tag as InfoImporteHoja;

            // The current row must be a RenglonDePresupuesto. Rows are identified by Oid, so a row
            // printed again is skipped.
            RenglonDePresupuesto r = (RenglonDePresupuesto)reporte.GetCurrentRow();
            if (info.renglonesImpresos.Contains(r.Oid))
            {
                return;
            }

            info.renglonesImpresos.Add(r.Oid);
            info.renglonesEnHoja.Add(r);
        }

        private void ImporteHoja_SummaryGetResult(object sender, SummaryGetResultEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            InfoImporteHoja info = label.Tag as InfoImporteHoja;

            // The page amount is computed from the page's rows through their groupers, not by
            // adding the raw column.
            e.Result = CalculaImportesPorAgrupador(info.renglonesEnHoja, info.propertyDescriptor);
            e.Handled = true;
        }

        private void ImporteAcumuladoHoja_SummaryReset(object sender, EventArgs e)
        {
            XRLabel label = sender as XRLabel;
            InfoAcumuladoHastaHoja info = label.Tag as InfoAcumuladoHastaHoja;

            info.renglonesEnHoja.Clear();
        }

        /// <summary>
        /// Collects rows exactly like ImporteHoja_SummaryRowChanged, into the running-total state.
        /// </summary>
        private void ImporteAcumuladoHoja_SummaryRowChanged(object sender, EventArgs e)
        {
            XRLabel label = sender as XRLabel;
            InfoAcumuladoHastaHoja info = label.Tag as InfoAcumuladoHastaHoja;

            RenglonDePresupuesto r = (RenglonDePresupuesto)reporte.GetCurrentRow();
            if (info.renglonesImpresos.Contains(r.Oid))
            {
                return;
            }

            info.renglonesImpresos.Add(r.Oid);
            info.renglonesEnHoja.Add(r);
        }

        private void ImporteAcumuladoHoja_SummaryGetResult(object sender, SummaryGetResultEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            InfoAcumuladoHastaHoja info = label.Tag as InfoAcumuladoHastaHoja;

            // Each result call adds the current page's amount. For pages worth 1,000 and 500, the
            // label shows 1,000 and then 1,500.
            info.importeAcumuladoHastaHoja += CalculaImportesPorAgrupador(info.renglonesEnHoja, info.propertyDescriptor);

            e.Result = info.importeAcumuladoHastaHoja;
            e.Handled = true;
        }

        /// <summary>
        /// Rebuilds an amount for a set of rows the same way the calculation rolls up. Each row's
        /// property value is added under its parent's WBS. Every ancestor key is then created, and
        /// amounts are rolled up level by level, scaling each grouper by its Cantidad.
        /// </summary>
        private decimal CalculaImportesPorAgrupador(List<RenglonDePresupuesto> renglones, PropertyDescriptor property)
        {
            var agrupadores = new Dictionary<string, decimal>();
            foreach (RenglonDePresupuesto r in renglones)
            {
                // Each row must have a RenglonPadre; the parent's WBS is the dictionary key.
                if (!agrupadores.ContainsKey(r.RenglonPadre.WBS))
                {
                    agrupadores.Add(r.RenglonPadre.WBS, 0.0m);
                }

                agrupadores[r.RenglonPadre.WBS] += (decimal)property.GetValue(r);

                // Ensures every ancestor has an entry, so the roll-up below always has a target
                // key.
                AgregaAscendencia(agrupadores, r.RenglonPadre);
            }

            decimal total = 0.0m;
            // Descending WBS order handles a child grouper before its parent when the parent's WBS
            // sorts before the child's. Example: "1.2" with Cantidad 2 and 30 adds 60 to "1".
            // "1.1" with Cantidad 1 and 150 adds 150. "1" has no parent and contributes 210.
            foreach (string a in agrupadores.Keys.OrderByDescending(a => a))
            {
                // Single requires each key to match exactly one non-auxiliary row from
                // agrupadoresEnReporte.
                var agrupador = agrupadoresEnReporte.Single(ag => ag.WBS == a);
                var padre = agrupador.RenglonPadre;
                if (padre != null)
                {
                    agrupadores[padre.WBS] += (agrupador.Cantidad.Precision((int)decInfo.CantidadesEnPresupuesto) * agrupadores[a]).Precision((int)decInfo.Costos);
                }
                else
                {
                    total += agrupadores[a];
                }
            }

            // The amounts of all top-level groupers are returned together. If none of the page's
            // rows descend from one, the page amount is 0.
            return total;
        }

        /// <summary>
        /// Adds a zero entry for every ancestor of the given row, walking RenglonPadre up to the
        /// root.
        /// </summary>
        private void AgregaAscendencia(Dictionary<string, decimal> agrupadores, RenglonDePresupuesto renglon)
        {
            if (renglon.RenglonPadre != null)
            {
                if (!agrupadores.ContainsKey(renglon.RenglonPadre.WBS))
                {
                    agrupadores.Add(renglon.RenglonPadre.WBS, 0m);
                }

                AgregaAscendencia(agrupadores, renglon.RenglonPadre);
            }
        }

        /// <summary>
        /// A row counts as a parent only if some row in the given list has its Oid as ParentOid.
        /// RenglonesHijos is not consulted, and the whole list is scanned on each call.
        /// </summary>
        internal static bool ConceptoTieneHijos(IList<RenglonDePresupuesto> renglones, RenglonDePresupuesto rPadre)
        {
            return renglones.Any(r => r.ParentOid == rPadre.Oid);
        }
    }
}
