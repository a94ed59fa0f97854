/*
 * Builds a supply schedule report that groups exploded resources by budget grouper, activity,
 * resource type and resource, with one column band per period of a chosen scale. PreparaReporte
 * drives the whole run inside one workspace session. It loads the grouper lines, applies the WBS
 * layout and settles the date range, then builds the period bands and explodes the resources into
 * a sorted list that becomes the data source. Parameters come either from the DevExpress parameter
 * dialog, whose editors are adjusted in CustomOnParametersRequestBeforeShow, or from saved options
 * through CargarParameters. Those saved options must be loaded before PreparaReporte runs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services.DbAccess;
using JalreRex.Data;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Services;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Public report whose rows are DetalleSuministroActividad items under the Suministro data
    /// member, nested in groupers; the layout and default parameter values come from
    /// InitializeComponent.
    /// </summary>
    [ReportePublico]
    [DisplayName("Programa de suministros por agrupador")]
    public class ReporteProgramaSuministrosAgrupadorBase : ReporteModulo1Base
    {

        /// <summary>
        /// When set, this set is used instead of the include checkboxes; CargarParameters fills it
        /// from saved options.
        /// </summary>
        public HashSet<TipoDeRecurso> TiposDeRecursoAdmitidos { get; set; }
        /// <summary>
        /// Replaced by a new data object on every PreparaReporte call and bound as the report data
        /// source.
        /// </summary>
        public DatosReporteModulo1 datosReporte;
        /// <summary>
        /// When not null it is passed to the explosion unchanged, so the resource types selected by
        /// this report are not applied.
        /// </summary>
        public ParametrosDeExplosionArgs parametrosDeExplosion;
        /// <summary>
        /// Flat list of exploded supply rows, sorted to match the group bands, that PreparaReporte
        /// puts into the Suministro data member.
        /// </summary>
        public IList<DetalleSuministroActividad> suministros { get; set; }
        /// <summary>
        /// Null unless CargarParameters ran; when present it also sets the bar height, rounding and
        /// color mode of the period bands.
        /// </summary>
        public OpcionesReporteProgramaSuministros Configuracion = null;
        /// <summary>
        /// Null means every grouper of the chosen level is reported; a list restricts the report to
        /// the groupers of those Oids.
        /// </summary>
        public IList<int> OidsList { get; set; }
        //Guarda la apariencia original de la interfaz de obtencion de parametros.
        public List<ParameterInfo> ListInfo;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Period scale shared by the period bands, the budget line adapter and the explosion, so
        /// all three split time the same way; defaults to Diaria.
        /// </summary>
        protected Parameter Escala;
        /// <summary>
        /// Read both by the period service and by PorcentajeReporte_GetValue; defaults to
        /// RelativosAlRenglon.
        /// </summary>
        protected Parameter TipoDePorcentajes;
        /// <summary>
        /// The Incluir parameters are booleans defaulting to False and are read only in
        /// ObtenerTiposSeleccionados.
        /// </summary>
        protected Parameter IncluirMateriales;
        protected Parameter IncluirManoDeObra;
        protected Parameter IncluirHerramienta;
        protected Parameter IncluirEquipo;
        protected Parameter IncluirAuxiliares;
        protected Parameter IncluirMatrices;
        protected Parameter Ordenarpor;
        protected Parameter CombinarDatosOrdenados;

        protected Parameter FormatoEncabezados;
        protected Parameter ImprimirGuias;
        /// <summary>
        /// Band levels nest from 3 for the grouper down to 0 for the resource; the activity, type
        /// and resource headers group on Actividad.Oid, Recurso.Naturaleza.TipoRecurso and
        /// Recurso.Clave respectively.
        /// </summary>
        protected GroupHeaderBand EncabezadoDeAgrupador;
        protected GroupFooterBand PieDeAgrupador;
        protected GroupHeaderBand EncabezadoDeActividad;
        protected GroupFooterBand PieDeActividad;
        protected GroupHeaderBand EncabezadoDeTipo;
        protected GroupFooterBand PieDeTipo;
        protected GroupHeaderBand EncabezadoDeInsumo;
        protected GroupFooterBand PieDeInsumo;
        /// <summary>
        /// These calculated fields are registered on the Suministro member with no expression set
        /// in this class; only PorcentajeReporte has a handler here.
        /// </summary>
        protected CalculatedField BarraPeriodo;
        protected CalculatedField CantidadPeriodo;
        protected CalculatedField ImportePeriodo;
        protected CalculatedField PorcentajePeriodo;
        /// <summary>
        /// Grouper level passed to the grouper queries; PreparaReporte converts its value with
        /// Convert.ToInt32.
        /// </summary>
        protected Parameter Nivel;
        protected Parameter IncluirFletes;
        protected Parameter IncluirSubcontratos;
        protected CalculatedField FechaInicioPeriodo;
        protected CalculatedField FechaFinPeriodo;
        protected CalculatedField PorcentajeReporte;
        /// <summary>
        /// Chooses where the printed date range comes from; PreparaReporte may overwrite both range
        /// parameters based on it.
        /// </summary>
        private Parameter PeriodoPrograma;
        /// <summary>
        /// Both range parameters start at today's date and are cast to DateTime in PreparaReporte.
        /// </summary>
        protected Parameter RangoFechaInicio;
        protected Parameter RangoFechaFin;

        /// <summary>
        /// ListInfo is created before InitializeComponent so the dialog handler always has a list
        /// to fill.
        /// </summary>
        public ReporteProgramaSuministrosAgrupadorBase()
        {
            ListInfo = new List<ParameterInfo>();
            InitializeComponent();
        }

        /// <summary>
        /// Registers the report with the given container before building its layout, so the
        /// container can dispose it.
        /// </summary>
        public ReporteProgramaSuministrosAgrupadorBase(IContainer container)
        {
            ListInfo = new List<ParameterInfo>();
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Always returns true and ignores the base result. The data source is assigned last, after
        /// the bands, ranges and rows are ready.
        /// </summary>
        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            // All repository, explosion and WBS calls run inside this session, which closes once
            // the data source is assigned.
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                datosReporte = new DatosReporteProgramaSuministrosAgrupador();
                CargaDatosProyecto(datosReporte);
                IList<RenglonDePresupuesto> renglonAgrupadores, contenidosAgrupadores;
                // Without an explicit selection every grouper of the chosen level is used;
                // otherwise only the groupers of the selected Oids.
                if (OidsList == null)
                {
                    (renglonAgrupadores, contenidosAgrupadores) = PresupuestoService.ObtenAgrupadoresPorNivel(ProjectContext.ProjectSessionId, Convert.ToInt32(this.Nivel.Value));
                }
                else
                {
                    (renglonAgrupadores, contenidosAgrupadores) = PresupuestoService.ObtenerAgrupadoresDeSeleccionados(ProjectContext.ProjectSessionId, OidsList, Convert.ToInt32(this.Nivel.Value));
                }
                // The member paths and the grouper type name are passed as strings, so they must
                // match the data object's members; the content lines are keyed by their Indice.
                new ServicioReportesWBS<RenglonDePresupuesto,int,TipoDeRenglonPresupuesto>(this,"Actividad.","Actividad.","RenglonPadre","Agrupador", contenidosAgrupadores, c => c.Indice, TipoDeRenglonPresupuesto.Agrupador, false).ProcesaReporteConWBS();
                //Obtiene el rango de de propiedades del reporte en caso de que las fechas de la impresión sean en base al Proyecto o a los datos relacionados a el.
                var RepPropRepo = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId);
                // The date range parameters are overwritten here, so dates typed by the user only
                // survive when the period option is neither of these two values.
                if((Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma)this.PeriodoPrograma.Value == Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.DelProyecto)
                {
                    // Inferior and Superior become the start and end of the printed range.
                    var rangoFechasPrograma = RepPropRepo.ObtenerRangoDeFechaDelProgramaDeObra();
                    RangoFechaInicio.Value = rangoFechasPrograma.Inferior;
                    RangoFechaFin.Value = rangoFechasPrograma.Superior;
                }
                else if ((Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma)this.PeriodoPrograma.Value == Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.DelConjuntoDeDatosAImprimir)
                {
                    // Min and Max throw on an empty sequence, so this option needs at least one
                    // grouped line in the result.
                    RangoFechaInicio.Value = contenidosAgrupadores.Min(r => r.FechaInicio);
                    RangoFechaFin.Value = contenidosAgrupadores.Max(r => r.FechaFin);
                }
                var repo = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);
                // The total budget feeds the budget line adapter created in the delegate below.
                decimal importePresupuesto = repo.ObtenerTotalDePresupuesto();
                //Configurar Bandas de periodo.
                var servicioPeriodos = new ServicioReportesPrograma(this, ReportTarget, (DateTime) RangoFechaInicio.Value,
                    (DateTime) RangoFechaFin.Value, (JalreRex.Commons.Data.Programacion.Periodicidad)Escala.Value, (TipoPorcentajes) TipoDePorcentajes.Value, (FormatoEncabezados) FormatoEncabezados.Value,(bool) ImprimirGuias.Value,
                    delegate (object o) {
                        // The exact type is compared, so instances of a derived type fall through
                        // to the exception.
                        if (o.GetType() == typeof(DetalleSuministroActividad)) {
                            // The exact type was just checked, so this conversion never returns
                            // null.
                            return o as DetalleSuministroActividad;
                        }
                        if (o.GetType() == typeof(RenglonDePresupuesto)) {
                            // Budget lines are wrapped so their amounts can be set against the
                            // total budget loaded above.
                            return new ConceptoProgramableAdapter((RenglonDePresupuesto)o, (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value, this.DecInfo, importePresupuesto);
                        }
                        // Reached for any row object that is neither a supply detail nor a budget
                        // line.
                        throw new Exception("El reporte de Programa de suministros no soporta IProgramableReportable para otros tipos además de DetalleSuministroActividad");
                    });
                // Without a configuration the period service keeps its own bar height, rounding
                // and color settings.
                if(Configuracion != null)
                {
                    // RadioBarra sets the bar rounding, and Monocromatico is true only for the
                    // monochrome color option.
                    servicioPeriodos.ALTOBARRA = Configuracion.AltoBarra;
                    servicioPeriodos.RedondeoBarra = Configuracion.RadioBarra;
                    servicioPeriodos.Monocromatico = Configuracion.AplicarColor == ColorEnImpresion.Monocromatico;
                }
                // Period bands are built before the data source is assigned below, so the
                // calculated period fields exist when binding happens.
                servicioPeriodos.ProcesaBandasConBindingsPeriodos();
                //Obtener los tipos de Recursos.
                var tiposAdmitidos = TiposDeRecursoAdmitidos ?? ObtenerTiposSeleccionados();
                
                //Carga los suministros.
                var parametros = parametrosDeExplosion ?? new ParametrosDeExplosionArgs(NivelDeExplosion.Actividad, tiposAdmitidos);
                // Explodes the supplies of the selected grouper lines at the report scale, with
                // amounts in base currency.
                var renglones = new ServicioExplosionPorPresupuesto(ProjectContext.ProjectSessionId, parametros)
                    .CalculaProgramaSuministrosXAgrupadorDetallado(renglonAgrupadores, (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value, TipoDeMonedaImportesProgramas.MonedaBase, true, true);
                // Sorting by WBS, then resource type, then key must match the group bands
                // (activity, type, resource); without it the group headers would break into
                // repeated fragments for the same activity or resource.
                this.suministros = renglones.SelectMany(r => ((IEntidadConExplosionAjustable<DetalleSuministroActividad>)r).DetallesExplosionables).Cast<DetalleSuministroActividad>().OrderBy(d => d.Actividad.WBS).ThenBy(d => d.Recurso.Naturaleza.TipoRecurso).ThenBy(d => d.Recurso.Clave).ToList();
                ((DatosReporteProgramaSuministrosAgrupador) datosReporte).Suministro = suministros;
                //Asigna las colecciones a imprimir en el reporte.
                this.bindingSource.DataSource = this.datosReporte;
            }
            return true;
        }

        /// <summary>
        /// Copies the saved options into the report parameters so PreparaReporte can run without
        /// the parameter dialog. It also stores the resource types, so the include checkboxes are
        /// then ignored.
        /// </summary>
        public void CargarParameters(OpcionesReporteProgramaSuministros op)
        {
            this.Configuracion = op;
            PeriodoPrograma.Value = op.PeriodoPrograma;
            RangoFechaInicio.Value = op.FechaInicio;
            RangoFechaFin.Value = op.FechaFin;
            Escala.Value = op.EscalaPeriodicidad;
            TipoDePorcentajes.Value = op.TipoPorcentaje;
            FormatoEncabezados.Value = op.FormatoEncabezado;
            ImprimirGuias.Value = op.ImprimirGuia;
            this.Nivel.Value = op.Nivel;
            TiposDeRecursoAdmitidos = op.TiposDeRecursoAdmitidos;
        }

        private void PorcentajeReporte_GetValue(object sender, GetValueEventArgs e)
        {
            // Rows come from the Suministro member, so the current row is cast to a supply detail;
            // any other row type throws.
            var current = (DetalleSuministroActividad) this.GetCurrentRow();
            // With "RelativosAlRenglon" each row is its amount over the line's exploded amount,
            // e.g. 2,500 of 10,000 gives 0.25. A missing budget line or a zero exploded amount
            // yields 0 rather than dividing by zero. Any other setting gives 1 for a nonzero
            // amount and 0 otherwise.
            e.Value = (TipoPorcentajes)TipoDePorcentajes.Value == TipoPorcentajes.RelativosAlRenglon ?
                (current.Presupuesto != null && current.Presupuesto.ImporteExplosion != 0 ? current.Importe / current.Presupuesto.ImporteExplosion : 0) :
                (current.Importe != 0 ? 1 : 0);
        }

        /// <summary>
        /// Derived reports can supply another data object, though PreparaReporte always builds this
        /// same type itself.
        /// </summary>
        protected virtual DatosReporteModulo1 ObtenerDatosDeReporte()
        {
            return new DatosReporteProgramaSuministrosAgrupador();
        }

        /// <summary>
        /// Maps each include checkbox to its resource types. When no box is checked the set is
        /// empty.
        /// </summary>
        public HashSet<TipoDeRecurso> ObtenerTiposSeleccionados()
        {
            // With all eight options checked the set holds nine types, because equipment adds two.
            var tipos = new HashSet<TipoDeRecurso>();
            // Each option value is unboxed as bool, so a null value throws.
            if ((bool)IncluirMateriales.Value)
            {
                tipos.Add(TipoDeRecurso.Material);
            }
            if ((bool)IncluirManoDeObra.Value)
            {
                tipos.Add(TipoDeRecurso.ManoDeObra);
            }
            if ((bool)IncluirHerramienta.Value)
            {
                tipos.Add(TipoDeRecurso.Herramienta);
            }
            // A single equipment option covers both fixed and mobile equipment.
            if ((bool)IncluirEquipo.Value)
            {
                tipos.Add(TipoDeRecurso.EquipoFijo);
                tipos.Add(TipoDeRecurso.EquipoMovil);
            }
            if ((bool)IncluirAuxiliares.Value)
            {
                tipos.Add(TipoDeRecurso.Auxiliar);
            }
            if ((bool)IncluirMatrices.Value)
            {
                tipos.Add(TipoDeRecurso.Matriz);
            }
            if ((bool)IncluirSubcontratos.Value)
            {
                tipos.Add(TipoDeRecurso.Subcontrato);
            }
            if ((bool)IncluirFletes.Value)
            {
                tipos.Add(TipoDeRecurso.Flete);
            }

            return tipos;
        }

        /// <summary>
        /// Keeps every parameter's editor so the date editors can be switched on and off later. The
        /// Nivel editor is replaced by a list from 0 up to the deepest grouper level stored in the
        /// database.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(
          DevExpress.XtraReports.Parameters.ParametersRequestEventArgs e)
        {
            // The base handling runs first, so the changes below apply to the editors it leaves in
            // place.
            base.CustomOnParametersRequestBeforeShow(e);

            // Every ParameterInfo is appended on each opening; entries from earlier dialogs are
            // never removed.
            foreach (var pi in e.ParametersInformation)
            {
                ListInfo.Add(pi);
                if (pi.Parameter.Name == "Nivel")
                {
                    // The query yields 0 when no grouper rows exist, so the list always offers at
                    // least level 0.
                    var niveles = DbHelper.GetScalar<int>(new SqlConnection(ProjectContext.WorkSpaceDataSession.GetConnectionString()), "SELECT Nivel = ISNULL(MAX(Nivel),0) FROM RenglonDePresupuesto WHERE TipoRenglonPresupuesto = 1");
                    var cbEdit = new ComboBoxEdit();
                    // Bounds are inclusive: a maximum of 3 gives the choices 0, 1, 2 and 3.
                    for(int i = 0; i <= niveles;i++)
                    {
                        cbEdit.Properties.Items.Add(i);
                    }
                    pi.Editor = cbEdit;
                    // Resets the level to 0 every time the dialog opens, whatever value was there
                    // before.
                    pi.Parameter.Value = 0;
                }
                if (pi.Parameter.Name == "PeriodoPrograma")
                {
                    ((ImageComboBoxEdit)pi.Editor).SelectedIndexChanged += new EventHandler(ImageComboBoxEdit_SelectedIndexChanged);
                }
            }
        }

        private void ImageComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            var edit = ((ImageComboBoxEdit)sender);
            // The date editors are enabled only when the third entry of the period list is chosen.
            // This depends on the order of the PeriodoPrograma values in the editor.
            ValidarControles(edit.SelectedIndex == 2);
        }

        /// <summary>
        /// Turns the two date range editors on or off according to the chosen period option.
        /// </summary>
        private void ValidarControles(bool habilitar)
        {
            // ListInfo grows on each dialog opening, so earlier editors are also touched here.
            foreach (var pi in ListInfo)
            {
                if (pi.Parameter.Name == "RangoFechaInicio" ||
                    pi.Parameter.Name == "RangoFechaFin"
                    )
                {
                    // Only the editor changes; the parameter values stay as they are and may still
                    // be overwritten in PreparaReporte.
                    pi.Editor.Enabled = habilitar;
                }
            }
        }

        /// <summary>
        /// Disposes the component container only when disposing explicitly and the container
        /// exists, then lets the base report release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the parameters, bands and calculated fields, sets defaults from ValueInfo text,
        /// binds the report to the Suministro member and suppresses printing when it has no data.
        /// </summary>
        private void InitializeComponent()
        {
            this.Escala = new DevExpress.XtraReports.Parameters.Parameter();
            this.TipoDePorcentajes = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirManoDeObra = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMatrices = new DevExpress.XtraReports.Parameters.Parameter();
            this.Ordenarpor = new DevExpress.XtraReports.Parameters.Parameter();
            this.CombinarDatosOrdenados = new DevExpress.XtraReports.Parameters.Parameter();
            this.FormatoEncabezados = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirGuias = new DevExpress.XtraReports.Parameters.Parameter();
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.EncabezadoDeActividad = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeActividad = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.EncabezadoDeTipo = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeTipo = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.EncabezadoDeInsumo = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeInsumo = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.BarraPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.CantidadPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.PorcentajePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.Nivel = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaInicioPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.FechaFinPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.PorcentajeReporte = new DevExpress.XtraReports.UI.CalculatedField();
            this.PeriodoPrograma = new DevExpress.XtraReports.Parameters.Parameter();
            this.RangoFechaInicio = new DevExpress.XtraReports.Parameters.Parameter();
            this.RangoFechaFin = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteProgramaSuministrosAgrupador);
            // 
            // Detalle
            // 
            this.Detalle.HeightF = 21.875F;
            // 
            // Escala
            // 
            this.Escala.Description = "Escala";
            this.Escala.Name = "Escala";
            this.Escala.Type = typeof(JalreRex.Commons.Data.Programacion.Periodicidad);
            this.Escala.ValueInfo = "Diaria";
            // 
            // TipoDePorcentajes
            // 
            this.TipoDePorcentajes.Description = "Tipo de porcentajes";
            this.TipoDePorcentajes.Name = "TipoDePorcentajes";
            this.TipoDePorcentajes.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.TipoPorcentajes);
            this.TipoDePorcentajes.ValueInfo = "RelativosAlRenglon";
            // 
            // IncluirMateriales
            // 
            this.IncluirMateriales.Description = "Incluir materiales";
            this.IncluirMateriales.Name = "IncluirMateriales";
            this.IncluirMateriales.Type = typeof(bool);
            this.IncluirMateriales.ValueInfo = "False";
            // 
            // IncluirManoDeObra
            // 
            this.IncluirManoDeObra.Description = "Incluir mano de obra";
            this.IncluirManoDeObra.Name = "IncluirManoDeObra";
            this.IncluirManoDeObra.Type = typeof(bool);
            this.IncluirManoDeObra.ValueInfo = "False";
            // 
            // IncluirHerramienta
            // 
            this.IncluirHerramienta.Description = "Incluir herramienta";
            this.IncluirHerramienta.Name = "IncluirHerramienta";
            this.IncluirHerramienta.Type = typeof(bool);
            this.IncluirHerramienta.ValueInfo = "False";
            // 
            // IncluirEquipo
            // 
            this.IncluirEquipo.Description = "Incluir equipo";
            this.IncluirEquipo.Name = "IncluirEquipo";
            this.IncluirEquipo.Type = typeof(bool);
            this.IncluirEquipo.ValueInfo = "False";
            // 
            // IncluirAuxiliares
            // 
            this.IncluirAuxiliares.Description = "Incluir auxiliares";
            this.IncluirAuxiliares.Name = "IncluirAuxiliares";
            this.IncluirAuxiliares.Type = typeof(bool);
            this.IncluirAuxiliares.ValueInfo = "False";
            // 
            // IncluirMatrices
            // 
            this.IncluirMatrices.Description = "Incluir matrices";
            this.IncluirMatrices.Name = "IncluirMatrices";
            this.IncluirMatrices.Type = typeof(bool);
            this.IncluirMatrices.ValueInfo = "False";
            // 
            // Ordenarpor
            // 
            this.Ordenarpor.Description = "Ordenar por";
            this.Ordenarpor.Name = "Ordenarpor";
            this.Ordenarpor.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.ERExplosionConceptosOrden);
            this.Ordenarpor.ValueInfo = "PorInsumo";
            // 
            // CombinarDatosOrdenados
            // 
            this.CombinarDatosOrdenados.Description = "Combinar datos ordenados";
            this.CombinarDatosOrdenados.Name = "CombinarDatosOrdenados";
            this.CombinarDatosOrdenados.Type = typeof(bool);
            this.CombinarDatosOrdenados.ValueInfo = "False";
            // 
            // FormatoEncabezados
            // 
            this.FormatoEncabezados.Description = "Formato de los encabezados";
            this.FormatoEncabezados.Name = "FormatoEncabezados";
            this.FormatoEncabezados.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.FormatoEncabezados);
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
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.Dpi = 254F;
            this.EncabezadoDeAgrupador.HeightF = 58.20834F;
            this.EncabezadoDeAgrupador.Level = 3;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.Dpi = 254F;
            this.PieDeAgrupador.HeightF = 52.91666F;
            this.PieDeAgrupador.Level = 3;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // EncabezadoDeActividad
            // 
            this.EncabezadoDeActividad.Dpi = 254F;
            this.EncabezadoDeActividad.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Actividad.Oid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.EncabezadoDeActividad.HeightF = 50.27084F;
            this.EncabezadoDeActividad.Level = 2;
            this.EncabezadoDeActividad.Name = "EncabezadoDeActividad";
            // 
            // PieDeActividad
            // 
            this.PieDeActividad.Dpi = 254F;
            this.PieDeActividad.HeightF = 55.5625F;
            this.PieDeActividad.Level = 2;
            this.PieDeActividad.Name = "PieDeActividad";
            // 
            // EncabezadoDeTipo
            // 
            this.EncabezadoDeTipo.Dpi = 254F;
            this.EncabezadoDeTipo.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Recurso.Naturaleza.TipoRecurso", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.EncabezadoDeTipo.HeightF = 55.5625F;
            this.EncabezadoDeTipo.Level = 1;
            this.EncabezadoDeTipo.Name = "EncabezadoDeTipo";
            // 
            // PieDeTipo
            // 
            this.PieDeTipo.Dpi = 254F;
            this.PieDeTipo.HeightF = 58.20834F;
            this.PieDeTipo.Level = 1;
            this.PieDeTipo.Name = "PieDeTipo";
            // 
            // EncabezadoDeInsumo
            // 
            this.EncabezadoDeInsumo.Dpi = 254F;
            this.EncabezadoDeInsumo.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Recurso.Clave", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.EncabezadoDeInsumo.HeightF = 50.27084F;
            this.EncabezadoDeInsumo.Name = "EncabezadoDeInsumo";
            // 
            // PieDeInsumo
            // 
            this.PieDeInsumo.Dpi = 254F;
            this.PieDeInsumo.HeightF = 55.5625F;
            this.PieDeInsumo.Name = "PieDeInsumo";
            // 
            // BarraPeriodo
            // 
            this.BarraPeriodo.DataMember = "Suministro";
            this.BarraPeriodo.Name = "BarraPeriodo";
            // 
            // CantidadPeriodo
            // 
            this.CantidadPeriodo.DataMember = "Suministro";
            this.CantidadPeriodo.Name = "CantidadPeriodo";
            // 
            // ImportePeriodo
            // 
            this.ImportePeriodo.DataMember = "Suministro";
            this.ImportePeriodo.Name = "ImportePeriodo";
            // 
            // PorcentajePeriodo
            // 
            this.PorcentajePeriodo.DataMember = "Suministro";
            this.PorcentajePeriodo.Name = "PorcentajePeriodo";
            // 
            // Nivel
            // 
            this.Nivel.Description = "Nivel";
            this.Nivel.Name = "Nivel";
            this.Nivel.Type = typeof(int);
            this.Nivel.ValueInfo = "0";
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
            this.PorcentajeReporte.DataMember = "Suministro";
            this.PorcentajeReporte.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.PorcentajeReporte.Name = "PorcentajeReporte";
            this.PorcentajeReporte.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.PorcentajeReporte_GetValue);
            // 
            // PeriodoPrograma
            // 
            this.PeriodoPrograma.Description = "Período de fechas";
            this.PeriodoPrograma.Name = "PeriodoPrograma";
            this.PeriodoPrograma.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma);
            this.PeriodoPrograma.ValueInfo = "DelProyecto";
            // 
            // RangoFechaInicio
            // 
            this.RangoFechaInicio.Description = "Fecha inicio";
            this.RangoFechaInicio.Name = "RangoFechaInicio";
            this.RangoFechaInicio.Type = typeof(System.DateTime);
            this.RangoFechaInicio.Value = System.DateTime.Today;
            // 
            // RangoFechaFin
            // 
            this.RangoFechaFin.Description = "Fecha fin";
            this.RangoFechaFin.Name = "RangoFechaFin";
            this.RangoFechaFin.Type = typeof(System.DateTime);
            this.RangoFechaFin.Value = System.DateTime.Today;
            // 
            // ReporteProgramaSuministrosAgrupadorBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador,
            this.EncabezadoDeActividad,
            this.PieDeActividad,
            this.EncabezadoDeTipo,
            this.PieDeTipo,
            this.EncabezadoDeInsumo,
            this.PieDeInsumo});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.BarraPeriodo,
            this.CantidadPeriodo,
            this.ImportePeriodo,
            this.PorcentajePeriodo,
            this.FechaInicioPeriodo,
            this.FechaFinPeriodo,
            this.PorcentajeReporte});
            this.DataMember = "Suministro";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Nivel,
            this.Escala,
            this.TipoDePorcentajes,
            this.IncluirMateriales,
            this.IncluirManoDeObra,
            this.IncluirHerramienta,
            this.IncluirEquipo,
            this.IncluirAuxiliares,
            this.IncluirMatrices,
            this.IncluirFletes,
            this.IncluirSubcontratos,
            this.Ordenarpor,
            this.CombinarDatosOrdenados,
            this.FormatoEncabezados,
            this.ImprimirGuias,
            this.PeriodoPrograma,
            this.RangoFechaInicio,
            this.RangoFechaFin});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.PieDeInsumo, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeInsumo, 0);
            this.Controls.SetChildIndex(this.PieDeTipo, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeTipo, 0);
            this.Controls.SetChildIndex(this.PieDeActividad, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeActividad, 0);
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

    }
}
