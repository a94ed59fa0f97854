/*
 * Supplies the values for a unit-price analysis report: the budget lines to print, the parameters
 * copied from the options object, and the calculated fields that show each component resource and
 * overhead row. InicializarParametros must run first, because it stores the options object that
 * most handlers and ObtenerRenglonesDePresupuesto read. PreparaReporte then loads recalculoInfo,
 * whose decimal settings the handlers use to round costs, matrix quantities and overhead factors.
 * PreprocesaReporte builds the analysis service and has it lay out the parent resource block
 * before it processes the report. Each GetValue handler reads the current row of DetailReport (a
 * RecursoComponente) or DetailReport1 (a Sobrecosto) and decides from composition, type and
 * breakdown whether to fill a value.
 */
using System.Linq;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Rounding;
using JalreRex.Presentation;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Recursos;
using System.Collections.Generic;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.Services;
using Jalrerex.Commons.Services.VisualReporting;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
	public partial class ReporteAnalisisPreciosUnitariosSistema : ReporteAnalisisPrecioUnitario, IReporteSistema
	{
		/// <summary>
		/// Set by InicializarParametros and read by most handlers below without a null check, so it
		/// has to be assigned before the report is generated.
		/// </summary>
		public OpcionesReporteAnalisisPU opciones;
		/// <summary>
		/// Passed to the service in ProcesaConfiguracionRecursoPadre to configure the parent
		/// resource columns.
		/// </summary>
		public JalreRex.Presentation.ControlPresentation PresentacionHP;
		#region Miembros Jalrerex

		/// <summary>
		/// Handed as-is to the analysis service built in PreprocesaReporte.
		/// </summary>
		public IDictionary<string, ControlPresentation> PresentacionesDesglose;
       
		/// <summary>
		/// Ids of the budget lines picked for printing; only used when the print range is
		/// Seleccionado or Parcial, and then widened with the ids of their ancestors.
		/// </summary>
		public IList<int> OidsList { get; set; }
		
		/// <summary>
		/// Filled by PreparaReporte; handlers that check it for null leave their field unassigned
		/// until it is loaded.
		/// </summary>
		private RecalculoInfo recalculoInfo;
		#endregion

		#region Constructores

		/// <summary>
		/// The default constructor turns the page-break parameter on after the components exist;
		/// the container constructor below does not, but InicializarParametros sets it again.
		/// </summary>
		public ReporteAnalisisPreciosUnitariosSistema()
		{
			InitializeComponent();
			SaltoPagina.Value = true;
		}
		
		public ReporteAnalisisPreciosUnitariosSistema(System.ComponentModel.IContainer container)
		{
			// The report is registered in the container before its components are created.
			container.Add(this);
			InitializeComponent();
		}
		#endregion

		#region Métodos Jalrerex

		/// <summary>
		/// CargaDatosDecimales runs before the service is built, and the service receives DecInfo.
		/// The parent resource columns are configured before ProcesaReporteAnalisis runs.
		/// </summary>
		public void PreprocesaReporte()
		{
			CargaDatosDecimales();
			var service = new ServicioReportesSistemaAnalisisTipoFicha(this, opciones,
                (ServicioTraduccionVistaAReporte)this.ServicioTraduccionBaseAReporte,PresentacionesDesglose, DecInfo,
				EquivalenciasDesglose, EquivalenciasCompuestos);
			ProcesaConfiguracionRecursoPadre(service);
			service.ProcesaReporteAnalisis();
	    }

		/// <summary>
		/// Overridable hook; this version binds the parent resource block to the columns
		/// "FormulaCantidad", "PrecioUnitario" and "Total", so a derived report can pick other
		/// columns.
		/// </summary>
		protected virtual void ProcesaConfiguracionRecursoPadre(ServicioReportesSistemaAnalisisTipoFicha service)
		{
            service.ConfigurarRecursoPadreSegunPresentacionHP(PresentacionHP, "FormulaCantidad",
	            "PrecioUnitario", "Total");
		}
		#endregion

		#region Métodos de Configuración de parámetros
		/// <summary>
		/// Copies the options into report parameters. Note the mapping: DesglosarConceptos takes
		/// DesglosarMatrices and DesglosarSubcontratos takes DesglosarTrabajos. Imprimir is reset
		/// to 0 each time.
		/// </summary>
		public void InicializarParametros(OpcionesReporteAnalisisPU opciones)
		{
			this.opciones = opciones;
			SaltoPagina.Value = true;
			Imprimir.Value = 0;
			DesglosarMateriales.Value = this.opciones.DesglosarMateriales;
			DesglosarManoObra.Value = this.opciones.DesglosarManoDeObra;
			DesglosarHerramienta.Value = this.opciones.DesglosarHerramienta;
			DesglosarEquipo.Value = this.opciones.DesglosarEquipo;
			DesglosarConceptos.Value = this.opciones.DesglosarMatrices;
			DesglosarAuxiliares.Value = this.opciones.DesglosarAuxiliares;
			DesglosarFletes.Value = this.opciones.DesglosarFletes;
			DesglosarSubcontratos.Value = this.opciones.DesglosarTrabajos;
			ImprimirRendimientosDeEquipo.Value = this.opciones.ImprimirRendimientosDeEquipo;
			ImprimirRendimientosMO.Value = this.opciones.ImprimirRendimientosManoDeObra;
			ImprimirColumnasEspeciales.Value = this.opciones.ImprimirColumnasEspeciales;
			ConsolidarMatrices.Value = opciones.ConsolidacionDeAnalisis;
			OrdenDeConsolidado.Value = opciones.OrdenDeConsolidado;
		}
		#endregion

		/// <summary>
		/// The recalculation info comes from the project repository and is loaded before the base
		/// preparation runs.
		/// </summary>
		public override bool PreparaReporte()
		{
            recalculoInfo = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId).ObtenerInformacionDeRecalculo();
            return base.PreparaReporte();
		}
		

		/// <summary>
		/// For a selected or partial range, the chosen ids are joined with the ids of their
		/// ancestors so that parent lines print too. Union drops duplicates; for example, selected
		/// {12, 15} with ancestors {3, 1, 3} gives {12, 15, 3, 1}. Any other range defers to the
		/// base class.
		/// </summary>
		protected override IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuesto()
		{
			IList<RenglonDePresupuesto> renglones = new List<RenglonDePresupuesto>();
			if (opciones.RangoDeImpresion == RangoImpresion.Seleccionado || opciones.RangoDeImpresion == RangoImpresion.Parcial)
			{
				// The hierarchy lookup and the line load both happen inside this open work-space
				// session.
				using (ProjectContext.WorkSpaceDataSession.OpenSession())
				{
					var repositorioHoja = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);
                    var oidsJerarquia = repositorioHoja.ObtenerIdsJerarquiaSuperior(OidsList.ToArray()).Select(r => r.RenglonDePresupuestoId).ToList();
                    OidsList = OidsList.Union(oidsJerarquia).ToList();
                    if (OidsList != null)
					{
                        renglones = repositorioHoja.ObtenerRenglonesPorOids(ProjectContext.ProjectSessionId, OidsList);
                    }
				}
			}
			else
			{
				renglones = base.ObtenerRenglonesDePresupuesto();
			}
			return renglones;
		}

		#region Eventos de los controles

		/// <summary>
		/// Procesa el cambio de fila del Detalle Report solo cuando se imprimen las columnas especiales.
		/// </summary>
		protected override void OnDetailReportDataSourceRowChanged(RecursoComponente componente)
		{
			// The parameter is typed bool in the designer with default False, so the cast holds as
			// long as only booleans are assigned to it.
			if ((bool)ImprimirColumnasEspeciales.Value)
			{
				base.OnDetailReportDataSourceRowChanged(componente);
			}
		}

		/// <summary>
		/// Marks the row with "H" for a BaseDeDatos resource, "+" for a multi-element one and an
		/// empty string otherwise; with no row or no resource nothing is assigned.
		/// </summary>
		private void calculatedFieldComposicion_GetValue(object sender, GetValueEventArgs e)
		{
			var recursoComposicion = ((RecursoComponente)DetailReport.GetCurrentRow());
			if (recursoComposicion != null &&  recursoComposicion.Recurso != null)
			{
				if (recursoComposicion.Recurso.Tipo == TipoDeRecurso.BaseDeDatos)
				{
					e.Value = "H";
				}
				else
				{
					e.Value = recursoComposicion.Recurso.Composicion == ComposicionDeRecurso.VariosElementos
								  ? "+"
								  : string.Empty;
				}
			}
		}

		/// <summary>
		/// A single-element resource that isn't BaseDeDatos shows its quantity. Any other resource
		/// gets a value only when it is not broken down: NoElementos when yields are printed for
		/// its labour or equipment nature, else Cantidad.
		/// </summary>
		private void calculatedFieldCantidad_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente) DetailReport.GetCurrentRow();
			if (recurso.Recurso.Composicion == ComposicionDeRecurso.UnElemento && recurso.Recurso.Tipo != TipoDeRecurso.BaseDeDatos)
			{
				e.Value = recurso.Cantidad;
			}
			else if (!VaADesglosarRecurso(recurso.Recurso))
			{
				if ((opciones.ImprimirRendimientosManoDeObra &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra) ||
				    (opciones.ImprimirRendimientosDeEquipo &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.MaquinaHerramienta))
				{
					e.Value = recurso.NoElementos;
				}
				else
				{
					e.Value = recurso.Cantidad;
				}
			}
		}

		/// <summary>
		/// One handler serves three fields and picks the currency by the sender's Name, so a
		/// renamed field falls through every case and shows 0.
		/// </summary>
		private void calculatedFieldCosto_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			var calculatedField = sender as CalculatedField;
			var costo = 0.0M;
			switch (calculatedField.Name)
			{
				case "calculatedFieldCosto":
					costo = recurso.Costo;
					break;
				case "calculatedFieldCostoMN":
					costo = recurso.CostoMonedaNacional;
					break;
				case "calculatedFieldCostoME":
					costo = recurso.CostoMonedaExtranjera;
					break;
			}
			// Unlike Cantidad and Total, this check does not exclude BaseDeDatos, so a
			// single-element BaseDeDatos resource still shows its cost.
			if (recurso.Recurso.Composicion == ComposicionDeRecurso.UnElemento)
			{
				e.Value = costo;
			}
			else if (!VaADesglosarRecurso(recurso.Recurso))
			{
					e.Value = costo;
			}
		}

		/// <summary>
		/// Shared by the base, MN and ME total fields; the sender's Name picks which total and cost
		/// pair is read.
		/// </summary>
		private void calculatedFieldTotal_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			var calculatedField = sender as CalculatedField;
			var total = 0.0M;
			var costo = 0.0M;
			switch (calculatedField.Name)
			{
				case "calculatedFieldTotal":
					total = recurso.Total;
					costo = recurso.Costo;
					break;
				case "calculatedFieldTotalMN":
					total = recurso.TotalMonedaNacional;
					costo = recurso.CostoMonedaNacional;
					break;
				case "calculatedFieldTotalME":
					total = recurso.TotalMonedaExtranjera;
					costo = recurso.CostoMonedaExtranjera;
					break;
			}
			if (recurso.Recurso.Composicion == ComposicionDeRecurso.UnElemento && recurso.Recurso.Tipo != TipoDeRecurso.BaseDeDatos)
			{
				e.Value = total;
			}
			else if (!VaADesglosarRecurso(recurso.Recurso))
			{
				if ((opciones.ImprimirRendimientosManoDeObra &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra) ||
				    (opciones.ImprimirRendimientosDeEquipo &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.MaquinaHerramienta))
				{
					// When yields are printed, the total is rebuilt from rounded parts: cost
					// rounded to Costos decimals times NoElementos rounded to CantidadesEnMatrices
					// decimals, then rounded again. For example, with 2 and 3 decimals, 10.00 ×
					// 1.500 gives 15.00.
					e.Value = (costo.Precision((int) recalculoInfo.DecimalesInfo.Costos)
					          * recurso.NoElementos.Precision((int) recalculoInfo.DecimalesInfo.CantidadesEnMatrices))
					          .Precision((int) recalculoInfo.DecimalesInfo.Costos);
				}
				else
				{
					e.Value = total;
				}
			}
		}

		/// <summary>
		/// Builds the label text "No. de elementos: " followed by NoElementos rounded to the
		/// matrix-quantity decimals.
		/// </summary>
		private void calculatedFieldUnidadesEjecutoras_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
            if (recurso != null && recalculoInfo != null)
			{
                e.Value = "No. de elementos: " + recurso.NoElementos.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnMatrices);
			}
		}

		/// <summary>
		/// Partial amount is the rounded cost times the rounded number of elements in the currency
		/// the field's Name selects; the product itself is not rounded again, unlike the yield
		/// branch of the Total handler.
		/// </summary>
		private void calculatedFieldImportParcial_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente) DetailReport.GetCurrentRow();
			if (recurso != null && recalculoInfo != null)
			{
				var calculatedField = sender as CalculatedField;
				switch (calculatedField.Name)
				{
					case "calculatedFieldImporteParcial":
						e.Value = recurso.Costo.Precision((int)recalculoInfo.DecimalesInfo.Costos)
								  * recurso.NoElementos.Precision((int) recalculoInfo.DecimalesInfo.CantidadesEnMatrices);
						break;
					case "calculatedFieldImporteParcialMN":
						e.Value = recurso.CostoMonedaNacional.Precision((int)recalculoInfo.DecimalesInfo.Costos)
						          * recurso.NoElementos.Precision((int) recalculoInfo.DecimalesInfo.CantidadesEnMatrices);
						break;
					case "calculatedFieldImporteParcialME":
						e.Value = recurso.CostoMonedaExtranjera.Precision((int)recalculoInfo.DecimalesInfo.Costos)
						          * recurso.NoElementos.Precision((int) recalculoInfo.DecimalesInfo.CantidadesEnMatrices);
						break;
				}
			}
		}

		/// <summary>
		/// Shows a yield label such as "Rendimiento: &lt;value&gt; &lt;parent unit&gt;/&lt;resource
		/// unit&gt;" for labour, or for equipment and BaseDeDatos, when the matching option is on.
		/// Otherwise it shows "Cantidad: " and the rounded quantity. This test uses Recurso.Tipo,
		/// while the other handlers use Naturaleza.TipoRecurso.
		/// </summary>
		private void CalculateFieldRendimientoCantidad_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			if (recurso != null && recalculoInfo != null)
			{
				if ((opciones.ImprimirRendimientosManoDeObra && recurso.Recurso.Tipo == TipoDeRecurso.ManoDeObra) ||
					(opciones.ImprimirRendimientosDeEquipo && (recurso.Recurso.Tipo == TipoDeRecurso.MaquinaHerramienta || recurso.Recurso.Tipo == TipoDeRecurso.BaseDeDatos)))
                    {
					    e.Value = "Rendimiento: " + recurso.Rendimiento.Precision((int) recalculoInfo.DecimalesInfo.CantidadesEnMatrices) + " " + recurso.Matriz.RecursoPadre.Unidad + "/" + recurso.Recurso.Unidad;
					}
					else
					{
                    e.Value = "Cantidad: " + recurso.Cantidad.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnMatrices);
					}
			}
		}

		/// <summary>
		/// Returns the component total in the currency chosen by the field's Name, rounded to the
		/// cost decimals from recalculoInfo.
		/// </summary>
		private void calculatedFieldImporteConRendimiento_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			if (recurso != null && recalculoInfo != null)
			{
				var calculatedField = sender as CalculatedField;
			    switch (calculatedField.Name)
			    {
			        case "calculatedFieldImporteConRendimiento":
                        e.Value = recurso.Total.Precision((int)recalculoInfo.DecimalesInfo.Costos);
			            break;
			        case "calculatedFieldImporteConRendimientoMN":
                        e.Value = recurso.TotalMonedaNacional.Precision((int)recalculoInfo.DecimalesInfo.Costos);
                        break;
			        case "calculatedFieldImporteConRendimientoME":
                        e.Value = recurso.TotalMonedaExtranjera.Precision((int)recalculoInfo.DecimalesInfo.Costos);
                        break;
			    }    
			}
		}

		/// <summary>
		/// The tax is the project's percentage of either the matrix's exploded material (materials
		/// tax) or the line's unit price, rounded with DecInfo rather than recalculoInfo. For
		/// example, 16 / 100 × 250.00 gives 40.00. The designer's ImportePUeImpuesto expression
		/// adds this to PrecioUnitario.
		/// </summary>
		private void ImporteImpuesto_GetValue(object sender, GetValueEventArgs e)
		{
			var datosReporteAnalisis = (Datos.DatosReporteAnalisisPrecioUnitario) bindingSource.DataSource;
			var concepto = (RenglonDePresupuesto) e.Row;
			if (opciones.ImpuestoTipo == TipoImpuesto.Materiales)
			{
				e.Value = (datosReporteAnalisis.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto/100*concepto.Concepto.Matriz.MaterialExplotado).Precision((int)DecInfo.Costos);
			}
			else
			{
				e.Value = (datosReporteAnalisis.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto/100*concepto.PrecioUnitario).Precision((int)DecInfo.Costos);
			}
		}

		/// <summary>
		/// Same rule in foreign currency, using MaterialExplotadoMe or
		/// PrecioUnitarioMonedaExtranjera; ImportePUeImpuestoME adds the result to the foreign unit
		/// price.
		/// </summary>
		private void ImporteImpuestoME_GetValue(object sender, GetValueEventArgs e)
		{
			var datosReporteAnalisis = (Datos.DatosReporteAnalisisPrecioUnitario)bindingSource.DataSource;
			var concepto = (RenglonDePresupuesto)e.Row;
			if (opciones.ImpuestoTipo == TipoImpuesto.Materiales)
			{
				e.Value = (datosReporteAnalisis.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100 * concepto.Concepto.Matriz.MaterialExplotadoMe).Precision((int)DecInfo.Costos);
			}
			else
			{
				e.Value = (datosReporteAnalisis.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100 * concepto.PrecioUnitarioMonedaExtranjera).Precision((int)DecInfo.Costos);
			}
		}

		/// <summary>
		/// Same rule in national currency, using MaterialExplotadoMn or
		/// PrecioUnitarioMonedaNacional; ImportePUeImpuestoMN adds the result to the national unit
		/// price.
		/// </summary>
		private void ImporteImpuestoMN_GetValue(object sender, GetValueEventArgs e)
		{
			var datosReporteAnalisis = (Datos.DatosReporteAnalisisPrecioUnitario)bindingSource.DataSource;
			var concepto = (RenglonDePresupuesto)e.Row;
			if (opciones.ImpuestoTipo == TipoImpuesto.Materiales)
			{
				e.Value = (datosReporteAnalisis.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100 * concepto.Concepto.Matriz.MaterialExplotadoMn).Precision((int)DecInfo.Costos);
			}
			else
			{
				e.Value = (datosReporteAnalisis.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100 * concepto.PrecioUnitarioMonedaNacional).Precision((int)DecInfo.Costos);
			}
		}

		/// <summary>
		/// Only material-and-labour overheads get a value: ValorMo rounded to the overhead-factor
		/// decimals with "%" appended. Other overhead types are left unassigned.
		/// </summary>
		private void calculatedFieldPorcentaje_GetValue(object sender, GetValueEventArgs e)
		{
			var sobrecosto = (Sobrecosto)DetailReport1.GetCurrentRow();
			if (sobrecosto.Tipo == TipoSobrecosto.MaterialManoDeObra)
			{
                e.Value = sobrecosto.ValorMo.Precision((int)recalculoInfo.DecimalesInfo.FactoresSobrecostos) + "%";
			}
		}

		/// <summary>
		/// Foreign-currency counterpart, using ValorMe under the same overhead-type condition.
		/// </summary>
		private void calculatedFieldPorcentajeME_GetValue(object sender, GetValueEventArgs e)
		{
			var sobrecosto = (Sobrecosto)DetailReport1.GetCurrentRow();
			if (sobrecosto.Tipo == TipoSobrecosto.MaterialManoDeObra)
			{
			    e.Value = sobrecosto.ValorMe.Precision((int)recalculoInfo.DecimalesInfo.FactoresSobrecostos) + "%";
			}
		}

		/// <summary>
		/// National-currency counterpart, using ValorMn under the same overhead-type condition.
		/// </summary>
		private void calculatedFieldPorcentajeMN_GetValue(object sender, GetValueEventArgs e)
		{
			var sobrecosto = (Sobrecosto)DetailReport1.GetCurrentRow();
			if (sobrecosto.Tipo == TipoSobrecosto.MaterialManoDeObra)
			{
				e.Value = sobrecosto.ValorMn.Precision((int)recalculoInfo.DecimalesInfo.FactoresSobrecostos) + "%";
			}
		}

		/// <summary>
		/// The empty branches leave the share unassigned for labour or equipment whose yields are
		/// printed; other resources that are not broken down show it.
		/// </summary>
		private void calculatedFieldPorcentajeParticipacion_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			if (recurso.Recurso.Composicion == ComposicionDeRecurso.UnElemento && recurso.Recurso.Tipo != TipoDeRecurso.BaseDeDatos)
			{
				e.Value = recurso.PorcentajeParticipacion;
			}
			else if (!VaADesglosarRecurso(recurso.Recurso))
			{
				if (opciones.ImprimirRendimientosManoDeObra && recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra)
				{
				}
				else if (opciones.ImprimirRendimientosDeEquipo &&
						 recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.MaquinaHerramienta)
				{
				}
				else
				{
					e.Value = recurso.PorcentajeParticipacion;
				}
			}
		}

		/// <summary>
		/// Scales the share percentage by 1/100 whenever the row and the recalculation info exist,
		/// with no type or breakdown test.
		/// </summary>
		private void calculatedFieldImportePorcentajeParticipacion_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			if (recurso != null && recalculoInfo != null)
			{
                e.Value = (recurso.PorcentajeParticipacion / 100); 
			}
		}

		/// <summary>
		/// Both inner branches assign the same value. In effect the base cost shows for
		/// single-element non-BaseDeDatos resources and for any resource that is not broken down.
		/// </summary>
		private void calculatedFieldCostoBase_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			if (recurso.Recurso.Composicion == ComposicionDeRecurso.UnElemento && recurso.Recurso.Tipo != TipoDeRecurso.BaseDeDatos)
			{
				e.Value = recurso.Recurso.CostoBase;
			}
			else if (!VaADesglosarRecurso(recurso.Recurso))
			{
				if ((opciones.ImprimirRendimientosManoDeObra &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra) ||
				    (opciones.ImprimirRendimientosDeEquipo &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.MaquinaHerramienta))
				{
					e.Value = recurso.Recurso.CostoBase;
				}
				else
				{
					e.Value = recurso.Recurso.CostoBase;
				}
			}
		}

		/// <summary>
		/// As with CostoBase, both inner branches assign NoElementos, so the yield options do not
		/// change the result here.
		/// </summary>
		private void calculatedFieldNoElementos_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			if (recurso.Recurso.Composicion == ComposicionDeRecurso.UnElemento && recurso.Recurso.Tipo != TipoDeRecurso.BaseDeDatos)
			{
				e.Value = recurso.NoElementos;
			}
			else if (!VaADesglosarRecurso(recurso.Recurso))
			{
				if ((opciones.ImprimirRendimientosManoDeObra &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra) ||
				    (opciones.ImprimirRendimientosDeEquipo &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.MaquinaHerramienta))
				{
					e.Value = recurso.NoElementos;
				}
				else
				{
					e.Value = recurso.NoElementos;
				}
			}
		}

		/// <summary>
		/// Only labour resources get a value, read from RecursoManoDeObra, and only when
		/// single-element or not broken down.
		/// </summary>
		private void calculatedFieldSalarioBase_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			if (recurso.Recurso.Tipo == TipoDeRecurso.ManoDeObra)
			{
				if (recurso.Recurso.Composicion == ComposicionDeRecurso.UnElemento)
				{
					e.Value = recurso.RecursoManoDeObra.SalarioBase;
				}
				else if (!VaADesglosarRecurso(recurso.Recurso))
				{
					e.Value = recurso.RecursoManoDeObra.SalarioBase;
				}
			}
		}

		/// <summary>
		/// Same conditions as the base salary, but reads SalarioReal.
		/// </summary>
		private void calculatedFieldSalarioReal_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			if (recurso.Recurso.Tipo == TipoDeRecurso.ManoDeObra)
			{
				if (recurso.Recurso.Composicion == ComposicionDeRecurso.UnElemento)
				{
					e.Value = recurso.RecursoManoDeObra.SalarioReal;
				}
				else if (!VaADesglosarRecurso(recurso.Recurso))
				{
					e.Value = recurso.RecursoManoDeObra.SalarioReal;
				}
			}
		}

		/// <summary>
		/// Yield follows the same composition and breakdown test as NoElementos; both inner
		/// branches assign Rendimiento.
		/// </summary>
		private void calculatedFieldRendimiento_GetValue(object sender, GetValueEventArgs e)
		{
			var recurso = (RecursoComponente)DetailReport.GetCurrentRow();
			if (recurso.Recurso.Composicion == ComposicionDeRecurso.UnElemento && recurso.Recurso.Tipo != TipoDeRecurso.BaseDeDatos)
			{
				e.Value = recurso.Rendimiento;
			}
			else if (!VaADesglosarRecurso(recurso.Recurso))
			{
				if ((opciones.ImprimirRendimientosManoDeObra &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra) ||
				    (opciones.ImprimirRendimientosDeEquipo &&
				     recurso.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.MaquinaHerramienta))
				{
					e.Value = recurso.Rendimiento;
				}
				else
				{
					e.Value = recurso.Rendimiento;
				}
			}
		}
		#endregion
	}
}
