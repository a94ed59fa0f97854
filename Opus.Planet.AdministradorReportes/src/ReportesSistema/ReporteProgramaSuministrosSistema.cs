/*
 * Builds the supplies-program report whose extra group level is resource nature. CargarParameters
 * copies an OpcionesReporteProgramaSuministros into the report parameters and keeps it in
 * Configuracion. PreprocesaReporte then loads decimal settings, runs the Gantt service over the
 * program controls, fills the nature group header with a row derived from the detail band, and
 * adds period controls to that header. OnBuildServicioRportesPrograma passes bar settings from the
 * same Configuracion, so CargarParameters must run first for them to apply.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.IU;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using JalreRex.Commons;
using Jalrerex.Commons.Services.VisualReporting;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.Services;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
	public partial class  ReporteProgramaSuministrosSistema : ReporteProgramaSuministrosBase,  IReporteSistema
    {
        ///<summary> Diccionario de equivalencias de FieldNamePorTipo en este reporte</summary>
        public Dictionary<string, string> EquivalenciasProgramaSuministros;
        /// <summary>
        /// Null until CargarParameters runs; while it is null, OnBuildServicioRportesPrograma
        /// applies none of its settings.
        /// </summary>
        public OpcionesReporteProgramaSuministros Configuracion;

        ///<summary> Diccionario de equivalencias de FieldNamePorTipo</summary>
        public Dictionary<string, string> EquivalenciasFieldName
        {
            get { return EquivalenciasProgramaSuministros; }
        }

        ///<summary>
		/// Constructor.
		/// </summary>
		public ReporteProgramaSuministrosSistema()
		{
			// The entry pairs the same two fields that the designer's groupHeaderBand1 groups on,
			// sorted by Oid.
			EquivalenciasProgramaSuministros = new Dictionary<string, string>
            {
                { "Recurso.Naturaleza.Oid","Recurso.Naturaleza.Alias" }
            };
            InitializeComponent();	
		}

		///<summary>
		/// Constructor.
		/// </summary>
		public ReporteProgramaSuministrosSistema(System.ComponentModel.IContainer container)
		{
			EquivalenciasProgramaSuministros = new Dictionary<string, string>
            {
                { "Recurso.Naturaleza.Oid","Recurso.Naturaleza.Alias" }
            };
            container.Add(this);
            InitializeComponent();
		}

		/// <summary>
		/// Cargar parámetros.
		/// </summary>
		public void CargarParameters(OpcionesReporteProgramaSuministros op)
		{
            Configuracion = op;
			// Each option is written to a parameter's Value, except TiposDeRecursoAdmitidos, which
			// is assigned directly.
			PeriodoPrograma.Value = op.PeriodoPrograma;
			RangoFechaInicio.Value = op.FechaInicio;
			RangoFechaFin.Value = op.FechaFin;
			Escala.Value = op.EscalaPeriodicidad;
			TipoDePorcentajes.Value = op.TipoPorcentaje;
			FormatoEncabezados.Value = op.FormatoEncabezado;
	        ImprimirGuias.Value = op.ImprimirGuia;
            TiposDeRecursoAdmitidos = op.TiposDeRecursoAdmitidos;
        }

        public void PreprocesaReporte()
        {
            CargaDatosDecimales();
            ServicioReportesSistemaConGantt<ReporteModulo1Base> servicioReportes = new ServicioReportesSistemaConGantt<ReporteModulo1Base>(this, 
                                                                                                        Configuracion, 
                                                                (ServicioTraduccionVistaAReporte)ServicioTraduccionBaseAReporte,
                                                                DecInfo);
            servicioReportes.ProcesarControlesProgramaDeObra();
            // The header row is built after the program controls are processed and before period
            // controls are added to the same band, which is found by its designer name.
            AgregarGroupHeader();
            servicioReportes.CreaControlesPeriodoEnAgrupador(groupHeaderBand1.Name, "ESPACIOPERIODO");
        }
        void AgregarGroupHeader()
        {
            // Only the first visited detail control gets a cell bound to the nature alias; each
            // later named control gets an empty cell.
            bool primerControl = true;
            ServicioManejoDeTags<ReportTelrovikBase> service = new ServicioManejoDeTags<ReportTelrovikBase>(this);

            XRTable tbEncabezado = service.ObtenerContenedor(groupHeaderBand1);
            tbEncabezado.BeginInit();
            XRTableRow tbRowEncabezado = new XRTableRow();
            tbEncabezado.Rows.Add(tbRowEncabezado);
            // With the designer name, this gives tbRowgroupHeaderBand1.
            tbRowEncabezado.Name = "tbRow" + groupHeaderBand1.Name;
            int index = 0;
            // index counts every visited control, including the first and unnamed ones, so a third
            // control named Importe yields the cell name ImporteGroupVacio2. Unnamed controls
            // after the first get no cell.
            ProcesaTagsEspeciales(Bands[BandKind.Detail], delegate (XRControl control, XRBinding binding)
            {
                if (primerControl)
                {
                    service.CreaCeldaEnRow(tbRowEncabezado, control, "[Suministro.Recurso.Naturaleza.Alias]", control.Name + "GroupH", true);
                    primerControl = false;
                }
                else
                    if (!string.IsNullOrEmpty(control.Name))
                    service.CreaCeldaEnRow(tbRowEncabezado, control, "", control.Name + "GroupVacio" + index, true);
                index++;
            });
            // The table is sized once, after all cells exist, inside the BeginInit/EndInit pair
            // opened above.
            tbEncabezado.AdjustSize();
            tbEncabezado.EndInit();
        }

        protected override void OnBuildServicioRportesPrograma(ServicioReportesPrograma servicioReportesPrograma)
        {
            // Without a Configuracion, the service keeps its existing bar height, rounding and
            // color mode; otherwise monochrome is turned on only for
            // ColorEnImpresion.Monocromatico.
            if (Configuracion != null)
            {
                servicioReportesPrograma.ALTOBARRA = Configuracion.AltoBarra;
                servicioReportesPrograma.RedondeoBarra = Configuracion.RadioBarra;
                servicioReportesPrograma.Monocromatico = Configuracion.AplicarColor == ColorEnImpresion.Monocromatico;
            }
        }
    }
}
