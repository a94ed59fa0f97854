/*
 * Prepares the supply-program report by activity from the budget sheet: CargarParameters
 * optionally copies an options object into the report parameters, and PreparaReporte then opens a
 * workspace session, computes supply details per activity at the chosen scale, groups them by WBS,
 * fixes the date range and binds the sorted details as the report data. The calculated field
 * PorcentajeReporte reads the current row each time it is evaluated. While the parameter panel is
 * shown, changing the PeriodoPrograma editor enables or disables the two date editors.
 */
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using NHibernate;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Services;
using System;
using System.Collections.Generic;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using System.Linq;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    public partial class ReporteProgramaSuministrosConceptosBase : ReporteModulo1Base
    {

        /// <summary>
        /// When set, PreparaReporte uses it as given; when null it builds arguments down to basic
        /// resources with the admitted resource types.
        /// </summary>
        public ParametrosDeExplosionArgs parametrosDeExplosion;
        /// <summary>
        /// Set by CargarParameters; when it stays null, PreparaReporte leaves the bar height,
        /// rounding and color settings of the program service unchanged.
        /// </summary>
        public OpcionesReporteProgramaSuministros Configuracion;
      



        /// <summary>
        /// Replaced on every PreparaReporte run; a sorted copy becomes the Suministro data the
        /// bands bind to.
        /// </summary>
        public IList<DetalleSuministroActividad> suministros { get; set; }
        /// <summary>
        /// Null means the whole budget sheet is reported; otherwise only these rows are reported,
        /// reloaded by Oid.
        /// </summary>
        public IList<RenglonDePresupuesto> RenglonesAImprimir { get; set; }
        private DatosReporteModulo1 datosReporte;
        /// <summary>
        /// Passed only to the per-concept calculation, used when RenglonesAImprimir is set.
        /// </summary>
        public IList<IRecursoExplosionable> recursos;
        /// <summary>
        /// Every ParameterInfo is added each time the parameter panel is about to show;
        /// ValidarControles searches it by parameter name to reach the date editors.
        /// </summary>
        public List<DevExpress.XtraReports.Parameters.ParameterInfo> ListInfo = new List<DevExpress.XtraReports.Parameters.ParameterInfo>();
        /// <summary>
        /// A non-null value takes precedence over the report's include check boxes in
        /// PreparaReporte.
        /// </summary>
        public HashSet<TipoDeRecurso> TiposDeRecursoAdmitidos { get; set; }

        public ReporteProgramaSuministrosConceptosBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The report is added to the container before its components are built.
        /// </summary>
        public ReporteProgramaSuministrosConceptosBase(System.ComponentModel.IContainer container)
        {

            container.Add(this);

            InitializeComponent();
        }


        /// <summary>
        /// Parameter values are read by PreparaReporte, so this must run before it for the options
        /// to take effect.
        /// </summary>
        public void CargarParameters(OpcionesReporteProgramaSuministros op)
        {
            this.Configuracion = op;
            PeriodoPrograma.Value = op.PeriodoPrograma;
            this.RangoFechaInicio.Value = op.FechaInicio;
            this.RangoFechaFin.Value = op.FechaFin;
            this.Escala.Value = op.EscalaPeriodicidad;
            this.TipoDePorcentajes.Value = op.TipoPorcentaje;
            this.FormatoEncabezados.Value = op.FormatoEncabezado;
            this.ImprimirGuias.Value = op.ImprimirGuia;
            TiposDeRecursoAdmitidos = op.TiposDeRecursoAdmitidos;
        }

        public override bool PreparaReporte()
        {

            // All loading, explosion and binding below runs while this session is open.
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();



                datosReporte = new DatosReporteProgramaSuministrosConceptos();



                CargaDatosProyecto(datosReporte);

                var hojaPropuestaRepo = new NHHojaDePresupuestoRepository(base.ProjectContext.ProjectSessionId);
                // Options given through CargarParameters win; the report's own check boxes are
                // read only when nothing was set, for this run only.
                var tiposAdmitidos = TiposDeRecursoAdmitidos ?? ObtenerTiposSeleccionados();

                // Default arguments explode down to basic resources, limited to the admitted
                // types.
                var parametros = parametrosDeExplosion ?? new ParametrosDeExplosionArgs(NivelDeExplosion.HastaRecursoBasico, tiposAdmitidos);

                var servicioExplosionPorConcepto = new ServicioExplosionPorConcepto(ProjectContext.ProjectSessionId, parametros);

                IList<RenglonDePresupuesto> agrupadores = new List<RenglonDePresupuesto>();
                NHProyectoPropuestaRepository proyectoRepo;
                ServicioReportesPrograma serviciosReportes;
                if (this.RenglonesAImprimir == null)
                {
                    var hojaDePropuesta = hojaPropuestaRepo.ObtenerHojaDePresupuesto();

                    // Only unit-price rows are computed, but the full row list is kept as
                    // agrupadores so the WBS step also sees grouping rows.
                    var conceptosCompletos = servicioExplosionPorConcepto.CalculaProgramaSuministrosXActividadCompleto(hojaDePropuesta.Renglones.Where(r => r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario).ToList(), (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value, default(TipoDeMonedaImportesProgramas), true);

                    this.suministros = conceptosCompletos.SelectMany(r => ((IActividadSuministrable)r).DetallesExplosionables).ToList();
                    agrupadores = hojaDePropuesta.Renglones;
                }
                else
                {
                    // Rows are reloaded by Oid so the grouping rows and concepts come from this
                    // session.
                    agrupadores = hojaPropuestaRepo.ObtenerRenglonesPorOids(ProjectContext.ProjectSessionId, this.RenglonesAImprimir.Select(r => r.Oid).ToArray());
                    var conceptos = agrupadores.Where(r => r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario).ToList();
                    // The return value is not used; the details are read back from each concept on
                    // the next line.
                    servicioExplosionPorConcepto.CalculaProgramaSuministrosXConcepto(conceptos, recursos, (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value, default(TipoDeMonedaImportesProgramas), true);

                    this.suministros = conceptos.SelectMany(r => ((IActividadSuministrable)r).DetallesExplosionables).ToList();

                }



                // Builds the WBS grouping over the activity fields, with agrupadores ordered by
                // Indice and rows of type Agrupador treated as groups.
                var wbsProcessor = new ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>(this, "Actividad.", "Actividad.", "RenglonPadre", "Agrupador", agrupadores, (r => r.Indice), TipoDeRenglonPresupuesto.Agrupador, false);
                wbsProcessor.ProcesaReporteConWBS();

                //Calcula rango de fechas del programa



                proyectoRepo = new NHProyectoPropuestaRepository(base.ProjectContext.ProjectSessionId);


                //Calculamos los limites de fecha si es del programa.
                if ((int)this.PeriodoPrograma.Value == (int)Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.DelProyecto)
                {

                    // Project period: the range is the project's work-program limits, replacing
                    // any dates the user entered.
                    var periodo = proyectoRepo.ObtenerRangoDeFechaDelProgramaDeObra();
                    this.RangoFechaInicio.Value = periodo.Inferior;
                    this.RangoFechaFin.Value = periodo.Superior;
                }
                else if ((Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.DelConjuntoDeDatosAImprimir == (PeriodoPrograma)this.PeriodoPrograma.Value) && suministros.Any())
                {
                    // Data-set period: for example, details spanning days 3 to 10 and 5 to 20 give
                    // a range of 3 to 20; with no details, or any other period choice, the entered
                    // dates are kept.
                    this.RangoFechaInicio.Value = suministros.Min(r => r.FechaInicio);
                    this.RangoFechaFin.Value = suministros.Max(r => r.FechaFin);
                }


                // Budget total passed to the adapter that lets budget rows appear as programmable
                // rows.
                decimal importePresupuesto = hojaPropuestaRepo.ObtenerTotalDePresupuesto();
                serviciosReportes = new ServicioReportesPrograma(this, this.ReportTarget, (DateTime)this.RangoFechaInicio.Value, (DateTime)this.RangoFechaFin.Value, (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value, (TipoPorcentajes)this.TipoDePorcentajes.Value, (FormatoEncabezados)this.FormatoEncabezados.Value, (bool)this.ImprimirGuias.Value,
                    (o) =>
                    {
                        // The match is on the exact type, so any subclass of either type falls
                        // through to the exception.
                        if (o.GetType() == typeof(DetalleSuministroActividad))
                        {
                            return (o as DetalleSuministroActividad);
                        }
                        else if (o.GetType() == typeof(RenglonDePresupuesto))
                        {
                            return new ConceptoProgramableAdapter(((RenglonDePresupuesto)o), (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value, this.DecInfo, importePresupuesto);
                        }
                        else
                        {
                            throw new Exception("El reporte de Programa de suministros no soporta IProgramableReportable para otros tipos además de DetalleSuministroActividad");
                        }

                    });



                // Bar styling comes from the stored options only when CargarParameters supplied
                // them.
                if (this.Configuracion != null)
                {
                    serviciosReportes.ALTOBARRA = this.Configuracion.AltoBarra;
                    serviciosReportes.RedondeoBarra = this.Configuracion.RadioBarra;
                    serviciosReportes.Monocromatico = this.Configuracion.AplicarColor == ColorEnImpresion.Monocromatico;

                }
                // Must run after the date range is settled, because the service was built with the
                // range values read above.
                serviciosReportes.ProcesaBandasConBindingsPeriodos();




                ((DatosReporteProgramaSuministrosConceptos)this.datosReporte).Suministro = this.suministros.Cast<DetalleSuministroActividad>().OrderBy(d => d.Actividad.WBS).ThenBy(d => d.Recurso.Naturaleza.TipoRecurso).ThenBy(d => d.Recurso.Clave).ToList();

                // Binding happens only after Suministro holds the details sorted by activity WBS,
                // resource type and key.
                this.bindingSource.DataSource = this.datosReporte;



            }
            return true;
        }

        /// <summary>
        /// Each true check box adds its type(s); all false gives an empty set, which is passed on
        /// as the admitted types.
        /// </summary>
        public HashSet<TipoDeRecurso> ObtenerTiposSeleccionados()
        {
            var tiposDeRecurso = new HashSet<TipoDeRecurso>();

            if ((bool)IncluirMateriales.Value)
            {
                tiposDeRecurso.Add(TipoDeRecurso.Material);
            }

            if ((bool)IncluirManoDeObra.Value)
            {
                tiposDeRecurso.Add(TipoDeRecurso.ManoDeObra);
            }

            if ((bool)IncluirHerramienta.Value)
            {
                tiposDeRecurso.Add(TipoDeRecurso.Herramienta);
            }

            if ((bool)IncluirEquipo.Value)
            {
                // Equipment includes its hourly-cost equipment, so one check box adds both types.
                tiposDeRecurso.Add(TipoDeRecurso.Equipo);
                tiposDeRecurso.Add(TipoDeRecurso.EquipoCostoHorario);
            }
            if ((bool)IncluirAuxiliares.Value)
            {
                tiposDeRecurso.Add(TipoDeRecurso.Auxiliar);
            }

            if ((bool)IncluirMatrices.Value)
            {
                // The matrices check box maps to the Concepto resource type.
                tiposDeRecurso.Add(TipoDeRecurso.Concepto);
            }
            if ((bool)IncluirSubcontratos.Value)
            {
                tiposDeRecurso.Add(TipoDeRecurso.Contrato);
            }

            if ((bool)IncluirFletes.Value)
            {
                tiposDeRecurso.Add(TipoDeRecurso.Flete);
            }


            return tiposDeRecurso;
        }


        protected virtual DatosReporteModulo1 ObtenerDatosDeReporte()
        {
            return new DatosReporteProgramaSuministrosConceptos();
        }



       
        /// <summary>
        /// Evaluated once per data row, reading the row currently being printed.
        /// </summary>
        private void PorcentajeReporte_GetValue(object sender, GetValueEventArgs e)
        {

            var row = (DetalleSuministroActividad)GetCurrentRow();

            // Relative to row: Importe 250 over an explosion amount of 1000 gives 0.25; a missing
            // budget or zero amount gives 0. Any other percentage type yields 1 for a nonzero
            // Importe and 0 otherwise.
            e.Value = (TipoPorcentajes)TipoDePorcentajes.Value == TipoPorcentajes.RelativosAlRenglon ?
           ((row.Presupuesto != null) && (row.Presupuesto.ImporteExplosion != 0.0m) ? row.Importe / row.Presupuesto.ImporteExplosion : 0.0m) : (row.Importe != 0 ? 1 : 0);

        }

        /// <summary>
        /// Runs before the parameter panel shows; the PeriodoPrograma editor is cast to an image
        /// combo box to hook its selection change.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(DevExpress.XtraReports.Parameters.ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
            foreach (var p in e.ParametersInformation)
            {
                ListInfo.Add(p);

                if (p.Parameter.Name == "PeriodoPrograma")
                {

                    ((DevExpress.XtraEditors.ComboBoxEdit)((DevExpress.XtraEditors.ImageComboBoxEdit)p.Editor)).SelectedIndexChanged += new EventHandler(ImageComboBoxEdit_SelectedIndexChanged);

                }

            }
        }

        void ImageComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ImageComboBoxEdit rEditor = (DevExpress.XtraEditors.ImageComboBoxEdit)sender;
            // Only the item at index 2 enables the date editors; every other choice disables them.
            ValidarControles(rEditor.SelectedIndex == 2);
        }

        /// <summary>
        /// Toggles just the two date-range editors found among the collected parameter infos.
        /// </summary>
        private void ValidarControles(bool habilitar)
        {


            foreach (var cp in ListInfo)
            {
                if (cp.Parameter.Name == "RangoFechaInicio" || cp.Parameter.Name == "RangoFechaFin")
                {
                    cp.Editor.Enabled = habilitar;
                }

            }


        }


    }

}
