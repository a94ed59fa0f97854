/*
 * Builds a DevExpress construction-schedule report from budget-sheet rows. CargarParameters copies
 * the user's options into the report parameters and Configuracion, and PreparaReporte later reads
 * them. PreparaReporte gathers rows from one of two sources: the selected ids expanded with their
 * descendants, or every row whose Origen is Presupuesto. It then runs the WBS service, settles the
 * date range and configures the period service with a per-row adapter. Finally it binds the leaf
 * rows as Actividad. In the parameters dialog, the PeriodoPrograma combo turns the two date
 * editors on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using NHibernate;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Presupuesto;
using Opus.Commons.Services;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Services;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    public class ReporteProgramaObraBase : ReporteModulo1Base
    {
        /// <summary>
        /// Maps a field name to the binding path that replaces it, e.g. "TotalMn" to
        /// "TotalMonedaNacional". Each constructor builds it with the same eight pairs before
        /// InitializeComponent runs.
        /// </summary>
        private Dictionary<string, string> EquivalenciasProgramaDeObra;


        /// <summary>
        /// Exposes the program-of-work map in place of the base class's map.
        /// </summary>
        public override Dictionary<string, string> EquivalenciasFieldName
        {
            get
            {
                return EquivalenciasProgramaDeObra;
            }
        }

        /// <summary>
        /// Returns the budget-sheet view descriptor constant, so this report shares that
        /// descriptor.
        /// </summary>
        public override string viewDescriptorName
        {
            get
            {
                return Modulo1Const.ViewDescriptorVistaHojaPresupuesto;
            }
        }

        /// <summary>
        /// Representa la lista de oids en caso de simplificacion de la hoja de presupuesto
        /// </summary>
        private IList<int> oids;
        /// <summary>
        /// When non-null, PreparaReporte limits the report to these ids. It also appends their
        /// descendants to this same list, so the list must accept Add, and a second run sees the
        /// expanded list.
        /// </summary>
        public IList<int> OidsList
        {
            get
            {
                return oids;
            }
            set { oids = value; }
        }

        /// <summary>
        /// Declared as the base data type but always assigned a DatosReporteProgramaObra, which is
        /// why PreparaReporte casts it before setting Actividad.
        /// </summary>
        private DatosReporteModulo1 datosReporte;
        /// <summary>
        /// Set only by CargarParameters. While it is null, PreparaReporte leaves the period
        /// service's bar height, rounding and colour at their defaults.
        /// </summary>
        public OpcionesReporteProgramaObraBase Configuracion;
        /// <summary>
        /// Collects every parameter editor shown in the dialog so that ValidarControles can find
        /// the two date editors later. Nothing clears it, so repeated dialogs keep adding entries.
        /// </summary>
        public List<ParameterInfo> ListInfo = new List<ParameterInfo>();


        public ReporteProgramaObraBase()
        {
            EquivalenciasProgramaDeObra = new Dictionary<string, string>
                                       {
                                           {"FormulaCantidad", "Cantidad"},
                                           {"DescripcionDeMatriz", "Concepto.Descripcion"},
                                           {"Documento", "TotalAdjuntos"},
                                           {"PrecioUnitarioMe", "PrecioUnitarioMonedaExtranjera"},
                                           {"PrecioUnitarioMn", "PrecioUnitarioMonedaNacional"},
                                           {"TotalMe", "TotalMonedaExtranjera"},
                                           {"TotalMn", "TotalMonedaNacional"},
                                           {"TipoDePiePersonalizado", "calculatedFieldPieDePreciosPersonalizado"},
                                       };

            InitializeComponent();
        }

        /// <summary>
        /// Same setup as the default constructor, except that the report registers itself in the
        /// given container first.
        /// </summary>
        public ReporteProgramaObraBase(IContainer container)
        {
            EquivalenciasProgramaDeObra = new Dictionary<string, string>
			{
				{"FormulaCantidad", "Cantidad"},
				{"DescripcionDeMatriz", "Concepto.Descripcion"},
				{"Documento", "TotalAdjuntos"},
				{"PrecioUnitarioMe", "PrecioUnitarioMonedaExtranjera"},
				{"PrecioUnitarioMn", "PrecioUnitarioMonedaNacional"},
				{"TotalMe", "TotalMonedaExtranjera"},
				{"TotalMn", "TotalMonedaNacional"},
				{"TipoDePiePersonalizado", "calculatedFieldPieDePreciosPersonalizado"},
			};

            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // The base return value is not used, and this method always returns true.
            base.PreparaReporte();

            using (var s = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // A fresh data object on every call, filled with project data before the rows are
                // attached.
                datosReporte = new DatosReporteProgramaObra();

                CargaDatosProyecto(datosReporte);

                //Renglones Con Padres
                List<RenglonDePresupuesto> renglonesConPadres = new List<RenglonDePresupuesto>();

                //Importe del presupuesto
                NHHojaDePresupuestoRepository repositorioHoja = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);
                // The repository's budget total feeds each ConceptoProgramableAdapter built by the
                // period service and is stored as ImportePrograma further down.
                decimal importePresupuesto = repositorioHoja.ObtenerTotalDePresupuesto();

                //Se verifica si existen renglones seleccionados
                if (OidsList != null)
                {
                    //Solo la jerarquia inferior
                    IList<int> jerarquiaInferior = repositorioHoja.ObtenerIdsJerarquiaInferior(OidsList.ToArray()).Select(r => r.RenglonDePresupuestoId).ToList();

                    // Adds each descendant id only if it is missing. For example, selecting {5}
                    // with descendants {7, 8} leaves OidsList as {5, 7, 8}. Contains is a linear
                    // scan per item.
                    foreach (var item in jerarquiaInferior)
                    {
                        if (!OidsList.Contains(item))
                        {
                            OidsList.Add(item);
                        }
                    }


                    // Loads the row entities for every collected id, both selected and descendant.
                    IList<RenglonDePresupuesto> renglonesConPadresLocal = repositorioHoja.ObtenerRenglonesDePresupuestoConSobrecostosPorId(OidsList.ToArray());

                    // When a level-0 row is among the selected rows and no Raiz row is
                    // present, the root's parent is appended. The null check covers only the root
                    // itself, so a null RenglonPadre would still be added to the list.
                    if (renglonesConPadresLocal.Any(r => r.Nivel == 0))//Si ya esta el raiz en la lista
                    {
                        // Runs only when no Raiz row is already in the list.
                        if (!renglonesConPadresLocal.Any(r => r.Tipo == TipoDeRenglonPresupuesto.Raiz))
                        {
                            var sobreconsumo = renglonesConPadresLocal.FirstOrDefault(r => r.Nivel == 0);
                            if (sobreconsumo != null)
                                renglonesConPadresLocal.Add(sobreconsumo.RenglonPadre);
                        }
                    }

                    // Copies the result into the list that the rest of the method uses.
                    renglonesConPadres.AddRange(renglonesConPadresLocal);
                }
                else
                {
                    // Without a selection, the report takes every row whose Origen equals
                    // OrigenRenglon.Presupuesto, regardless of sheet or level.
                    ICriteria criterio = s.CreateCriteria(typeof(RenglonDePresupuesto))
                        .Add(NHibernate.Criterion.Restrictions.Eq("Origen", OrigenRenglon.Presupuesto));

                    // Join fetch loads each row's HojaDePresupuesto in the same query. Its
                    // ImportePrograma is set later while the session is still open.
                    criterio.SetFetchMode("HojaDePresupuesto", FetchMode.Join);

                    renglonesConPadres = criterio.List<RenglonDePresupuesto>().ToList();
                }


                //Servicio de reportes para manejo de ws
                ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto> servicioWBS =
                    new ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>(this,
                                                                                "",
                                                                                "",
                                                                                "RenglonPadre",
                                                                                "Agrupador",
                                                                                renglonesConPadres,
                                                                                r => r.Indice,
                                                                                TipoDeRenglonPresupuesto.Agrupador, false);
                // Virtual so that derived reports can replace or extend how the WBS service
                // processes the rows. The base only calls ProcesaReporteConWBS.
                ProcesarWBS(servicioWBS);

                //Repositorio para obtener el rango de fecha con base en las fechas del proyecto

                NHProyectoPropuestaRepository repoPP = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId);

                // Compares the parameter's underlying integer with zero. In that case the range is
                // the program-of-work range from the project repository. The
                // DelConjuntoDeDatosAImprimir case uses the rows' own dates. Any other value keeps
                // the dates already in RangoFechaInicio and RangoFechaFin.
                if ((Int32)this.PeriodoPrograma.Value == 0)
                {
                    //Obtiene las fechas del proyecto
                    Rango<DateTime> rango = repoPP.ObtenerRangoDeFechaDelProgramaDeObra();
                    //Establece los parametros de fecha Del - Al
                    this.RangoFechaInicio.Value = rango.Inferior;
                    this.RangoFechaFin.Value = rango.Superior;
                }
                else if ((PeriodoPrograma)this.PeriodoPrograma.Value == Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma.DelConjuntoDeDatosAImprimir)
                {
                    // Earliest FechaInicio and latest FechaFin across the collected rows. Min and
                    // Max throw InvalidOperationException on an empty list, so this branch needs
                    // at least one row.
                    this.RangoFechaInicio.Value = renglonesConPadres.Min(r => r.FechaInicio);
                    this.RangoFechaFin.Value = renglonesConPadres.Max(r => r.FechaFin);
                }

                // Parameter values are cast directly, so the two date parameters must hold
                // DateTime values. The lambda wraps each RenglonDePresupuesto in an adapter that
                // uses the current Escala and the repository total. Any other object type throws.
                ServicioReportesPrograma servicioPrograma = new ServicioReportesPrograma(this, ReportTarget, (DateTime)RangoFechaInicio.Value, (DateTime)RangoFechaFin.Value, (JalreRex.Commons.Data.Programacion.Periodicidad)Escala.Value, (TipoPorcentajes)TipoDePorcentajes.Value, (FormatoEncabezados)FormatoEncabezados.Value, (bool)ImprimirGuias.Value, o =>
                {
                    if (o is RenglonDePresupuesto)
                        return new ConceptoProgramableAdapter(o as RenglonDePresupuesto, (JalreRex.Commons.Data.Programacion.Periodicidad)Escala.Value, DecInfo, importePresupuesto);
                    else
                        throw new Exception("El reporte de Programa de suministros no soporta IProgramableReportable para otros tipos además de RenglonDePresupuesto");
                });

                // AltoBarra, RadioBarra and the colour mode are copied only when CargarParameters
                // has supplied options.
                if (Configuracion != null)
                {
                    servicioPrograma.ALTOBARRA = Configuracion.AltoBarra;
                    servicioPrograma.RedondeoBarra = Configuracion.RadioBarra;
                    servicioPrograma.Monocromatico = (Configuracion.AplicarColor == ColorEnImpresion.Monocromatico);
                }
                servicioPrograma.ProcesaBandasConBindingsPeriodos();

                // Only the first row's sheet gets ImportePrograma, and an empty list skips this
                // step.
                if (renglonesConPadres.Count > 0)
                {
                    renglonesConPadres[0].HojaDePresupuesto.ImportePrograma = importePresupuesto;
                }

                // && binds tighter than ||, so a row is kept if it is PrecioUnitario, or if it is
                // an Agrupador with no child rows. ConceptoTieneHijos scans the whole list for
                // each row, so this filter is quadratic in the row count. The kept rows are
                // ordered by WBS.
                var renglonesPresupuesto = renglonesConPadres.Where(r => r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario || r.Tipo == TipoDeRenglonPresupuesto.Agrupador && !ConceptoTieneHijos(renglonesConPadres, r)).OrderBy(r => r.WBS).ToList();
                ((DatosReporteProgramaObra)datosReporte).Actividad = renglonesPresupuesto;
                // Replaces the designer's type-only data source with the filled instance, so the
                // report renders from Actividad.
                bindingSource.DataSource = datosReporte;
            }

            return true;
        }

        /// <summary>
        /// Invoca al proceso del servicio de WBS sobre los renglones del reporte.
        /// </summary>
        protected virtual void ProcesarWBS(ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto> servicioWBS)
        {
            // The default step for all rows collected by PreparaReporte.
            servicioWBS.ProcesaReporteConWBS();
        }

        /// <summary>
        /// Valida si el renglon tiene hijos
        /// </summary>
        private bool ConceptoTieneHijos(IList<RenglonDePresupuesto> renglones, RenglonDePresupuesto rPadre)
        {
            // A row counts as having children when another row's WBSAgrupador equals its WBS. For
            // example, a row with WBS "1.2" has children if any row has WBSAgrupador "1.2".
            return renglones.Any(r => r.WBSAgrupador == rPadre.WBS);
        }

        /// <summary>
        /// Must run before PreparaReporte for these options to affect the date range and the period
        /// service. The dates set here are overwritten there unless PeriodoPrograma selects neither
        /// automatic range.
        /// </summary>
        public void CargarParameters(OpcionesReporteProgramaObraBase opciones)
        {
            Configuracion = opciones;
            Escala.Value = opciones.EscalaPeriodicidad;
            PeriodoPrograma.Value = opciones.PeriodoPrograma;
            RangoFechaInicio.Value = opciones.FechaInicio;
            RangoFechaFin.Value = opciones.FechaFin;

            FormatoEncabezados.Value = opciones.FormatoEncabezado;
            ImprimirGuias.Value = opciones.ImprimirGuia;
            TipoDePorcentajes.Value = opciones.TipoPorcentaje;
        }

        /// <summary>
        /// Computes PorcentajeReporte for the current Actividad row. In relative mode, a row with
        /// TotalProgramado 250 on a sheet with ImporteTotal 1000 yields 0.25. In the other mode,
        /// the adapter receives the sheet's ImporteTotal rather than the repository total that
        /// PreparaReporte passes.
        /// </summary>
        private void PorcentajeReporte_GetValue(object sender, GetValueEventArgs e)
        {
            RenglonDePresupuesto renglon = (RenglonDePresupuesto)GetCurrentRow();

            // RelativosAlRenglon divides by ImporteTotal and yields zero when ImporteTotal is
            // zero. Otherwise the adapter's period percentages are summed.
            e.Value = (TipoPorcentajes)TipoDePorcentajes.Value == TipoPorcentajes.RelativosAlRenglon ?
                (renglon.HojaDePresupuesto != null && renglon.HojaDePresupuesto.ImporteTotal != (decimal)0.0) ?
                    renglon.TotalProgramado / renglon.HojaDePresupuesto.ImporteTotal :
                    (decimal)0.0 :
                new ConceptoProgramableAdapter(renglon, (JalreRex.Commons.Data.Programacion.Periodicidad)Escala.Value, DecInfo, renglon.HojaDePresupuesto.ImporteTotal).DistribucionPorcentajes.Sum(p => p.Value);
        }

        /// <summary>
        /// Records each parameter's editor and hooks the PeriodoPrograma combo. The cast assumes
        /// that editor is an ImageComboBoxEdit and throws otherwise.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(DevExpress.XtraReports.Parameters.ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);

            foreach (var parameterInfo in e.ParametersInformation)
            {
                ListInfo.Add(parameterInfo);
                //Si el parametro es "PeriodoPrograma" agregar handler.
                if (parameterInfo.Parameter.Name == "PeriodoPrograma")
                {
                    ImageComboBoxEdit comboBox = (ImageComboBoxEdit)parameterInfo.Editor;
                    comboBox.SelectedIndexChanged += new EventHandler(ImageComboBoxEdit_SelectedIndexChanged);
                }
            }
        }

        private void ImageComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageComboBoxEdit selected = (ImageComboBoxEdit)sender;
            // The date editors are enabled only while the combo's third entry (index 2) is
            // selected. Any other index disables them.
            ValidarControles(selected.SelectedIndex == 2);
        }

        /// <summary>
        /// Enables or disables only the RangoFechaInicio and RangoFechaFin editors gathered in
        /// ListInfo. Other parameters are left as they are.
        /// </summary>
        private void ValidarControles(bool habilitar)
        {
            foreach (var info in ListInfo)
            {
                if (info.Parameter.Name == "RangoFechaInicio" ||
                    info.Parameter.Name == "RangoFechaFin")
                {
                    info.Editor.Enabled = habilitar;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then the base report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.PeriodoPrograma = new DevExpress.XtraReports.Parameters.Parameter();
            this.RangoFechaInicio = new DevExpress.XtraReports.Parameters.Parameter();
            this.RangoFechaFin = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteProgramaObra);
            // 
            // Detalle
            // 
            this.Detalle.HeightF = 19.79167F;
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.Dpi = 254F;
            this.EncabezadoDeAgrupador.HeightF = 50F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.Dpi = 254F;
            this.PieDeAgrupador.HeightF = 50F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // CantidadPeriodo
            // 
            this.CantidadPeriodo.DataMember = "Actividad";
            this.CantidadPeriodo.Name = "CantidadPeriodo";
            // 
            // ImportePeriodo
            // 
            this.ImportePeriodo.DataMember = "Actividad";
            this.ImportePeriodo.Name = "ImportePeriodo";
            // 
            // PorcentajePeriodo
            // 
            this.PorcentajePeriodo.DataMember = "Actividad";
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
            // TipoDePorcentajes
            // 
            this.TipoDePorcentajes.Description = "Tipo de porcentajes";
            this.TipoDePorcentajes.Name = "TipoDePorcentajes";
            this.TipoDePorcentajes.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.TipoPorcentajes);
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
            this.PorcentajeReporte.DataMember = "Actividad";
            this.PorcentajeReporte.DisplayName = "PorcentajeReporte";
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
            // ReporteProgramaObraBase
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
            this.DataMember = "Actividad";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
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

        /// <summary>
        /// Grupo agrupador de agrupador de concepto en el programa de obra.
        /// </summary>
        protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        /// <summary>
        /// Pie del agrupador de agrupador de concepto en el programa de obra.
        /// </summary>
        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        /// <summary>
        /// Campo calculado para agregar a las bandas la cantidad en el período.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField CantidadPeriodo;
        /// <summary>
        /// Campo calculado para agregar a las bandas el importe en el período.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField ImportePeriodo;
        /// <summary>
        /// Campo calculado para agregar a las bandas el porcentaje en el período.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField PorcentajePeriodo;
        /// <summary>
        /// Parámetro de tipo RangoFechaPeriodos que maneja el período de escala.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter Escala;
        /// <summary>
        /// Parámetro de tipo de formato de encabezados que determina si se usan numeros o el
        /// nombre del mes.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter FormatoEncabezados;
        /// <summary>
        /// Parámetro tipo si/no que determina si hay que agregar las guias de períodos
        /// programados en el programa de obra.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter ImprimirGuias;
        /// <summary>
        /// Parámetro tipo de dato TipoPorcentajes que determina si los porcentajes son absolutos
        /// o relativos a cada renglón.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter TipoDePorcentajes;
        /// <summary>
        /// Campo calculado para agregar a las bandas el inicio de fecha del período de escala.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField FechaInicioPeriodo;
        /// <summary>
        /// Campo calculado para agregar a las bandas el fin de fecha del período de escala.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField FechaFinPeriodo;
        /// <summary>
        /// Campo calculado para agregar a las bandas porcentaje total del reporte.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField PorcentajeReporte;
        /// <summary>
        /// Parámetro tipo lista desplegable que permite indicar que fecha se usará para mostrar
        /// el programa de obra.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter PeriodoPrograma;
        /// <summary>
        /// Parámetro de fecha que indica el rango inferior de las fechas a mostrar en el programa de obra.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter RangoFechaInicio;
        /// <summary>
        /// Parámetro de fecha que indica el rango superior de las fechas a mostrar en el programa de obra.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter RangoFechaFin;
    }
}
