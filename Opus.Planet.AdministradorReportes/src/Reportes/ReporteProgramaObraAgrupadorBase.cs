/*
 * Builds a work-schedule report whose detail rows are budget grouping rows at a chosen level, with
 * per-period columns and bars added from the scale and date range. PreparaReporte runs the whole
 * build inside one data session. It loads project data and picks the grouping rows, from the
 * selected oids or from every grouping row at the level. It runs the WBS pass over the full row
 * set, settles the date range, and builds the period service, which wraps each row in an adapter
 * sharing one budget total. It then adds the period bands and binds the rows sorted by WBS.
 * CargarParameters, when used, must run before PreparaReporte so its bar settings apply. The
 * parameter dialog builds the level choices and toggles the date editors as the period option
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using Opus.BusinessComponents.Services;
using Opus.BusinessDomain.Presupuesto;
using Opus.Commons.Services;
using Opus.Planet.AdministradorReportes.Services;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services.DbAccess;
using JalreRex.Data;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Jalrerex.Windows.ProjectSession;
using JalreRex.Commons;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Opciones;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Base for the work-schedule report grouped by budget grouping rows, with period columns built
    /// from the chosen scale and date range.
    /// </summary>
    public class ReporteProgramaObraAgrupadorBase : ReporteModulo1Base
    {
        /// <summary>
        /// Maps field names used in report layouts to the property names exposed by the data.
        /// </summary>
        public Dictionary<string, string> EquivalenciasProgramaDeObra = new Dictionary<string, string>
        {
            {"FormulaCantidad", "Cantidad"},
            {"DescripcionDeMatriz", "Descripcion"},
            {"Documento", "TotalAdjuntos"},
            {"PrecioUnitarioMe", "PrecioUnitarioMonedaExtranjera"},
            {"PrecioUnitarioMn","PrecioUnitarioMonedaNacional"},
            {"TotalMe", "TotalMonedaExtranjera"},
            {"TotalMn", "TotalMonedaNacional"},
            {"TipoDePiePersonalizado", "calculatedFieldPieDePreciosPersonalizado"}
        };

        /// <summary>
        /// Null means no selection, so PreparaReporte uses every grouping row at the level; an
        /// empty list is not null and still takes the selection path.
        /// </summary>
        private IList<int> oidsList;
        /// <summary>
        /// Created anew on each PreparaReporte call and set as the binding source's data, so a
        /// second call replaces the rows of the first.
        /// </summary>
        DatosReporteModulo1 datosReporte; 
        /// <summary>
        /// Remains null unless CargarParameters runs; PreparaReporte reads it only for the bar
        /// height, rounding and colour mode.
        /// </summary>
        public OpcionesReporteProgramaObraBase Configuracion = null;

        /// <summary>
        /// Returns the public dictionary itself, so entries added to EquivalenciasProgramaDeObra
        /// after construction are seen by the base class too.
        /// </summary>
        public override Dictionary<string, string> EquivalenciasFieldName { get { return EquivalenciasProgramaDeObra; } }

        public override string viewDescriptorName
        {
            get { return Modulo1Const.ViewDescriptorVistaHojaPresupuesto; }
        }

        public IList<int> OidsList
        {
            get { return oidsList; }
            set { oidsList = value; }
        }

        /// <summary>
        /// Scanned by ValidarControles to find the date editors, so it only holds editors from
        /// dialogs already shown.
        /// </summary>
        public List<ParameterInfo> ListInfo = new List<ParameterInfo>();

        public ReporteProgramaObraAgrupadorBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The report joins the given container before its bands are built; a null container throws
        /// at the Add call.
        /// </summary>
        public ReporteProgramaObraAgrupadorBase(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Returns true whenever it completes; exceptions from the services, the casts or the
        /// adapter lambda propagate out of the call.
        /// </summary>
        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            // The session stays open until binding is done, covering the repositories and both
            // report services below, not only the row queries.
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                datosReporte = new DatosReporteProgramaObraAgrupador();
                // The base loader receives the new data object before the grouping rows are
                // attached to it.
                CargaDatosProyecto(datosReporte);
                IList<RenglonDePresupuesto> agrupadores = new List<RenglonDePresupuesto>();
                IList<RenglonDePresupuesto> todos = new List<RenglonDePresupuesto>();

                // With a selection, grouping rows come from the selected oids at the chosen level;
                // without one, every grouping row at that level is used. Both calls return the
                // grouping rows and the full row set used for the WBS.
                if (OidsList != null)
                {
                    (agrupadores,todos) = PresupuestoService.ObtenerAgrupadoresDeSeleccionados(ProjectContext.ProjectSessionId, OidsList, (int)ParamNivel.Value);
                }
                else
                {
                    (agrupadores, todos) = PresupuestoService.ObtenAgrupadoresPorNivel(ProjectContext.ProjectSessionId, (int)ParamNivel.Value);
                }

                

                // Assigned before the period service is built; the adapter lambda captures this
                // local, so every adapter sees the same value.
                decimal importePresupuesto;


                var servicioWBS = new ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>(this,
                    "",
                    "",
                    "RenglonPadre",
                    "Agrupador",
                    todos,
                    p => p.Indice,
                    TipoDeRenglonPresupuesto.PrecioUnitario,
                    false);

                // The WBS must be processed before the period service is built, since the period
                // bands bind against the rows it prepares.
                ProcesarWBS(servicioWBS);

                // Used only when the period option is 0.
                var repoPropuesta = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId);

                // Period 0 takes the schedule's date range from the project proposal, overwriting
                // whatever dates the user entered; the custom option leaves RangoFechaInicio and
                // RangoFechaFin as given.
                if ((int) PeriodoPrograma.Value == 0)//    Del proyecto
                {
                    var fechas = repoPropuesta.ObtenerRangoDeFechaDelProgramaDeObra();

                    RangoFechaInicio.Value = fechas.Inferior;
                    RangoFechaFin.Value = fechas.Superior;
                }
                else if ((PeriodoPrograma)PeriodoPrograma.Value == Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.DelConjuntoDeDatosAImprimir)
                {
                    RangoFechaInicio.Value = todos.Min(r => r.FechaInicio);
                    RangoFechaFin.Value = todos.Max(r => r.FechaFin);
                }

                var repoHoja = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);
                // The budget total is captured once here and passed to every adapter, so all rows
                // share the same base amount.
                importePresupuesto = repoHoja.ObtenerTotalDePresupuesto();

                // Each parameter value is cast to its expected type here, so a parameter holding a
                // value of another type throws before any band is built.
                var servicioReportes = new ServicioReportesPrograma
                    (this, ReportTarget, (DateTime) RangoFechaInicio.Value, (DateTime) RangoFechaFin.Value,
                    (JalreRex.Commons.Data.Programacion.Periodicidad)Escala.Value, (TipoPorcentajes) TipoDePorcentajes.Value,
                    (FormatoEncabezados) FormatoEncabezados.Value, (bool) ImprimirGuias.Value,
                    (o) =>
                    {
                        // Only RenglonDePresupuesto rows are adapted, each with the current scale,
                        // DecInfo and the shared budget total; any other object makes the service
                        // call throw.
                        if (o is RenglonDePresupuesto renglon)
                            return new ConceptoProgramableAdapter(renglon, (JalreRex.Commons.Data.Programacion.Periodicidad)Escala.Value, DecInfo, importePresupuesto);
                        else
                            throw new Exception("El reporte de Programa de suministros no soporta IProgramableReportable para otros tipos además de RenglonDePresupuesto");
                    });

                // Bar height, rounding and colour only change when options were loaded through
                // CargarParameters; otherwise the service keeps its own defaults.
                if (Configuracion != null)
                {
                    // Set before ProcesaBandasConBindingsPeriodos runs below, so the bands are
                    // built with these values.
                    servicioReportes.ALTOBARRA = Configuracion.AltoBarra;
                    servicioReportes.RedondeoBarra = Configuracion.RadioBarra;
                    // Monochrome is on only for ColorEnImpresion.Monocromatico; every other colour
                    // option turns it off.
                    servicioReportes.Monocromatico = Configuracion.AplicarColor == ColorEnImpresion.Monocromatico;
                }

                // Period columns are added to the bands here, after the date range is final, so
                // changing the range later would not change the columns.
                servicioReportes.ProcesaBandasConBindingsPeriodos();

                ((DatosReporteProgramaObraAgrupador)datosReporte).AgrDetalle =
                            agrupadores.OrderBy(a => a.WBS).ToList();

                // Binding comes last, after AgrDetalle is filled and sorted, so the report reads
                // the rows in WBS order.
                bindingSource.DataSource = datosReporte;
            }
            return true;
        }

        /// <summary>
        /// Override to change how the WBS is processed; the base runs the standard pass.
        /// </summary>
        protected virtual void ProcesarWBS(ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto> servicioWBS)
        {
            // Runs the service's standard pass over the rows it was given; overrides replace this
            // whole call.
            servicioWBS.ProcesaReporteConWBS();
        }

        /// <summary>
        /// Copies saved options into the report parameters and keeps them for the bar settings read
        /// in PreparaReporte.
        /// </summary>
        public void CargarParameters(OpcionesReporteProgramaObraBase opciones)
        {
            // Kept first so PreparaReporte can read the bar settings later; the lines below
            // overwrite the current parameter values.
            Configuracion = opciones;
            Escala.Value = opciones.EscalaPeriodicidad;
            PeriodoPrograma.Value = opciones.PeriodoPrograma;
            // These dates survive only when the period option is the custom one, since the other
            // options replace them in PreparaReporte.
            RangoFechaInicio.Value = opciones.FechaInicio;
            RangoFechaFin.Value = opciones.FechaFin;
            FormatoEncabezados.Value = opciones.FormatoEncabezado;
            ImprimirGuias.Value = opciones.ImprimirGuia;
            TipoDePorcentajes.Value = opciones.TipoPorcentaje;
            // If the parameter dialog is shown afterwards, CustomOnParametersRequestBeforeShow
            // resets this level to 0.
            ParamNivel.Value = opciones.Nivel;
        }

        /// <summary>
        /// Runs for each row of AgrDetalle and yields a fraction, not a percent: in row mode
        /// TotalProgramado 250 over Total 1000 gives 0.25.
        /// </summary>
        private void PorcentajeReporte_GetValue(object sender, GetValueEventArgs e)
        {
            // The row is cast without checking, so a row of another type throws and a null row
            // fails on the first member access.
            RenglonDePresupuesto current = (RenglonDePresupuesto)GetCurrentRow();
            // Relative-to-project percentages divide by the sheet's ImporteTotal and yield zero
            // when it is zero. Relative-to-row percentages use the row's own Total and yield zero
            // when that total is zero.
            if ((TipoPorcentajes)TipoDePorcentajes.Value == TipoPorcentajes.RelativosAlPrograma)
                if (current.HojaDePresupuesto != null && current.HojaDePresupuesto.ImporteTotal != 0)
                    e.Value = current.TotalProgramado / current.HojaDePresupuesto.ImporteTotal;
                else
                    e.Value = 0.0M;
            else
                if (current.Total != 0)
                    e.Value = current.TotalProgramado / current.Total;
                else
                    e.Value = 0.0M;

        }

        /// <summary>
        /// Base handling runs first, so the level editor set below replaces whatever editor the
        /// base assigned.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);

            foreach (ParameterInfo parameterInfo in e.ParametersInformation)
            {
                // Editors are kept so ValidarControles can reach the date editors later; the list
                // grows each time the dialog is shown.
                ListInfo.Add(parameterInfo);
                if (parameterInfo.Parameter.Name == "ParamNivel")
                {
                    // The level combo offers 0 up to the deepest level found among rows with
                    // TipoRenglonPresupuesto 1; ISNULL makes an empty table give a single choice
                    // of 0. The parameter is then reset to 0 each time the dialog opens.
                    var maxNivel = DbHelper.GetScalar<int>(new System.Data.SqlClient.SqlConnection(ProjectContext.WorkSpaceDataSession.GetConnectionString()), "SELECT Nivel = ISNULL(MAX(Nivel),0) FROM RenglonDePresupuesto WHERE TipoRenglonPresupuesto = 1");

                    // A plain combo replaces the default editor, so the user picks among listed
                    // levels; maxNivel 3 gives the items 0, 1, 2 and 3.
                    ComboBoxEdit combo = new ComboBoxEdit();
                    for (int i = 0; i <= maxNivel; i++)
                    {
                        combo.Properties.Items.Add(i);
                    }
                    parameterInfo.Editor = combo;
                    parameterInfo.Parameter.Value = 0;

                }

                // Hooking the period combo lets the date editors follow the chosen option while
                // the dialog is open.
                if (parameterInfo.Parameter.Name == "PeriodoPrograma")
                {
                    ((ImageComboBoxEdit)parameterInfo.Editor).SelectedIndexChanged += 
                        new EventHandler(ImageComboBoxEdit_SelectedIndexChanged);
                }
            }
        }

        private void ImageComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is cast unchecked, which holds because only the period combo is wired to
            // this handler.
            var imageComboBox = (ImageComboBoxEdit) sender;

            // Index 2 is the custom range option; only then are the start and end date editors
            // enabled.
            ValidarControles(imageComboBox.SelectedIndex == 2);
        }

        /// <summary>
        /// Only the RangoFechaInicio and RangoFechaFin editors are touched, including those from
        /// earlier showings of the dialog still kept in ListInfo.
        /// </summary>
        private void ValidarControles(bool habilitar)
        {
         

            foreach (ParameterInfo parameterInfo in ListInfo)
            {
                if (parameterInfo.Parameter.Name == "RangoFechaInicio" || parameterInfo.Parameter.Name == "RangoFechaFin")
                {
                    parameterInfo.Editor.Enabled = habilitar;
                }

            }
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.CantidadPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.PorcentajePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.Escala = new DevExpress.XtraReports.Parameters.Parameter();
            this.FormatoEncabezados = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirGuias = new DevExpress.XtraReports.Parameters.Parameter();
            this.TipoDePorcentajes = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaInicioPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.FechaFinPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.PorcentajeReporte = new DevExpress.XtraReports.UI.CalculatedField();
            this.ParamNivel = new DevExpress.XtraReports.Parameters.Parameter();
            this.PeriodoPrograma = new DevExpress.XtraReports.Parameters.Parameter();
            this.RangoFechaInicio = new DevExpress.XtraReports.Parameters.Parameter();
            this.RangoFechaFin = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteProgramaObraAgrupador);
            // 
            // Detail
            // 
            this.Detalle.HeightF = 19.79167F;
            this.Detail.Name = "Detail";
            // 
            // TopMargin
            // 
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.Name = "BottomMargin";
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.Dpi = 254F;
            this.EncabezadoDeAgrupador.HeightF = 50.27084F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.Dpi = 254F;
            this.PieDeAgrupador.HeightF = 50.27084F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // CantidadPeriodo
            // 
            this.CantidadPeriodo.DataMember = "AgrDetalle";
            this.CantidadPeriodo.Name = "CantidadPeriodo";
            // 
            // ImportePeriodo
            // 
            this.ImportePeriodo.DataMember = "AgrDetalle";
            this.ImportePeriodo.Name = "ImportePeriodo";
            // 
            // PorcentajePeriodo
            // 
            this.PorcentajePeriodo.DataMember = "AgrDetalle";
            this.PorcentajePeriodo.Name = "PorcentajePeriodo";
            // 
            // Escala
            // 
            this.Escala.Description = "Escala";
            this.Escala.Name = "Escala";
            this.Escala.Type = typeof(JalreRex.Commons.Data.Programacion.Periodicidad);
            this.Escala.ValueInfo = "Mensual";
            // 
            // FormatoEncabezados
            // 
            this.FormatoEncabezados.Description = "Formato de los encabezados";
            this.FormatoEncabezados.Name = "FormatoEncabezados";
            this.FormatoEncabezados.Type = typeof(FormatoEncabezados);
            this.FormatoEncabezados.ValueInfo = "Calendario";
            // 
            // ImprimirGuias
            // 
            this.ImprimirGuias.Description = "Imprimir guias de períodos";
            this.ImprimirGuias.Name = "ImprimirGuias";
            this.ImprimirGuias.Type = typeof(bool);
            this.ImprimirGuias.ValueInfo = "False";
            this.ImprimirGuias.Visible = false;
            // 
            // TipoDePorcentajes
            // 
            this.TipoDePorcentajes.Description = "Tipo de porcentajes";
            this.TipoDePorcentajes.Name = "TipoDePorcentajes";
            this.TipoDePorcentajes.Type = typeof(TipoPorcentajes);
            this.TipoDePorcentajes.ValueInfo = "RelativosAlRenglon";
            // 
            // FechaInicioPeriodo
            // 
            this.FechaInicioPeriodo.DisplayName = "FechaInicioPeriodo";
            this.FechaInicioPeriodo.FieldType = DevExpress.XtraReports.UI.FieldType.DateTime;
            this.FechaInicioPeriodo.Name = "FechaInicioPeriodo";
            // 
            // FechaFinPeriodo
            // 
            this.FechaFinPeriodo.DisplayName = "FechaFinPeriodo";
            this.FechaFinPeriodo.FieldType = DevExpress.XtraReports.UI.FieldType.DateTime;
            this.FechaFinPeriodo.Name = "FechaFinPeriodo";
            // 
            // PorcentajeReporte
            // 
            this.PorcentajeReporte.DataMember = "AgrDetalle";
            this.PorcentajeReporte.DisplayName = "PorcentajeReporte";
            this.PorcentajeReporte.Name = "PorcentajeReporte";
            this.PorcentajeReporte.GetValue += new GetValueEventHandler(this.PorcentajeReporte_GetValue);
            // 
            // ParamNivel
            // 
            this.ParamNivel.Description = "Nivel de agrupadores";
            this.ParamNivel.Name = "ParamNivel";
            this.ParamNivel.Type = typeof(int);
            this.ParamNivel.ValueInfo = "0";
            // 
            // PeriodoPrograma
            // 
            this.PeriodoPrograma.Description = "Período de fechas";
            this.PeriodoPrograma.Name = "PeriodoPrograma";
            this.PeriodoPrograma.Type = typeof(PeriodoPrograma);
            this.PeriodoPrograma.ValueInfo = "DelProyecto";
            // 
            // RangoFechaInicio
            // 
            this.RangoFechaInicio.Description = "Fecha inicio";
            this.RangoFechaInicio.Name = "RangoFechaInicio";
            this.RangoFechaInicio.Type = typeof(System.DateTime);
            this.RangoFechaInicio.ValueInfo = "2020-10-07";
            // 
            // RangoFechaFin
            // 
            this.RangoFechaFin.Description = "Fecha fin";
            this.RangoFechaFin.Name = "RangoFechaFin";
            this.RangoFechaFin.Type = typeof(System.DateTime);
            this.RangoFechaFin.ValueInfo = "2020-10-07";
            // 
            // ReporteProgramaObraAgrupadorBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.CantidadPeriodo,
            this.ImportePeriodo,
            this.PorcentajePeriodo,
            this.FechaInicioPeriodo,
            this.FechaFinPeriodo,
            this.PorcentajeReporte});
            this.DataMember = "AgrDetalle";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ParamNivel,
            this.Escala,
            this.TipoDePorcentajes,
            this.FormatoEncabezados,
            this.ImprimirGuias,
            this.PeriodoPrograma,
            this.RangoFechaInicio,
            this.RangoFechaFin});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.PieDeAgrupador, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeAgrupador, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraReports.UI.DetailBand Detail;
        protected DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        protected DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        protected DevExpress.XtraReports.UI.CalculatedField CantidadPeriodo;
        protected DevExpress.XtraReports.UI.CalculatedField ImportePeriodo;
        protected DevExpress.XtraReports.UI.CalculatedField PorcentajePeriodo;
        /// <summary>
        /// Read both when building the period service and inside every adapter, so all periods use
        /// one scale.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter Escala;
        protected DevExpress.XtraReports.Parameters.Parameter FormatoEncabezados;
        protected DevExpress.XtraReports.Parameters.Parameter ImprimirGuias;
        protected DevExpress.XtraReports.Parameters.Parameter TipoDePorcentajes;
        protected DevExpress.XtraReports.UI.CalculatedField FechaInicioPeriodo;
        protected DevExpress.XtraReports.UI.CalculatedField FechaFinPeriodo;
        protected DevExpress.XtraReports.UI.CalculatedField PorcentajeReporte;
        protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        /// <summary>
        /// Cast to int in PreparaReporte; the level combo offers int items, so the choice keeps
        /// that type.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter ParamNivel;
        /// <summary>
        /// Private, unlike the other parameters, so derived reports cannot read the period option
        /// directly.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter PeriodoPrograma;
        /// <summary>
        /// Holds the range passed to the period service; PreparaReporte may overwrite it depending
        /// on PeriodoPrograma.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter RangoFechaInicio;
        protected DevExpress.XtraReports.Parameters.Parameter RangoFechaFin;

        /// <summary>
        /// Disposes components only when disposing and it is set, then always defers to the base
        /// report's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       
    }
} //end of root namespace
