/*
 * Prints a direct-cost analysis report: a list of resources of the chosen kinds and, under each
 * one that has a matrix, its components, with an optional second level for compound components.
 * PreparaReporte loads project data into one DatosReporteAnalisisAuxiliaresPrecioUnitario object,
 * fills its Recurso list according to the Ambito and Incluir* parameters, and attaches the
 * row-changed handlers. As printing moves through the main rows, one handler refills the
 * Componente list from the current resource's matrix. As the nested DetailReport moves, another
 * refills Componente2 when the component is compound and its kind's Desglosar* parameter is on.
 * Every handler also moves the shared calculated fields to the data member now being printed.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DevExpress.XtraReports.UI;

using Opus.Commons.Services;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Vistas;

using NHibernate;
using JalreRex.Commons.Services.Reporting.Custom;

using DevExpress.XtraReports.Parameters;

#endregion

namespace Opus.Planet.AdministradorReportes.Reportes
{
	using Opus.Planet.AdministradorReportes;

	/// <summary>
	/// Report class; derived reports change its behavior through the virtual hooks
	/// ProcesaTagsPieDeDetalle, OnAfterObtenerListaDeRecursos, ObtenerTiposSeleccionados and
	/// OnDetailReportDataSourceRowChanged.
	/// </summary>
	[DisplayName("Análisis a costo directo")]
	[ReportePublico()]
	public class ReporteAnalisisAuxiliaresPrecioUnitario : ReporteModulo1Base
    {
        public Dictionary<string, string> EquivalenciasCatalogoDeInsumos;  //key = nombre de la columna en el RDLC, value = descriptor.<Propiedad de NHibernate>
        public Dictionary<string, string> EquivalenciasCompuestos;         //key = nombre de la columna en el RDLC, value = nombre del calculatedField que lo contiene
        /// <summary>
        /// Besides mapping columns, its keys decide in RelocalizaCalculatedFields which calculated
        /// fields follow the band being printed, and ProcesaReportCustomCalculatedFields builds
        /// fields from it against Componente2.
        /// </summary>
        public Dictionary<string, string> EquivalenciasDesglose;           //key = nombre de la columna en el RDLC, value = descriptor.<Propiedad de NHibernate>
        /// <summary>
        /// When not null, only the Oids of these resources are passed to the repository; when null,
        /// null is passed instead, and an empty list passes an empty Oid list.
        /// </summary>
        public IList<RecursoVista> RecursosSeleccionados;
		/// <summary>
		/// Filled in PreparaReporte just before ProcesaTagsPieDeDetalle is called, so an override
		/// of that hook can read it.
		/// </summary>
		protected RecalculoInfo recalculoInfo;

		/// <summary>
		/// Single data object behind bindingSource: Recurso is set once per preparation, while
		/// Componente and Componente2 are cleared and refilled for each parent row, so they only
		/// ever hold the children of the current row.
		/// </summary>
		private DatosReporteAnalisisAuxiliaresPrecioUnitario datosReporte;
		/*Para que se ejecute DataSourceRowChanged de los subreportes se debe cumplir con estas dos condiciones:
		*	- Cada subreporte debe tener fuentes de datos incluyentes
		*	- El subreporte etiquetado tiene que ser el que tenga el nivel anidado más profundo
		***********************************************************************************/

		private System.ComponentModel.IContainer components;

		#region Parámetros

		/// <summary>
		/// Value of type AmbitoAuxiliares, SoloBasicos by default; SoloBasicos calls
		/// ObtenerAnalisisBasicos and any other value calls ObtenerAnalisisAuxiliares.
		/// </summary>
		public Parameter Ambito;
		/// <summary>
		/// The Incluir* switches decide which resource kinds are queried; all default to False, so
		/// with none checked an empty kind list reaches the repository.
		/// </summary>
		public Parameter IncluirMateriales;
		public Parameter IncluirManodeObra;
		public Parameter IncluirHerramienta;
		public Parameter IncluirEquipo;
		public Parameter IncluirAuxiliares;
		public Parameter IncluirConceptos;
		public Parameter IncluirFletes;
		public Parameter IncluirSubcontratos;
		/// <summary>
		/// The Desglosar* switches decide, per resource kind, whether a compound component is
		/// broken down into the second nested level.
		/// </summary>
		public Parameter DesglosarMateriales;
		public Parameter DesglosarManoObra;
		public Parameter DesglosarHerramienta;
		public Parameter DesglosarEquipo;
		public Parameter DesglosarAuxiliares;
		public Parameter DesglosarConceptos;
		public Parameter DesglosarFletes;
		public Parameter DesglosarSubcontratos;
		/// <summary>
		/// When true, PreparaReporte sets a page break after PieDeDetalle, so each resource group
		/// ends its page.
		/// </summary>
		public Parameter SaltoPagina;
		#endregion

		/// <summary>
		/// Calculated field on Componente whose value comes from RecursoDesglosado_GetValue: true
		/// when the row's resource would be broken down.
		/// </summary>
		private CalculatedField RecursoDesglosado;
		/// <summary>
		/// Groups main rows by Oid without sorting, giving each resource its own header and the
		/// PieDeDetalle footer.
		/// </summary>
		protected GroupHeaderBand EncabezadoDeDetalle;
		/// <summary>
		/// Nested band bound to Componente and grouped by Recurso.Naturaleza.TipoRecurso ascending;
		/// it holds DetailReport1, which is bound to Componente2 and is the deepest level.
		/// </summary>
		protected DetailReportBand DetailReport;
		protected DetailBand Componente;
		protected GroupHeaderBand EncabezadoDeTipo;
		protected GroupFooterBand PieDeTipo;
		protected DetailReportBand DetailReport1;
		protected ReportFooterBand ReportFooterComponente;
		protected DetailBand Componente2;
		protected ReportHeaderBand EncabezadoDeComponentes2;
		protected GroupFooterBand PieDeComponentes2;
		protected GroupFooterBand PieDeDetalle;

		/// <summary>
		/// Always null here; the mapping this class itself passes to the calculated-field service
		/// is EquivalenciasDesglose.
		/// </summary>
		public override Dictionary<string, string> EquivalenciasFieldName
		{
			get { return null; }
		}

		/// <summary>
		/// Also given to GeneraCalculatedFieldsFromAdus to pick the view whose fields are
		/// generated.
		/// </summary>
		public override string viewDescriptorName
		{
			get { return Modulo1Const.ViewDescriptorVistaDesglose; }
		}

        /// <summary>
        /// Fills the three maps, creates the data object and then builds the bands and parameters;
        /// the other constructor repeats the same maps, so any edit to a map must be made in both.
        /// </summary>
        public ReporteAnalisisAuxiliaresPrecioUnitario()
            : base()
        {
            // Keys point at properties read directly on a Recurso (Clave, Matriz.*), unlike
            // EquivalenciasDesglose, whose rows are components and reach the same data through
            // Recurso.
            EquivalenciasCatalogoDeInsumos = new Dictionary<string, string>()
                {
                    { "Recurso_Composicion", "calculatedFieldComposicionR" },
                    {"Recurso_Clave", "Clave"},
                    {"Recurso_Descripcion", "Descripcion"},
                    {"Recurso_Unidad", "Unidad"},
                    {"ExpresionCantidad", "ExpresionCantidad"},
                    {"Recurso_UltimaActualizacion", "UltimaActualizacion"},
                    {"Recurso_Familia", "Familia"},
                    {"Recurso_ClaveUsuario", "ClaveUsuario"},
                    {"Recurso_Comentarios", "Comentarios"},
                    {"Recurso_CostoBase", "CostoBase"},
                    {"Recurso_CostoMonedaExtranjera", "CostoMonedaExtranjera"},
                    {"Recurso_CostoMonedaNacional", "CostoMonedaNacional"},
                    {"Recurso_Indice1", "Indice1"},
                    {"Recurso_Indice2", "Indice2"},
                    {"Recurso_Indice3", "Indice3"},
                    {"Recurso_Indice4", "Indice4"},
                    {"Recurso_Indice5", "Indice5"},
                    {"Recurso_Indice6", "Indice6"},
                    {"MaterialExplotado", "Matriz.MaterialExplotado"},
                    {"MaterialExplotadoMn", "Matriz.MaterialExplotadoMn"},
                    {"MaterialExplotadoMe", "Matriz.MaterialExplotadoMe"},
                    {"Recurso_Peso", "Peso"},
                    {"Recurso_Subfamilia", "Subfamilia"},
                    {"Recurso_Tipo", "Tipo"},
                    {"ManoDeObraSalarioBase", "Matriz.ManoDeObraSalarioBase"},
                    {"ManoDeObraSalarioBaseCotizacion", "Matriz.ManoDeObraSalarioBaseCotizacion"},
                    {"ManoDeObraSalarioGravable", "Matriz.ManoDeObraSalarioGravable"}
                };
            // Values are calculated-field names, not property paths.
            EquivalenciasCompuestos = new Dictionary<string, string>()
                {   
                    {"ExpresionCantidad", "calculatedFieldCantidad"},
                    {"NoElementos", "calculatedFieldNoElementos"},
                    {"Rendimiento", "calculatedFieldRendimiento"},
                    {"Costo", "calculatedFieldCosto"},
                    {"CostoMonedaNacional", "calculatedFieldCostoMN"},
                    {"CostoMonedaExtranjera", "calculatedFieldCostoME"},
                    {"Total", "calculatedFieldTotal"},
                    {"TotalMonedaNacional", "calculatedFieldTotalMN"},
                    {"TotalMonedaExtranjera", "calculatedFieldTotalME"},
                    {"PorcentajeParticipacion", "calculatedFieldPorcentajeParticipacion"},
                    {"Recurso_CostoBase", "calculatedFieldCostoBase"},
                    {"columnSalarioReal", "calculatedFieldSalarioReal"},
                    {"columnSalarioBase", "calculatedFieldSalarioBase"}
                };
            // Component rows reach resource data through Recurso.*, labor data through
            // RecursoManoDeObra.*, and keep plain names such as Cantidad or Marca for properties
            // of the component itself; Recurso_Tipo and DefineRendimientoActividad go to
            // calculated fields.
            EquivalenciasDesglose = new Dictionary<string, string>()
                {        
                    {"ExpresionCantidad", "Cantidad"},
                    {"Recurso_Composicion", "calculatedFieldComposicion"},
                    {"Recurso_Clave", "Recurso.Clave"},
                    {"Recurso_Descripcion", "Recurso.Descripcion"},
                    {"Recurso_Unidad", "Recurso.Unidad"},
                    {"Recurso_UltimaActualizacion", "Recurso.UltimaActualizacion"},
                    {"Recurso_Familia", "Recurso.Familia"},
                    {"Recurso_ClaveUsuario", "Recurso.ClaveUsuario"},
                    {"Recurso_Comentarios", "Recurso.Comentarios"},
                    {"Recurso_CostoBase", "Recurso.CostoBase"},
                    {"columnSalarioReal", "RecursoManoDeObra.SalarioReal"},
                    {"columnSalarioBase", "RecursoManoDeObra.SalarioBase"},
                    {"Recurso_CostoMonedaExtranjera", "Recurso.CostoMonedaExtranjera"},
                    {"Recurso_CostoMonedaNacional", "Recurso.CostoMonedaNacional"},
                    {"Recurso_Indice1", "Recurso.Indice1"},
                    {"Recurso_Indice2", "Recurso.Indice2"},
                    {"Recurso_Indice3", "Recurso.Indice3"},
                    {"Recurso_Indice4", "Recurso.Indice4"},
                    {"Recurso_Indice5", "Recurso.Indice5"},
                    {"Recurso_Indice6", "Recurso.Indice6"},
                    {"Recurso_Peso", "Recurso.Peso"},
                    {"Recurso_Subfamilia", "Recurso.Subfamilia"},
					{"Recurso_Tipo", "calculatedFieldTipo"},
					{"DefineRendimientoActividad", "calculatedFieldDefineRendimiento"},
                    {"MaterialExplotado", "Recurso.Matriz.MaterialExplotado"},
                    {"MaterialExplotadoMn", "Recurso.Matriz.MaterialExplotadoMn"},
                    {"MaterialExplotadoMe", "Recurso.Matriz.MaterialExplotadoMe"},
                    {"ManoDeObraSalarioBase", "Recurso.Matriz.ManoDeObraSalarioBase"},
                    {"ManoDeObraSalarioBaseCotizacion", "Recurso.Matriz.ManoDeObraSalarioBaseCotizacion"},
                    {"ManoDeObraSalarioGravable", "Recurso.Matriz.ManoDeObraSalarioGravable"},
                    {"columnExpresion", "ExpresionCantidadGeneradores" },
                    {"columnMarca", "Marca"},
                    {"columnOrigen", "Origen"},
                    {"columnPais",  "Pais"},
                    {"columnTipoMaterial", "TipoMaterial"},
                    {"columnModelo", "Modelo"},
                    {"columnPlacas", "Placas"},
                    {"columnPropietario", "Propietario"},
                    {"columnSerie", "NoDeSerie"},
                    {"columnTipoCostoHorario",  "TipoDeCostoHorario"},
                    {"columnAplicacionIMMS",  "RecursoManoDeObra.AplicacionIMMS"},
                    {"columnCesantiaEdadAvanzada",  "RecursoManoDeObra.CesantiaEdadAvanzada"},
                    {"columnCuotaFija",  "RecursoManoDeObra.CuotaFija"},
                    {"columnExcendenteTresSalarios",  "RecursoManoDeObra.ExcendenteTresSalarios"},
                    {"columnFactorCuotaPatronalIMSS",  "RecursoManoDeObra.FactorCuotaPatronalIMSS"},
                    {"columnFactorSalarioBase",  "RecursoManoDeObra.FactorSalarioBase"},
                    {"columnFactorSalarioGravable",  "RecursoManoDeObra.FactorSalarioGravable"},
                    {"columnFsr",  "RecursoManoDeObra.FactorDeSalarioReal"},
                    {"columnGuarderias",  "RecursoManoDeObra.Guarderias"},
                    {"columnImpuestoSobreNomina", "RecursoManoDeObra.ImpuestoSobreNomina"},
                    {"columnINFONAVIT", "RecursoManoDeObra.INFONAVIT"},
                    {"columnInvalidezVida", "RecursoManoDeObra.InvalidezVida"},
                    {"columnObligacionObreroPatronal", "RecursoManoDeObra.ObligacionObreroPatronal"},
                    {"columnPrestacionesEnDinero", "RecursoManoDeObra.PrestacionesEnDinero"},
                    {"columnPrestacionesEnEspecie", "RecursoManoDeObra.PrestacionesEnEspecie"},
                    {"columnRiesgosDeTrabajo", "RecursoManoDeObra.RiesgosDeTrabajo"},
                    {"columnSalarioGravable", "RecursoManoDeObra.SalarioGravable"},
                    {"columnSAR", "RecursoManoDeObra.SAR"},
                    {"columnSbc", "RecursoManoDeObra.SalarioBaseCotizacion"},
                    {"columnSumaPrestaciones", "RecursoManoDeObra.SumaPrestaciones"},
                    {"columnSumaPrestacionesIMSS", "RecursoManoDeObra.SumaPrestacionesIMSS"},
                    {"columnUtilizarFsr", "RecursoManoDeObra.UtilizarHojaDeFsr"},
                    {"columnVecesSalarioMin", "RecursoManoDeObra.VecesSalarioMin"}
                };
            // Each report instance gets its own data object; the designer code only gives
            // bindingSource its type.
            datosReporte = new DatosReporteAnalisisAuxiliaresPrecioUnitario();
            InitializeComponent();
        }
        /// <summary>
        /// Same set-up as the parameterless constructor, which the implicit base() call also
        /// reaches, but the report is first added to the container, so the container disposes it
        /// along with itself.
        /// </summary>
        public ReporteAnalisisAuxiliaresPrecioUnitario(IContainer container)
        {
            EquivalenciasCatalogoDeInsumos = new Dictionary<string, string>()
                {
                    { "Recurso_Composicion", "calculatedFieldComposicionR" },
                    {"Recurso_Clave", "Clave"},
                    {"Recurso_Descripcion", "Descripcion"},
                    {"Recurso_Unidad", "Unidad"},
                    {"ExpresionCantidad", "ExpresionCantidad"},
                    {"Recurso_UltimaActualizacion", "UltimaActualizacion"},
                    {"Recurso_Familia", "Familia"},
                    {"Recurso_ClaveUsuario", "ClaveUsuario"},
                    {"Recurso_Comentarios", "Comentarios"},
                    {"Recurso_CostoBase", "CostoBase"},
                    {"Recurso_CostoMonedaExtranjera", "CostoMonedaExtranjera"},
                    {"Recurso_CostoMonedaNacional", "CostoMonedaNacional"},
                    {"Recurso_Indice1", "Indice1"},
                    {"Recurso_Indice2", "Indice2"},
                    {"Recurso_Indice3", "Indice3"},
                    {"Recurso_Indice4", "Indice4"},
                    {"Recurso_Indice5", "Indice5"},
                    {"Recurso_Indice6", "Indice6"},
                    {"MaterialExplotado", "Matriz.MaterialExplotado"},
                    {"MaterialExplotadoMn", "Matriz.MaterialExplotadoMn"},
                    {"MaterialExplotadoMe", "Matriz.MaterialExplotadoMe"},
                    {"Recurso_Peso", "Peso"},
                    {"Recurso_Subfamilia", "Subfamilia"},
                    {"Recurso_Tipo", "Tipo"},
                    {"ManoDeObraSalarioBase", "Matriz.ManoDeObraSalarioBase"},
                    {"ManoDeObraSalarioBaseCotizacion", "Matriz.ManoDeObraSalarioBaseCotizacion"},
                    {"ManoDeObraSalarioGravable", "Matriz.ManoDeObraSalarioGravable"}
                };
            EquivalenciasCompuestos = new Dictionary<string, string>()
                {   
                    {"ExpresionCantidad", "calculatedFieldCantidad"},
                    {"NoElementos", "calculatedFieldNoElementos"},
                    {"Rendimiento", "calculatedFieldRendimiento"},
                    {"Costo", "calculatedFieldCosto"},
                    {"CostoMonedaNacional", "calculatedFieldCostoMN"},
                    {"CostoMonedaExtranjera", "calculatedFieldCostoME"},
                    {"Total", "calculatedFieldTotal"},
                    {"TotalMonedaNacional", "calculatedFieldTotalMN"},
                    {"TotalMonedaExtranjera", "calculatedFieldTotalME"},
                    {"PorcentajeParticipacion", "calculatedFieldPorcentajeParticipacion"},
                    {"Recurso_CostoBase", "calculatedFieldCostoBase"},
                    {"columnSalarioReal", "calculatedFieldSalarioReal"},
                    {"columnSalarioBase", "calculatedFieldSalarioBase"}
                };
            EquivalenciasDesglose = new Dictionary<string, string>()
                {        
                    {"ExpresionCantidad", "Cantidad"},
                    {"Recurso_Composicion", "calculatedFieldComposicion"},
                    {"Recurso_Clave", "Recurso.Clave"},
                    {"Recurso_Descripcion", "Recurso.Descripcion"},
                    {"Recurso_Unidad", "Recurso.Unidad"},
                    {"Recurso_UltimaActualizacion", "Recurso.UltimaActualizacion"},
                    {"Recurso_Familia", "Recurso.Familia"},
                    {"Recurso_ClaveUsuario", "Recurso.ClaveUsuario"},
                    {"Recurso_Comentarios", "Recurso.Comentarios"},
                    {"Recurso_CostoBase", "Recurso.CostoBase"},
                    {"columnSalarioReal", "RecursoManoDeObra.SalarioReal"},
                    {"columnSalarioBase", "RecursoManoDeObra.SalarioBase"},
                    {"Recurso_CostoMonedaExtranjera", "Recurso.CostoMonedaExtranjera"},
                    {"Recurso_CostoMonedaNacional", "Recurso.CostoMonedaNacional"},
                    {"Recurso_Indice1", "Recurso.Indice1"},
                    {"Recurso_Indice2", "Recurso.Indice2"},
                    {"Recurso_Indice3", "Recurso.Indice3"},
                    {"Recurso_Indice4", "Recurso.Indice4"},
                    {"Recurso_Indice5", "Recurso.Indice5"},
                    {"Recurso_Indice6", "Recurso.Indice6"},
                    {"Recurso_Peso", "Recurso.Peso"},
                    {"Recurso_Subfamilia", "Recurso.Subfamilia"},
					{"Recurso_Tipo", "calculatedFieldTipo"},
					{"DefineRendimientoActividad", "calculatedFieldDefineRendimiento"},
                    {"MaterialExplotado", "Recurso.Matriz.MaterialExplotado"},
                    {"MaterialExplotadoMn", "Recurso.Matriz.MaterialExplotadoMn"},
                    {"MaterialExplotadoMe", "Recurso.Matriz.MaterialExplotadoMe"},
                    {"ManoDeObraSalarioBase", "Recurso.Matriz.ManoDeObraSalarioBase"},
                    {"ManoDeObraSalarioBaseCotizacion", "Recurso.Matriz.ManoDeObraSalarioBaseCotizacion"},
                    {"ManoDeObraSalarioGravable", "Recurso.Matriz.ManoDeObraSalarioGravable"},
                    {"columnExpresion", "ExpresionCantidadGeneradores" },
                    {"columnMarca", "Marca"},
                    {"columnOrigen", "Origen"},
                    {"columnPais",  "Pais"},
                    {"columnTipoMaterial", "TipoMaterial"},
                    {"columnModelo", "Modelo"},
                    {"columnPlacas", "Placas"},
                    {"columnPropietario", "Propietario"},
                    {"columnSerie", "NoDeSerie"},
                    {"columnTipoCostoHorario",  "TipoDeCostoHorario"},
                    {"columnAplicacionIMMS",  "RecursoManoDeObra.AplicacionIMMS"},
                    {"columnCesantiaEdadAvanzada",  "RecursoManoDeObra.CesantiaEdadAvanzada"},
                    {"columnCuotaFija",  "RecursoManoDeObra.CuotaFija"},
                    {"columnExcendenteTresSalarios",  "RecursoManoDeObra.ExcendenteTresSalarios"},
                    {"columnFactorCuotaPatronalIMSS",  "RecursoManoDeObra.FactorCuotaPatronalIMSS"},
                    {"columnFactorSalarioBase",  "RecursoManoDeObra.FactorSalarioBase"},
                    {"columnFactorSalarioGravable",  "RecursoManoDeObra.FactorSalarioGravable"},
                    {"columnFsr",  "RecursoManoDeObra.FactorDeSalarioReal"},
                    {"columnGuarderias",  "RecursoManoDeObra.Guarderias"},
                    {"columnImpuestoSobreNomina", "RecursoManoDeObra.ImpuestoSobreNomina"},
                    {"columnINFONAVIT", "RecursoManoDeObra.INFONAVIT"},
                    {"columnInvalidezVida", "RecursoManoDeObra.InvalidezVida"},
                    {"columnObligacionObreroPatronal", "RecursoManoDeObra.ObligacionObreroPatronal"},
                    {"columnPrestacionesEnDinero", "RecursoManoDeObra.PrestacionesEnDinero"},
                    {"columnPrestacionesEnEspecie", "RecursoManoDeObra.PrestacionesEnEspecie"},
                    {"columnRiesgosDeTrabajo", "RecursoManoDeObra.RiesgosDeTrabajo"},
                    {"columnSalarioGravable", "RecursoManoDeObra.SalarioGravable"},
                    {"columnSAR", "RecursoManoDeObra.SAR"},
                    {"columnSbc", "RecursoManoDeObra.SalarioBaseCotizacion"},
                    {"columnSumaPrestaciones", "RecursoManoDeObra.SumaPrestaciones"},
                    {"columnSumaPrestacionesIMSS", "RecursoManoDeObra.SumaPrestacionesIMSS"},
                    {"columnUtilizarFsr", "RecursoManoDeObra.UtilizarHojaDeFsr"},
                    {"columnVecesSalarioMin", "RecursoManoDeObra.VecesSalarioMin"}
                };
            datosReporte = new DatosReporteAnalisisAuxiliaresPrecioUnitario();
            container.Add(this);
            InitializeComponent();
        }

		/// <summary>
		/// Prepares the data and always returns true; the base result is not checked.
		/// </summary>
		public override Boolean PreparaReporte()
		{
			// The session only lives while the data is loaded; the handlers run later and open
			// their own sessions.
			using (ProjectContext.WorkSpaceDataSession.OpenSession())
			{
				base.PreparaReporte();

				CargaDatosProyecto(datosReporte);

				// Must come before ProcesaTagsPieDeDetalle, which may depend on recalculoInfo.
				recalculoInfo = (new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId)).ObtenerInformacionDeRecalculo();
				ProcesaTagsPieDeDetalle();

				// The main report's DataMember is "Recurso", so this list drives the top-level
				// rows.
				datosReporte.Recurso = ObtenerListaDeRecursos();
		  
				// Main row changes refill Componente, DetailReport row changes refill Componente2,
				// and DetailReport1 row changes only move the calculated fields.
				this.DataSourceRowChanged += ReporteAnalisisAuxiliaresPrecioUnitario_DataSourceRowChanged;
				this.DetailReport.DataSourceRowChanged += DetailReport_DataSourceRowChanged;
				this.DetailReport1.DataSourceRowChanged += DetailReport1_DataSourceRowChanged;

				// The parameter value is cast straight to Boolean; when false the footer keeps its
				// designer page-break setting.
				if ( (Boolean)SaltoPagina.Value) 
					this.PieDeDetalle.PageBreak = PageBreak.AfterBand;
			}

			// Replaces the type set in the designer with the loaded object, after the session has
			// closed.
			this.bindingSource.DataSource = datosReporte;
			return true;
		}

        /// <summary>
        /// Empty here; runs inside the loading session after recalculoInfo is set.
        /// </summary>
        protected virtual void ProcesaTagsPieDeDetalle()
		{}

		/// <summary>
		/// Turns the selection into Oids, picks the query by Ambito, filters by the checked kinds
		/// and then hands the result to OnAfterObtenerListaDeRecursos.
		/// </summary>
		protected IList<Recurso> ObtenerListaDeRecursos()
		{
			NHRecursoDesglosableRepository repo = new NHRecursoDesglosableRepository(ProjectContext.ProjectSessionId);
			IList<Recurso> lista;
			
			IList<int> recursosSeleccionados = null;
			if (RecursosSeleccionados != null)
				recursosSeleccionados = RecursosSeleccionados.Select(r => r.Oid).ToList();
			// Only SoloBasicos chooses the basic analysis; every other Ambito value falls to the
			// auxiliary query.
			if ((AmbitoAuxiliares)Ambito.Value == AmbitoAuxiliares.SoloBasicos)
				lista = repo.ObtenerAnalisisBasicos(recursosSeleccionados, ObtenerTiposSeleccionados());
			else
				lista = repo.ObtenerAnalisisAuxiliares(recursosSeleccionados, ObtenerTiposSeleccionados());
			// Derived reports can filter or reorder the list here; the default only sorts it.
			return OnAfterObtenerListaDeRecursos(lista);
		}

		/// <summary>
		/// Returns a new list sorted by Clave ascending; for example Claves B2, A1 come back as A1,
		/// B2; a null list makes OrderBy throw.
		/// </summary>
		public virtual IList<Recurso> OnAfterObtenerListaDeRecursos(IList<Recurso> lista)
		{
			return lista.OrderBy(l => l.Clave).ToList();
		}
		
		/// <summary>
		/// Builds the kind list in a fixed order; for example with IncluirMateriales and
		/// IncluirEquipo checked it returns Material, Equipo, EquipoCostoHorario, and with nothing
		/// checked it returns an empty list.
		/// </summary>
		protected virtual List<TipoDeRecurso> ObtenerTiposSeleccionados()
		{
			List<TipoDeRecurso> tipos = new List<TipoDeRecurso>();

			if ((Boolean)IncluirMateriales.Value)
				tipos.Add(TipoDeRecurso.Material);

			if ((Boolean)IncluirManodeObra.Value)
				tipos.Add(TipoDeRecurso.ManoDeObra);

			if ((Boolean)IncluirHerramienta.Value)
				tipos.Add(TipoDeRecurso.Herramienta);

			// One Equipo switch includes two kinds, Equipo and EquipoCostoHorario.
			if ((Boolean)IncluirEquipo.Value)
			{
				tipos.Add(TipoDeRecurso.Equipo);
				tipos.Add(TipoDeRecurso.EquipoCostoHorario);
			}

			if ((Boolean)IncluirAuxiliares.Value)
				tipos.Add(TipoDeRecurso.Auxiliar);

			if ((Boolean)IncluirConceptos.Value)
				tipos.Add(TipoDeRecurso.Concepto);

			if ((Boolean)IncluirFletes.Value)
				tipos.Add(TipoDeRecurso.Flete);
			
			if ((Boolean)IncluirSubcontratos.Value)
				tipos.Add(TipoDeRecurso.Contrato);

			return tipos;
		}

		/// <summary>
		/// Generates fields from EquivalenciasDesglose and then from the view descriptor, both on
		/// Componente2; RelocalizaCalculatedFields later moves fields whose names contain "adu" or
		/// match a map key to whichever member is printing.
		/// </summary>
		public override void ProcesaReportCustomCalculatedFields()
		{
			ServicioCustomCalculatedFields servicio = new ServicioCustomCalculatedFields(this);
			servicio.GenerarCalculatedFields(this.EquivalenciasDesglose, "Componente2");
			servicio.GeneraCalculatedFieldsFromAdus(this.viewDescriptorName, "Componente2");
		}

		/// <summary>
		/// Runs for each main row: moves the shared fields back to Componente, then reloads the
		/// component list of the current Recurso and hides DetailReport when the resource has no
		/// matrix.
		/// </summary>
		void ReporteAnalisisAuxiliaresPrecioUnitario_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
		{
			RelocalizaCalculatedFields("Componente");
			Recurso recurso = (Recurso)this.GetCurrentRow();
			using (ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
			{
				// Cleared before the matrix check, so a resource without a matrix never shows the
				// previous resource's components.
				datosReporte.Componente.Clear();
				if (recurso.Matriz != null)
				{
					this.DetailReport.Visible = true;
					// Lock with LockMode.None reattaches the entity to the new session without a
					// database lock, so its lazy Matriz can be loaded by Initialize.
					session.Lock(recurso, LockMode.None);
					NHibernate.NHibernateUtil.Initialize(recurso.Matriz);
					datosReporte.Componente.AddRange(recurso.Matriz.ObtenerComponentes());
				}
				else
					this.DetailReport.Visible = false;
			}
		}
		
		/// <summary>
		/// Runs for each component row: clears Componente2, fills it only when the component's
		/// resource is compound and its kind is set to be broken down, and sets DetailReport1
		/// visibility to match.
		/// </summary>
		void DetailReport_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
		{
			RelocalizaCalculatedFields("Componente");
			RecursoComponente recursoComponente = (RecursoComponente)this.DetailReport.GetCurrentRow();

			using (ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
			{
				datosReporte.Componente2.Clear();
				// Same test as VaADesglosarRecurso, so the RecursoDesglosado field and the band's
				// visibility agree for each row.
				if (recursoComponente.Recurso != null && recursoComponente.Recurso.Composicion == ComposicionDeRecurso.Compuesto
					&& DesglosarComponente(recursoComponente.Recurso.Tipo))
				{
					this.DetailReport1.Visible = true;
					session.Lock(recursoComponente.Recurso, LockMode.None);
					// A compound resource without a matrix leaves the band visible over an empty
					// Componente2; since PrintOnEmptyDataSource is false it prints nothing.
					if (recursoComponente.Recurso.Matriz != null)
					{
						NHibernate.NHibernateUtil.Initialize(recursoComponente.Recurso.Matriz);
						datosReporte.Componente2.AddRange(recursoComponente.Recurso.Matriz.ObtenerComponentes());
					}
				}
				else
					this.DetailReport1.Visible = false;
				// Called for every component, broken down or not, while the session is still open.
				OnDetailReportDataSourceRowChanged(recursoComponente);
			}
		}

		/// <summary>
		/// Empty here; receives the current component row.
		/// </summary>
		protected virtual void OnDetailReportDataSourceRowChanged(RecursoComponente componente)
		{}

		/// <summary>
		/// Only re-targets the calculated fields, since Componente2 rows have no further level.
		/// </summary>
		void DetailReport1_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
		{
			RelocalizaCalculatedFields("Componente2");
		}

		//Evento para desglosar recursos que contengan recursos auxiliares
		void RecursoDesglosado_GetValue(object sender, GetValueEventArgs e)
		{
			// RecursoDesglosado is bound to Componente, so each row is a RecursoComponente; its
			// Recurso may be null, which VaADesglosarRecurso turns into false.
			RecursoComponente componente = (RecursoComponente)e.Row;
			e.Value = VaADesglosarRecurso(componente.Recurso);
		}

		/// <summary>
		/// True when at least one of the eight Desglosar* switches is on, whatever the resource
		/// kind; with all of them at their default False it returns false.
		/// </summary>
		protected bool HayDesgloseSegundoNivel()
		{
			return (Boolean)DesglosarMateriales.Value ||
				   (Boolean)DesglosarManoObra.Value ||
				   (Boolean)DesglosarHerramienta.Value ||
				   (Boolean)DesglosarEquipo.Value ||
				   (Boolean)DesglosarAuxiliares.Value ||
				   (Boolean)DesglosarConceptos.Value ||
				   (Boolean)DesglosarFletes.Value ||
				   (Boolean)DesglosarSubcontratos.Value;
		}

		//función que determina si el recurso se debe desglosar
		public bool VaADesglosarRecurso(Recurso recurso)
		{
			// Null-safe test; for example a compound Auxiliar with DesglosarAuxiliares on gives
			// true, while a resource that is not compound gives false whatever the switches say.
			return recurso != null && recurso.Composicion == ComposicionDeRecurso.Compuesto && DesglosarComponente(recurso.Tipo);
		}

		/// <summary>
		/// Maps a kind to its Desglosar* switch; any kind without a case returns false.
		/// </summary>
		bool DesglosarComponente(TipoDeRecurso tipo)
		{
			bool desglosar = false;
			switch (tipo)
			{
				case TipoDeRecurso.Material:
					if ((Boolean)DesglosarMateriales.Value)
						desglosar = true;
					break;
				case TipoDeRecurso.ManoDeObra:
					if ((Boolean)DesglosarManoObra.Value)
						desglosar = true;
					break;
				case TipoDeRecurso.Herramienta:
					if ((Boolean)DesglosarHerramienta.Value)
						desglosar = true;
					break;
				// As in ObtenerTiposSeleccionados, the Equipo switch covers both equipment kinds.
				case TipoDeRecurso.EquipoCostoHorario:
				case TipoDeRecurso.Equipo:
					if ((Boolean)DesglosarEquipo.Value)
						desglosar = true;
					break;
				case TipoDeRecurso.Auxiliar:
					if ((Boolean)DesglosarAuxiliares.Value)
						desglosar = true;
					break;
				case TipoDeRecurso.Concepto:
					if ((Boolean)DesglosarConceptos.Value)
						desglosar = true;
					break;
				case TipoDeRecurso.Flete:
					if ((Boolean)DesglosarFletes.Value)
						desglosar = true;
					break;
				case TipoDeRecurso.Contrato:
					if ((Boolean)DesglosarSubcontratos.Value)
						desglosar = true;
					break;

			}
			return desglosar;
		}

		/// <summary>
		/// Moves matching calculated fields to the given data member; "adu" is matched anywhere in
		/// the lower-cased name, while map keys must match exactly, so "Recurso_Clave" moves but
		/// "RecursoDesglosado" stays on Componente.
		/// </summary>
		void RelocalizaCalculatedFields(String dataMember)
		{
			foreach (CalculatedField campoCalc in (new List<CalculatedField>(this.CalculatedFields)))
			{
				if (campoCalc.Name.ToLower().Contains("adu") || EquivalenciasDesglose.ContainsKey(campoCalc.Name))
					campoCalc.DataMember = dataMember;
			}
		}

		/// <summary>
		/// Disposes the designer container when disposing, then lets the base release its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		private void InitializeComponent()
		{
			this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
			this.Componente = new DevExpress.XtraReports.UI.DetailBand();
			this.EncabezadoDeTipo = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.PieDeTipo = new DevExpress.XtraReports.UI.GroupFooterBand();
			this.DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
			this.Componente2 = new DevExpress.XtraReports.UI.DetailBand();
			this.EncabezadoDeComponentes2 = new DevExpress.XtraReports.UI.ReportHeaderBand();
			this.PieDeComponentes2 = new DevExpress.XtraReports.UI.GroupFooterBand();
			this.ReportFooterComponente = new DevExpress.XtraReports.UI.ReportFooterBand();
			this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirManodeObra = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirConceptos = new DevExpress.XtraReports.Parameters.Parameter();
			this.DesglosarMateriales = new DevExpress.XtraReports.Parameters.Parameter();
			this.DesglosarManoObra = new DevExpress.XtraReports.Parameters.Parameter();
			this.DesglosarHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
			this.DesglosarEquipo = new DevExpress.XtraReports.Parameters.Parameter();
			this.DesglosarAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
			this.DesglosarConceptos = new DevExpress.XtraReports.Parameters.Parameter();
			this.SaltoPagina = new DevExpress.XtraReports.Parameters.Parameter();
			this.RecursoDesglosado = new DevExpress.XtraReports.UI.CalculatedField();
			this.Ambito = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
			this.IncluirSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
			this.DesglosarFletes = new DevExpress.XtraReports.Parameters.Parameter();
			this.DesglosarSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
			this.EncabezadoDeDetalle = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.PieDeDetalle = new DevExpress.XtraReports.UI.GroupFooterBand();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// bindingSource
			// 
			this.bindingSource.DataSource = typeof(DatosReporteAnalisisAuxiliaresPrecioUnitario);
			// 
			// DetailReport
			// 
			this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.Componente,
				this.EncabezadoDeTipo,
				this.PieDeTipo,
				this.DetailReport1,
				this.ReportFooterComponente});
			this.DetailReport.DataMember = "Componente";
			this.DetailReport.DataSource = this.bindingSource;
			this.DetailReport.Dpi = 254F;
			this.DetailReport.Level = 0;
			this.DetailReport.Name = "DetailReport";
			this.DetailReport.ReportPrintOptions.PrintOnEmptyDataSource = false;
			// 
			// Componente
			// 
			this.Componente.Dpi = 254F;
			this.Componente.HeightF = 53F;
			this.Componente.Name = "Componente";
			// 
			// EncabezadoDeTipo
			// 
			this.EncabezadoDeTipo.Dpi = 254F;
			this.EncabezadoDeTipo.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
				new DevExpress.XtraReports.UI.GroupField("Recurso.Naturaleza.TipoRecurso", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			this.EncabezadoDeTipo.HeightF = 53F;
			this.EncabezadoDeTipo.Name = "EncabezadoDeTipo";
			// 
			// PieDeTipo
			// 
			this.PieDeTipo.Dpi = 254F;
			this.PieDeTipo.HeightF = 0F;
			this.PieDeTipo.Name = "PieDeTipo";
			// 
			// DetailReport1
			// 
			this.DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.Componente2,
				this.EncabezadoDeComponentes2,
				this.PieDeComponentes2});
			this.DetailReport1.DataMember = "Componente2";
			this.DetailReport1.DataSource = this.bindingSource;
			this.DetailReport1.Dpi = 254F;
			this.DetailReport1.Level = 0;
			this.DetailReport1.Name = "DetailReport1";
			this.DetailReport1.ReportPrintOptions.PrintOnEmptyDataSource = false;
			// 
			// Componente2
			// 
			this.Componente2.Dpi = 254F;
			this.Componente2.HeightF = 0F;
			this.Componente2.Name = "Componente2";
			// 
			// EncabezadoDeComponentes2
			// 
			this.EncabezadoDeComponentes2.Dpi = 254F;
			this.EncabezadoDeComponentes2.HeightF = 0F;
			this.EncabezadoDeComponentes2.Name = "EncabezadoDeComponentes2";
			// 
			// PieDeComponentes2
			// 
			this.PieDeComponentes2.Dpi = 254F;
			this.PieDeComponentes2.HeightF = 0F;
			this.PieDeComponentes2.Name = "PieDeComponentes2";
			// 
			// ReportFooterComponente
			// 
			this.ReportFooterComponente.Dpi = 254F;
			this.ReportFooterComponente.HeightF = 0F;
			this.ReportFooterComponente.Name = "ReportFooterComponente";
			// 
			// IncluirMateriales
			// 
			this.IncluirMateriales.Description = "Incluir Materiales";
			this.IncluirMateriales.Name = "IncluirMateriales";
			this.IncluirMateriales.Type = typeof(bool);
			this.IncluirMateriales.ValueInfo = "False";
			// 
			// IncluirManodeObra
			// 
			this.IncluirManodeObra.Description = "Incluir Mano de Obra";
			this.IncluirManodeObra.Name = "IncluirManodeObra";
			this.IncluirManodeObra.Type = typeof(bool);
			this.IncluirManodeObra.ValueInfo = "False";
			// 
			// IncluirHerramienta
			// 
			this.IncluirHerramienta.Description = "Incluir Herramienta";
			this.IncluirHerramienta.Name = "IncluirHerramienta";
			this.IncluirHerramienta.Type = typeof(bool);
			this.IncluirHerramienta.ValueInfo = "False";
			// 
			// IncluirEquipo
			// 
			this.IncluirEquipo.Description = "Incluir Equipo";
			this.IncluirEquipo.Name = "IncluirEquipo";
			this.IncluirEquipo.Type = typeof(bool);
			this.IncluirEquipo.ValueInfo = "False";
			// 
			// IncluirAuxiliares
			// 
			this.IncluirAuxiliares.Description = "Incluir Auxiliares";
			this.IncluirAuxiliares.Name = "IncluirAuxiliares";
			this.IncluirAuxiliares.Type = typeof(bool);
			this.IncluirAuxiliares.ValueInfo = "False";
			// 
			// IncluirConceptos
			// 
			this.IncluirConceptos.Description = "Incluir Conceptos";
			this.IncluirConceptos.Name = "IncluirConceptos";
			this.IncluirConceptos.Type = typeof(bool);
			this.IncluirConceptos.ValueInfo = "False";
			// 
			// DesglosarMateriales
			// 
			this.DesglosarMateriales.Description = "Desglosar materiales";
			this.DesglosarMateriales.Name = "DesglosarMateriales";
			this.DesglosarMateriales.Type = typeof(bool);
			this.DesglosarMateriales.ValueInfo = "False";
			// 
			// DesglosarManoObra
			// 
			this.DesglosarManoObra.Description = "Desglosar mano de obra";
			this.DesglosarManoObra.Name = "DesglosarManoObra";
			this.DesglosarManoObra.Type = typeof(bool);
			this.DesglosarManoObra.ValueInfo = "False";
			// 
			// DesglosarHerramienta
			// 
			this.DesglosarHerramienta.Description = "Desglosar herramienta";
			this.DesglosarHerramienta.Name = "DesglosarHerramienta";
			this.DesglosarHerramienta.Type = typeof(bool);
			this.DesglosarHerramienta.ValueInfo = "False";
			// 
			// DesglosarEquipo
			// 
			this.DesglosarEquipo.Description = "Desglosar equipo";
			this.DesglosarEquipo.Name = "DesglosarEquipo";
			this.DesglosarEquipo.Type = typeof(bool);
			this.DesglosarEquipo.ValueInfo = "False";
			// 
			// DesglosarAuxiliares
			// 
			this.DesglosarAuxiliares.Description = "Desglosar auxiliares";
			this.DesglosarAuxiliares.Name = "DesglosarAuxiliares";
			this.DesglosarAuxiliares.Type = typeof(bool);
			this.DesglosarAuxiliares.ValueInfo = "False";
			// 
			// DesglosarConceptos
			// 
			this.DesglosarConceptos.Description = "Desglosar conceptos";
			this.DesglosarConceptos.Name = "DesglosarConceptos";
			this.DesglosarConceptos.Type = typeof(bool);
			this.DesglosarConceptos.ValueInfo = "False";
			// 
			// SaltoPagina
			// 
			this.SaltoPagina.Description = "Forzar salto de página";
			this.SaltoPagina.Name = "SaltoPagina";
			this.SaltoPagina.Type = typeof(bool);
			this.SaltoPagina.ValueInfo = "False";
			// 
			// RecursoDesglosado
			// 
			this.RecursoDesglosado.DataMember = "Componente";
			this.RecursoDesglosado.Name = "RecursoDesglosado";
			this.RecursoDesglosado.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.RecursoDesglosado_GetValue);
			// 
			// Ambito
			// 
			this.Ambito.Description = "Ámbito";
			this.Ambito.Name = "Ambito";
			this.Ambito.Type = typeof(AmbitoAuxiliares);
			this.Ambito.ValueInfo = "SoloBasicos";
			// 
			// IncluirFletes
			// 
			this.IncluirFletes.Description = "Incluir fletes";
			this.IncluirFletes.Name = "IncluirFletes";
			this.IncluirFletes.Type = typeof(bool);
			this.IncluirFletes.ValueInfo = "False";
			// 
			// IncluirSubcontratos
			// 
			this.IncluirSubcontratos.Description = "Incluir subcontratos";
			this.IncluirSubcontratos.Name = "IncluirSubcontratos";
			this.IncluirSubcontratos.Type = typeof(bool);
			this.IncluirSubcontratos.ValueInfo = "False";
			// 
			// DesglosarFletes
			// 
			this.DesglosarFletes.Description = "Desglosar fletes";
			this.DesglosarFletes.Name = "DesglosarFletes";
			this.DesglosarFletes.Type = typeof(bool);
			this.DesglosarFletes.ValueInfo = "False";
			// 
			// DesglosarSubcontratos
			// 
			this.DesglosarSubcontratos.Description = "Desglosar subcontratos";
			this.DesglosarSubcontratos.Name = "DesglosarSubcontratos";
			this.DesglosarSubcontratos.Type = typeof(bool);
			this.DesglosarSubcontratos.ValueInfo = "False";
			// 
			// EncabezadoDeDetalle
			// 
			this.EncabezadoDeDetalle.Dpi = 254F;
			this.EncabezadoDeDetalle.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
				new DevExpress.XtraReports.UI.GroupField("Oid", DevExpress.XtraReports.UI.XRColumnSortOrder.None)});
			this.EncabezadoDeDetalle.HeightF = 42F;
			this.EncabezadoDeDetalle.Name = "EncabezadoDeDetalle";
			// 
			// PieDeDetalle
			// 
			this.PieDeDetalle.Dpi = 254F;
			this.PieDeDetalle.HeightF = 18.97914F;
			this.PieDeDetalle.Name = "PieDeDetalle";
			// 
			// ReporteAnalisisAuxiliaresPrecioUnitario
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.Detalle,
				this.EncabezadoDeReporte,
				this.EncabezadoDePagina,
				this.PieDeReporte,
				this.PieDePagina,
				this.DetailReport,
				this.EncabezadoDeDetalle,
				this.PieDeDetalle});
			this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
				this.RecursoDesglosado});
			this.DataMember = "Recurso";
			this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
				this.Ambito,
				this.IncluirMateriales,
				this.IncluirManodeObra,
				this.IncluirHerramienta,
				this.IncluirEquipo,
				this.IncluirAuxiliares,
				this.IncluirConceptos,
				this.IncluirFletes,
				this.IncluirSubcontratos,
				this.DesglosarMateriales,
				this.DesglosarManoObra,
				this.DesglosarHerramienta,
				this.DesglosarEquipo,
				this.DesglosarAuxiliares,
				this.DesglosarConceptos,
				this.DesglosarFletes,
				this.DesglosarSubcontratos,
				this.SaltoPagina});
			this.ReportPrintOptions.PrintOnEmptyDataSource = false;
			this.Version = "19.1";
			this.Controls.SetChildIndex(this.PieDeDetalle, 0);
			this.Controls.SetChildIndex(this.EncabezadoDeDetalle, 0);
			this.Controls.SetChildIndex(this.DetailReport, 0);
			this.Controls.SetChildIndex(this.PieDePagina, 0);
			this.Controls.SetChildIndex(this.PieDeReporte, 0);
			this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
			this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
			this.Controls.SetChildIndex(this.Detalle, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		#endregion
    }
}
