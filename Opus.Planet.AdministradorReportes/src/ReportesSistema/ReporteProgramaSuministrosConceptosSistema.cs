/*
 * Connects a supplies-program report organized by concept to the system report pipeline. The table
 * built in each constructor, before InitializeComponent, is what EquivalenciasFieldName returns to
 * IReporteSistema callers. In PreprocesaReporte, decimal settings are loaded first. A Gantt-aware
 * service is then built over this report, and it labels the activity grouping, places period
 * controls in the grouping and activity headers, and processes the program controls.
 */
using System.Collections.Generic;
using System.ComponentModel;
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
	public partial class ReporteProgramaSuministrosConceptosSistema : ReporteProgramaSuministrosConceptosBase, IReporteSistema
	{
        ///<summary> Diccionario de equivalencias de FieldNamePorTipo en este reporte</summary>
        public Dictionary<string, string> EquivalenciasProgramaSuministrosPorConcepto;

        ///<summary> Diccionario de equivalencias de FieldNamePorTipo</summary>
        public Dictionary<string, string> EquivalenciasFieldName
        {
            // Hands out the same dictionary instance, so changes made through this property affect
            // the report.
            get { return EquivalenciasProgramaSuministrosPorConcepto; }
        }
        ///<summary>
		/// Constructor.
		/// </summary>
		public ReporteProgramaSuministrosConceptosSistema()
		{
            // The single entry pairs the resource nature's Oid field with its Alias field.
            EquivalenciasProgramaSuministrosPorConcepto = new Dictionary<string, string>
            {
                { "Recurso.Naturaleza.Oid","Recurso.Naturaleza.Alias" }
            };
            InitializeComponent();	
		}

		///<summary>
		/// Constructor.
		/// </summary>
		public ReporteProgramaSuministrosConceptosSistema(System.ComponentModel.IContainer container)
		{
            EquivalenciasProgramaSuministrosPorConcepto = new Dictionary<string, string>
            {
                { "Recurso.Naturaleza.Oid","Recurso.Naturaleza.Alias" }
            };
            // The report joins the given container before its components are initialized.
            container.Add(this);
            InitializeComponent();
		}

	    public void PreprocesaReporte()
	    {
            // Runs ahead of the service constructor, which receives DecInfo.
            CargaDatosDecimales();
            // A direct cast, so a translation service of a different type throws
            // InvalidCastException.
            ServicioReportesSistemaConGantt<ReporteModulo1Base> servicioReportes = new ServicioReportesSistemaConGantt<ReporteModulo1Base>(this, 
                                                                                                        Configuracion, 
                                                                (ServicioTraduccionVistaAReporte)ServicioTraduccionBaseAReporte,
                                                                DecInfo);
            servicioReportes.ProcesaLabelAgrupadorConWBSParaSuministros("Suministro.Actividad");
            // Header bands are identified by name strings, so renaming a band requires changing
            // these calls too.
            servicioReportes.CreaControlesPeriodoEnAgrupador("EncabezadoDeAgrupador", "ESPACIOPERIODO");
            servicioReportes.CreaControlesPeriodoEnAgrupador("EncabezadoDeActividad", "ESPACIOPERIODO");
            servicioReportes.ProcesarControlesProgramaDeObra();
	    }
    }
}
