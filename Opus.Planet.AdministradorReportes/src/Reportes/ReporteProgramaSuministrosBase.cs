/*
 * Builds a DevExpress supply schedule report and fills it with budget supply rows spread over
 * periods. PreparaReporte opens a workspace session and loads project data. It then takes rows
 * from RenglonesSeleccionados or explodes the budget using TiposDeRecursoAdmitidos or the Incluir
 * check boxes. Next it settles the date range from PeriodoPrograma, lets ServicioReportesPrograma
 * rewrite the period bindings, and binds the rows last. The PorcentajeReporte field is computed
 * row by row through its GetValue handler. While the parameter dialog is open, ListInfo collects
 * the editors so the period selector can switch the date editors on or off.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Datos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
// The order and grouping options of the supply reports are those of the resource reports (ReporteProgramaSuministros reads them so).
using OrdenSuministros = Opus.Planet.AdministradorReportes.Reportes.ERRecursosOrden;
using AgrupacionSuministros = Opus.Planet.AdministradorReportes.Reportes.ERRecursosAgrupacion;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Supply schedule report. It explodes the project's supplies by resource type and spreads them
    /// over periods at the chosen scale.
    /// </summary>
    public class ReporteProgramaSuministrosBase : ReporteModulo1Base
    {
        /// <summary>
        /// Caller-assigned resource types; while null, PreparaReporte builds the set from the
        /// Incluir parameters.
        /// </summary>
        private HashSet<TipoDeRecurso> tiposDeRecursoAdmitidos;
        /// <summary>
        /// Caller-assigned rows; while null, PreparaReporte runs the explosion. An empty, non-null
        /// list is printed as is and runs no explosion.
        /// </summary>
        private IList<DetalleSuministroPresupuesto> renglonesSeleccionados;
        /// <summary>
        /// Replaced on every PreparaReporte call and then set as the binding source's data, so rows
        /// from an earlier run are never reused.
        /// </summary>
        private DatosReporteProgramaSuministros datosReporte;
        /// <summary>
        /// Filled by CustomOnParametersRequestBeforeShow and read by ValidarControles to find the
        /// two date editors.
        /// </summary>
        public List<ParameterInfo> ListInfo;

        /// <summary>
        /// Disposed together with the report in Dispose, but only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeTipo;
        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeTipo;
        protected DevExpress.XtraReports.UI.CalculatedField BarraPeriodo;
        protected DevExpress.XtraReports.UI.CalculatedField CantidadPeriodo;
        protected DevExpress.XtraReports.UI.CalculatedField ImportePeriodo;
        protected DevExpress.XtraReports.UI.CalculatedField PorcentajePeriodo;
        protected DevExpress.XtraReports.Parameters.Parameter FormatoEncabezados;
        protected DevExpress.XtraReports.Parameters.Parameter ImprimirGuias;
        protected DevExpress.XtraReports.Parameters.Parameter TipoDePorcentajes;
        /// <summary>
        /// These check boxes default to True and are read only by ObtenerTiposSeleccionados, so
        /// they matter only when neither rows nor types are assigned.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter IncluirMateriales;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirManoDeObra;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirHerramienta;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirEquipo;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirAuxiliares;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirMatrices;
        protected DevExpress.XtraReports.Parameters.Parameter Orden;
        protected DevExpress.XtraReports.Parameters.Parameter Agrupacion;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirSubcontratos;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirFletes;
        /// <summary>
        /// Group key per supply: with Agrupacion equal to 1 it is the resource nature alias;
        /// otherwise it is the family, with 'SIN FAMILIA' for rows whose trimmed family matches the
        /// test.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField DatoAgrupacion;
        protected DevExpress.XtraReports.UI.CalculatedField NombreAgrupacion;
        protected DevExpress.XtraReports.UI.CalculatedField FechaInicioPeriodo;
        protected DevExpress.XtraReports.UI.CalculatedField FechaFinPeriodo;
        protected DevExpress.XtraReports.UI.CalculatedField PorcentajeReporte;
        /// <summary>
        /// The scale sets both the periodicity of the explosion and that of the service's period
        /// columns.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter Escala;
        protected DevExpress.XtraReports.Parameters.Parameter PeriodoPrograma;
        /// <summary>
        /// Both range parameters start at today's date, and PreparaReporte may overwrite them
        /// depending on PeriodoPrograma.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter RangoFechaInicio;
        protected DevExpress.XtraReports.Parameters.Parameter RangoFechaFin;

        /// <summary>
        /// Builds the designer components first and only then creates an empty ListInfo.
        /// </summary>
        public ReporteProgramaSuministrosBase()
        {
            InitializeComponent();
            this.ListInfo = new List<ParameterInfo>();
        }

        /// <summary>
        /// Adds the report to the given container before the designer components are built.
        /// </summary>
        public ReporteProgramaSuministrosBase(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.ListInfo = new List<ParameterInfo>();
        }

        /// <summary>
        /// Must be set before PreparaReporte to take effect. Null falls back to the Incluir check
        /// boxes.
        /// </summary>
        public HashSet<TipoDeRecurso> TiposDeRecursoAdmitidos { get => tiposDeRecursoAdmitidos; set => tiposDeRecursoAdmitidos = value; }
        /// <summary>
        /// Must be set before PreparaReporte. Null triggers an explosion of the whole project.
        /// </summary>
        public IList<DetalleSuministroPresupuesto> RenglonesSeleccionados { get => renglonesSeleccionados; set => renglonesSeleccionados = value; }

        public override bool PreparaReporte()
        {
            // The session stays open for the whole preparation so the explosion and the repository
            // queries share it.
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
              
                #region Preparación
                // The base result is ignored. As long as nothing throws, this method always ends
                // by returning true.
                base.PreparaReporte();
                datosReporte = new Datos.DatosReporteProgramaSuministros();
                CargaDatosProyecto(datosReporte);

                // Rows supplied by the caller are printed as given. TiposDeRecursoAdmitidos and
                // the Incluir parameters then have no effect on which supplies appear.
                var lstSumnistros = this.RenglonesSeleccionados;
                // Only null triggers the explosion.
                if (lstSumnistros == null)
                {
                    ParametrosDeExplosionArgs parametrosDeExplosion = null;
                    // The warehouse list stays empty when it is passed to
                    // GeneraSuministrosPresupuesto.
                    List<int> listaAlmacenesSeleccionados = new List<int>();
                    // A type set assigned by the caller wins over the Incluir check boxes. The set
                    // built from the check boxes is used for this run only and is not stored.
                    HashSet<TipoDeRecurso> tiposAdmitidos = TiposDeRecursoAdmitidos ?? this.ObtenerTiposSeleccionados();
                    parametrosDeExplosion = new ParametrosDeExplosionArgs(NivelDeExplosion.DeProyecto, tiposAdmitidos);
                    // The explosion uses the project currency and fixed flags. Only
                    // DetallesExplosionables is kept as the row list.
                    lstSumnistros = new ServicioExplosionPorPresupuesto(ProjectContext.ProjectSessionId, parametrosDeExplosion)
                        .GeneraSuministrosPresupuesto(listaAlmacenesSeleccionados, (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value, TipoDeMonedaImportesProgramas.MonedaProyectoPropuesta, true, false).DetallesExplosionables;
                }
                // The repository is built on every call but is read only in the DelProyecto
                // branch.
                NHProyectoPropuestaRepository repositorio = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId);
                // Only DelProyecto and DelConjuntoDeDatosAImprimir overwrite the range parameters.
                // Any other choice keeps the dates the user typed, which default to today.
                if ((int)this.PeriodoPrograma.Value == (int)Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.DelProyecto)
                {
                    // The work schedule's lower and upper bounds become the start and end dates.
                    Rango<DateTime> rangoFechasDelPrograma = repositorio.ObtenerRangoDeFechaDelProgramaDeObra();
                    RangoFechaInicio.Value = rangoFechasDelPrograma.Inferior;
                    RangoFechaFin.Value = rangoFechasDelPrograma.Superior;
                }
                else if ((PeriodoPrograma)this.PeriodoPrograma.Value == Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.DelConjuntoDeDatosAImprimir
                         && lstSumnistros.Count > 0)
                {
                    // With no supplies in the list the typed dates are kept. The range runs from the earliest start to the latest end
                    // among the printed supplies.
                    RangoFechaInicio.Value = lstSumnistros.Min(x => x.FechaInicio);
                    RangoFechaFin.Value = lstSumnistros.Max(x => x.FechaFin);
                }

                // The service gets the final range, scale, percentage type, header format and
                // guide flag, so all of these must be settled before this point. The range values
                // must hold DateTime, or the casts throw.
                var servicioReportesPrograma = new ServicioReportesPrograma(this, base.ReportTarget,
                                                                            (DateTime)this.RangoFechaInicio.Value,
                                                                            (DateTime)this.RangoFechaFin.Value,
                                                                            (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value,
                                                                            (Opus.Planet.AdministradorReportes.Reportes.TipoPorcentajes)this.TipoDePorcentajes.Value,
                                                                            (Opus.Planet.AdministradorReportes.Reportes.FormatoEncabezados)this.FormatoEncabezados.Value,
                                                                            (bool)this.ImprimirGuias.Value,
                                                                            o =>
                                                                            {
                                                                                // The service may hand over any row. Only an exact
                                                                                // DetalleSuministroPresupuesto is accepted; a
                                                                                // subclass also fails this check and throws.
                                                                                if (o.GetType() == typeof(DetalleSuministroPresupuesto))
                                                                                    return o as DetalleSuministroPresupuesto;
                                                                                throw new Exception("El reporte de Programa de suministros no soporta IProgramableReportable para otros tipos además de DetalleSuministroPresupuesto");
                                                                            });
                
                #endregion

                #region Personalización

                // Customisation runs after the service is built and before the bands are
                // processed, so derived reports can change it before any binding is calculated.
                this.OnBuildServicioRportesPrograma(servicioReportesPrograma);                

                #endregion

                #region  Cálculo
                // This needs the final date range and scale, so it must come after the range
                // parameters are set above.
                servicioReportesPrograma.ProcesaBandasConBindingsPeriodos();
                #endregion

                #region Carga de datos del reporte
                // The data is bound last, after the service has rewritten the band bindings.
                datosReporte.Suministro = lstSumnistros;
                bindingSource.DataSource = datosReporte;
                #endregion
            }
            // Any failure during preparation surfaces as an exception rather than as a false
            // result.
            return true;
        }

        /// <summary>
        /// Hook for derived reports. It is empty here.
        /// </summary>
        protected virtual void OnBuildServicioRportesPrograma(ServicioReportesPrograma servicioReportesPrograma)
        {
        }

        /// <summary>
        /// Builds the resource types to explode from the Incluir check boxes. With every box
        /// cleared the set is empty.
        /// </summary>
        public HashSet<TipoDeRecurso> ObtenerTiposSeleccionados()
        {
            // Each check box adds its types independently, so the order of the checks has no
            // effect on the result. A type in the set is never added twice.
            HashSet<TipoDeRecurso> tipos = new HashSet<TipoDeRecurso>();
            if ((bool)IncluirMateriales.Value) tipos.Add(TipoDeRecurso.Material);
            if ((bool)IncluirManoDeObra.Value) tipos.Add(TipoDeRecurso.ManoDeObra);
            if ((bool)IncluirHerramienta.Value) tipos.Add(TipoDeRecurso.Herramienta);
            // Equipment also brings in EquipoHormigonera, so both kinds are printed under one
            // option.
            if ((bool)IncluirEquipo.Value)
            {
                tipos.Add(TipoDeRecurso.Equipo);
                tipos.Add(TipoDeRecurso.EquipoHormigonera);
            }
            if ((bool)IncluirAuxiliares.Value) tipos.Add(TipoDeRecurso.Auxiliar);
            if ((bool)IncluirMatrices.Value) tipos.Add(TipoDeRecurso.Matriz);
            if ((bool)IncluirSubcontratos.Value) tipos.Add(TipoDeRecurso.Subcontrato);
            if ((bool)IncluirFletes.Value) tipos.Add(TipoDeRecurso.CostoTransporte);
            return tipos;
        }

        /// <summary>
        /// GetValue handler for PorcentajeReporte, called for each Suministro row as the report is
        /// built.
        /// </summary>
        private void PorcentajeReporte_GetValue(object sender, GetValueEventArgs e)
        {
            // The cast throws if the current row is not a DetalleSuministroPresupuesto.
            DetalleSuministroPresupuesto detalle = (DetalleSuministroPresupuesto)GetCurrentRow();
            // RelativosAlPrograma gives this supply's share of the budget's exploded amount, e.g.
            // 2500 of 10000 gives 0.25. A missing budget or a zero total gives 0 rather than
            // dividing by zero. Any other percentage type gives 1 for a supply with an amount and
            // 0 for one without.
            e.Value = (TipoPorcentajes)TipoDePorcentajes.Value == TipoPorcentajes.RelativosAlPrograma ?
                (detalle.Presupuesto != null && detalle.Presupuesto.ImporteExplosion != 0m) ? detalle.Importe / detalle.Presupuesto.ImporteExplosion : 0.0m :
                (detalle.Importe != 0m ? 1 : 0);
        }

        /// <summary>
        /// Keeps each parameter's editor so ValidarControles can later enable or disable the date
        /// fields.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            // The base handling runs before the editors are recorded.
            base.CustomOnParametersRequestBeforeShow(e);
            foreach (ParameterInfo item in e.ParametersInformation)
            {               
                // Every parameter is recorded, not just the two date parameters, because
                // ValidarControles filters by name.
                ListInfo.Add(item);
                // Only the PeriodoPrograma editor is hooked, and it is cast to ImageComboBoxEdit.
                // Any other editor type would throw here.
                if (item.Parameter.Name == "PeriodoPrograma")
                    ((ImageComboBoxEdit)item.Editor).SelectedIndexChanged += ImageComboBoxEdit_SelectedIndexChanged;
            }
        }

        private void ImageComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is the PeriodoPrograma editor hooked in
            // CustomOnParametersRequestBeforeShow.
            ImageComboBoxEdit imageComboBoxEdit = (sender as ImageComboBoxEdit);
            
            // Index 2 is taken as the custom-dates choice, so the date editors are enabled only
            // for it. This depends on the order of the PeriodoPrograma values in the editor.
            this.ValidarControles(imageComboBoxEdit.SelectedIndex == 2);
        }

        /// <summary>
        /// Enables or disables the editors of RangoFechaInicio and RangoFechaFin. It matches them
        /// by parameter name, so renaming either parameter silently stops the toggle.
        /// </summary>
        private void ValidarControles(bool habilitar)
        {
            foreach (ParameterInfo item in ListInfo)
            {
                 if(item.Parameter.Name == "RangoFechaInicio"  || item.Parameter.Name == "RangoFechaFin")
                item.Editor.Enabled = habilitar;
            }
        }

        /// <summary>
        /// Releases the designer container when disposing and then lets the base report dispose its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The binding source is typed as DatosReporteProgramaSuministros, and the
        /// report's DataMember "Suministro" matches the list that PreparaReporte assigns. The
        /// period fields BarraPeriodo, CantidadPeriodo, ImportePeriodo and PorcentajePeriodo get
        /// only a data member here, with no expression. All seventeen parameters are registered,
        /// with ImprimirGuias hidden. PrintOnEmptyDataSource is false, so an empty supply list
        /// prints nothing. The type header and footer bands are added alongside the base bands.
        /// </summary>
        private void InitializeComponent()
        {
            this.EncabezadoDeTipo = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeTipo = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.BarraPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.CantidadPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.PorcentajePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.Escala = new DevExpress.XtraReports.Parameters.Parameter();
            this.FormatoEncabezados = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirGuias = new DevExpress.XtraReports.Parameters.Parameter();
            this.TipoDePorcentajes = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirManoDeObra = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMatrices = new DevExpress.XtraReports.Parameters.Parameter();
            this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
            this.Agrupacion = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
            this.DatoAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.NombreAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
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
            this.bindingSource.DataSource = typeof(DatosReporteProgramaSuministros);
            // 
            // EncabezadoDeTipo
            // 
            this.EncabezadoDeTipo.Dpi = 254F;
            this.EncabezadoDeTipo.HeightF = 58.20834F;
            this.EncabezadoDeTipo.Name = "EncabezadoDeTipo";
            // 
            // PieDeTipo
            // 
            this.PieDeTipo.Dpi = 254F;
            this.PieDeTipo.HeightF = 55.5625F;
            this.PieDeTipo.Name = "PieDeTipo";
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
            // Escala
            // 
            this.Escala.Description = "Escala";
            this.Escala.Name = "Escala";
            this.Escala.Type = typeof(JalreRex.Commons.Data.Programacion.Periodicidad);
            this.Escala.ValueInfo = "Diaria";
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
            // IncluirMateriales
            // 
            this.IncluirMateriales.Description = "Incluir materiales";
            this.IncluirMateriales.Name = "IncluirMateriales";
            this.IncluirMateriales.Type = typeof(bool);
            this.IncluirMateriales.ValueInfo = "True";
            // 
            // IncluirManoDeObra
            // 
            this.IncluirManoDeObra.Description = "Incluir mano de obra";
            this.IncluirManoDeObra.Name = "IncluirManoDeObra";
            this.IncluirManoDeObra.Type = typeof(bool);
            this.IncluirManoDeObra.ValueInfo = "True";
            // 
            // IncluirHerramienta
            // 
            this.IncluirHerramienta.Description = "Incluir herramienta";
            this.IncluirHerramienta.Name = "IncluirHerramienta";
            this.IncluirHerramienta.Type = typeof(bool);
            this.IncluirHerramienta.ValueInfo = "True";
            // 
            // IncluirEquipo
            // 
            this.IncluirEquipo.Description = "Incluir equipo";
            this.IncluirEquipo.Name = "IncluirEquipo";
            this.IncluirEquipo.Type = typeof(bool);
            this.IncluirEquipo.ValueInfo = "True";
            // 
            // IncluirAuxiliares
            // 
            this.IncluirAuxiliares.Description = "Incluir auxiliares";
            this.IncluirAuxiliares.Name = "IncluirAuxiliares";
            this.IncluirAuxiliares.Type = typeof(bool);
            this.IncluirAuxiliares.ValueInfo = "True";
            // 
            // IncluirMatrices
            // 
            this.IncluirMatrices.Description = "Incluir matrices";
            this.IncluirMatrices.Name = "IncluirMatrices";
            this.IncluirMatrices.Type = typeof(bool);
            this.IncluirMatrices.ValueInfo = "True";
            // 
            // Orden
            // 
            this.Orden.Description = "Ordenar por:";
            this.Orden.Name = "Orden";
            this.Orden.Type = typeof(OrdenSuministros);
            this.Orden.ValueInfo = "PorClave";
            // 
            // Agrupacion
            // 
            this.Agrupacion.Description = "Agrupar por:";
            this.Agrupacion.Name = "Agrupacion";
            this.Agrupacion.Type = typeof(AgrupacionSuministros);
            this.Agrupacion.ValueInfo = "SinAgrupar";
            // 
            // IncluirSubcontratos
            // 
            this.IncluirSubcontratos.Description = "Incluir subcontratos";
            this.IncluirSubcontratos.Name = "IncluirSubcontratos";
            this.IncluirSubcontratos.Type = typeof(bool);
            this.IncluirSubcontratos.ValueInfo = "True";
            // 
            // IncluirFletes
            // 
            this.IncluirFletes.Description = "Incluir fletes";
            this.IncluirFletes.Name = "IncluirFletes";
            this.IncluirFletes.Type = typeof(bool);
            this.IncluirFletes.ValueInfo = "True";
            // 
            // DatoAgrupacion
            // 
            this.DatoAgrupacion.DataMember = "Suministro";
            this.DatoAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion]) == 1, [Recurso.Naturaleza.Alias], Iif(Trim([Recurso.Familia])==?, 'SIN FAMILIA', [Recurso.Familia]))";
            this.DatoAgrupacion.Name = "DatoAgrupacion";
            // 
            // NombreAgrupacion
            // 
            this.NombreAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion])==1, 'Tipo', 'Familia')";
            this.NombreAgrupacion.Name = "NombreAgrupacion";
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
            // ReporteProgramaSuministrosBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeTipo,
            this.PieDeTipo});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.BarraPeriodo,
            this.CantidadPeriodo,
            this.ImportePeriodo,
            this.PorcentajePeriodo,
            this.DatoAgrupacion,
            this.NombreAgrupacion,
            this.FechaInicioPeriodo,
            this.FechaFinPeriodo,
            this.PorcentajeReporte});
            this.DataMember = "Suministro";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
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
            this.Agrupacion,
            this.Orden,
            this.FormatoEncabezados,
            this.ImprimirGuias,
            this.PeriodoPrograma,
            this.RangoFechaInicio,
            this.RangoFechaFin});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.PieDeTipo, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeTipo, 0);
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
