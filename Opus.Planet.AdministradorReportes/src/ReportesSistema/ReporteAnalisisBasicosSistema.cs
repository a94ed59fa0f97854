#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList.Columns;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Jalrerex.Commons.Services.VisualReporting;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.Services;
using Opus.Planet.AdministradorReportes.Reportes;
using JalreRex.Commons.Rounding;
using Opus.BusinessComponents.Repositories;
using DevExpress.XtraGrid.Columns;

#endregion

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    /// <summary>
    /// Ficha-style report of basic composite resources: the parent's key, unit and description,
    /// then its components in per-type column layouts, with a direct-cost footer.
    /// </summary>
    public class ReporteAnalisisBasicosSistema : ReporteAnalisisAuxiliaresPrecioUnitario, IReporteSistema
    {
        #region Properties

        /// <summary>
        /// Handed to ConfigurarRecursoPadreSegunPresentacionCatalogos in PreprocesaReporte, so the
        /// caller must set it before that call.
        /// </summary>
        public JalreRex.Presentation.ControlPresentation CurrentPresentation;
        /// <summary>
        /// Passed unchanged to the ficha service constructor in PreprocesaReporte.
        /// </summary>
        public IDictionary<string, JalreRex.Presentation.ControlPresentation> PresentacionesDesglose;
        /// <summary>
        /// Grouping columns, and on the next line the ordering columns, both passed to the grouping
        /// service in PreparaReporte before the base preparation runs.
        /// </summary>
        public List<GridColumn> ParamAgrupacion;
        public List<GridColumn> ParamOrden;
        /// <summary>
        /// Set from ImporteConLetra. The amount-in-words row is added only when this is true and a
        /// total column was also found in the footer.
        /// </summary>
        protected bool ImprimirCostoDirectoEnLetra;

        #endregion

        /// <summary>
        /// Opciones de reporte
        /// </summary>
        public OpcionesReporteAnalisisAuxiliares OpcionesAnalisis = new OpcionesReporteAnalisisAuxiliares();
        protected bool ImprimirColumnasEspeciales;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Two-row header in the Detalle band. The first row shows the key and the unit, and the
        /// second row shows the description. The three cells use expression bindings to Clave,
        /// Unidad.Oid and Descripcion.
        /// </summary>
        public XRTable xrTableRecursoPadre;
        private XRTableRow xrTableRow1;
        private XRTableCell cellTitClave;
        private XRTableCell cellClave;
        private XRTableCell cellTitUnidad;
        private XRTableRow xrTableRow2;
        private XRTableCell cellDescripcion;
        private XRTableCell cellUnidad;
        protected SubBand SubBandEncabezadoDeTipoTodos;
        protected SubBand SubBandEncabezadoDeTipoMO;
        protected SubBand SubBandEncabezadoDeTipoEQ;
        protected SubBand SubBandComponenteTodos;
        protected SubBand SubBandComponenteMO;
        protected SubBand SubBandComponenteEQ;
        protected SubBand SubBandComponente2Todos;
        protected SubBand SubBandComponente2MO;
        protected SubBand SubBandComponente2EQ;
        /// <summary>
        /// Zero-height header band inside DetailReport, set to Arial Narrow 8.25.
        /// </summary>
        protected ReportHeaderBand ReportHeader;
        protected SubBand SubBandPieDeTipoTodos;
        protected SubBand SubBandPieDeTipoMO;
        protected SubBand SubBandPieDeTipoEQ;
        /// <summary>
        /// Belongs to EncabezadoDeTipo but is not toggled by InicializaSubBandas or
        /// HabilitaSubBandasSegunTipoRecurso, so it keeps its designer visibility.
        /// </summary>
        protected SubBand SubBand1;
        protected SubBand SubBandPieComponente2Todos;
        protected SubBand SubBandPieComponente2MO;
        protected SubBand SubBandPieComponente2EQ;
        /// <summary>
        /// Hidden boolean parameters that default to True in the designer. InicializaParameters
        /// overwrites them, but the GetValue handlers read OpcionesAnalisis rather than these
        /// parameters.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter ImprimirRendimientosDeEquipo;
        protected DevExpress.XtraReports.Parameters.Parameter ImprimirRendimientosMO;
        /// <summary>
        /// Each calculated field computes its value in a GetValue handler that reads the current
        /// row of DetailReport, or of DetailReport1 for the Comp2 fields. Several fields share one
        /// handler, which tells them apart by Name.
        /// </summary>
        protected CalculatedField calculatedFieldComposicion;
        protected CalculatedField calculatedFieldDefineRendimiento;
        protected CalculatedField calculatedFieldCantidad;
        protected CalculatedField calculatedFieldCosto;
        protected CalculatedField calculatedFieldCostoMN;
        protected CalculatedField calculatedFieldCostoME;
        protected CalculatedField calculatedFieldTotal;
        protected CalculatedField calculatedFieldTotalMN;
        protected CalculatedField calculatedFieldTotalME;
        private CalculatedField calculatedFieldMaterialExplotado;
        private CalculatedField calculatedFieldMaterialExplotadoMn;
        private CalculatedField calculatedFieldMaterialExplotadoMe;
        private CalculatedField calculatedFieldManoDeObraSalarioBase;
        private CalculatedField calculatedFieldMOSalarioBaseCotizacion;
        private CalculatedField calculatedFieldMOSalarioGravable;
        private CalculatedField calculatedFieldComp2Composicion;
        protected CalculatedField calculatedFieldComp2DefineRendimiento;
        private CalculatedField calculatedFieldComposicionR;
        private CalculatedField calculatedFieldUnidadesEjecutoras;
        private CalculatedField calculatedFieldImporteParcial;
        private CalculatedField calculatedFieldImporteParcialMN;
        private CalculatedField calculatedFieldImporteParcialME;
        private CalculatedField CalculateFieldRendimientoCantidad;
        private CalculatedField calculatedFieldImporteConRendimiento;
        private CalculatedField calculatedFieldImporteConRendimientoMN;
        private CalculatedField calculatedFieldImporteConRendimientoME;
        /// <summary>
        /// Groups component rows by Oid without sorting. PieDeComponente carries the three
        /// component-footer sub-bands.
        /// </summary>
        private GroupHeaderBand EncabezadoDeComponente;
        private GroupFooterBand PieDeComponente;
        private CalculatedField calculatedFieldPorcentajeParticipacion;
        private CalculatedField calculatedFieldCostoBase;
        private CalculatedField calculatedFieldNoElementos;
        private CalculatedField calculatedFieldRendimiento;
        private CalculatedField calculatedFieldSalarioReal;
        private CalculatedField calculatedFieldSalarioBase;
        private CalculatedField calculatedFieldImportePorcentajeParticipacion;


        #region Class Constructors

        /// <summary>
        /// Runs only the designer setup. Parameters and options keep their defaults until
        /// InicializaParameters is called.
        /// </summary>
        public ReporteAnalisisBasicosSistema()
        {
            InitializeComponent();
        }

        public ReporteAnalisisBasicosSistema(IContainer container)
        {
            // Registering in the container lets the container dispose the report.
            container.Add(this);

            InitializeComponent();
        }
        #endregion


        #region Public methods

        /// <summary>
        /// Inicializa los parámetros internos del componente Report a partir de las opciones 
        /// del análisis.
        /// </summary>
        /// <param name="opcionesAnalisis"></param>
        public void InicializaParameters(OpcionesReporteAnalisisAuxiliares opcionesAnalisis)
        {
            // The options are also read by the GetValue handlers while printing, so they must be
            // set before the report is generated.
            OpcionesAnalisis = opcionesAnalisis;
            // Most options go into report parameters that are declared outside this class. The
            // Conceptos parameter takes the Matrices option, and the Subcontratos parameter takes
            // the Trabajos option.
            Ambito.Value = opcionesAnalisis.Ambito;
            // Kept as a field rather than a parameter because it is read each time the component
            // row changes.
            ImprimirColumnasEspeciales = opcionesAnalisis.ImprimirColumnasEspeciales;
            // The yield flags are stored here and also stay in OpcionesAnalisis, which is what the
            // cell handlers consult.
            ImprimirRendimientosMO.Value = opcionesAnalisis.ImprimirRendimientosManoDeObra;
            ImprimirRendimientosDeEquipo.Value = opcionesAnalisis.ImprimirRendimientosDeEquipo;
            DesglosarMateriales.Value = opcionesAnalisis.DesglosarMateriales;
            DesglosarManoObra.Value = opcionesAnalisis.DesglosarManoDeObra;
            DesglosarHerramienta.Value = opcionesAnalisis.DesglosarHerramienta;
            DesglosarEquipo.Value = opcionesAnalisis.DesglosarEquipo;
            DesglosarAuxiliares.Value = opcionesAnalisis.DesglosarAuxiliares;
            DesglosarConceptos.Value = opcionesAnalisis.DesglosarMatrices;
            DesglosarSubcontratos.Value = opcionesAnalisis.DesglosarTrabajos;
            DesglosarFletes.Value = opcionesAnalisis.DesglosarFletes;
            // Forced page break option.
            SaltoPagina.Value = opcionesAnalisis.ForzarSaltoDePagina;

            // Read later by ProcesaTagsPieDeDetalle to decide whether to add the amount-in-words
            // row.
            ImprimirCostoDirectoEnLetra = opcionesAnalisis.ImporteConLetra;
        }


        /// <summary>
        /// Requires ProjectContext to be set, and should follow InicializaParameters so the service
        /// receives the final options. The cast of ServicioTraduccionBaseAReporte throws if that
        /// object is not a ServicioTraduccionVistaAReporte.
        /// </summary>
        public void PreprocesaReporte()
        {
            // The project's decimal settings are read before the service is built, because the
            // service takes them when it is created.
            var decInfo = new NHProyectoPropuestaRepository(this.ProjectContext.ProjectSessionId).ObtenerInformacionDeDecimales();
            // The service is handed this report together with the options, translation service,
            // presentations, decimal info and the two equivalence tables it works from.
            var procesoReporte = new ServicioReportesSistemaAnalisisTipoFicha(
                this,
                OpcionesAnalisis,
                (ServicioTraduccionVistaAReporte)ServicioTraduccionBaseAReporte,
                PresentacionesDesglose,
                decInfo,
                EquivalenciasDesglose,
                EquivalenciasCompuestos);

            // The parent resource must be configured from the catalog presentation before the
            // analysis is processed.
            procesoReporte.ConfigurarRecursoPadreSegunPresentacionCatalogos(CurrentPresentation);
            // Runs the analysis processing over the report once the parent resource has been
            // configured.
            procesoReporte.ProcesaReporteAnalisis();
        }

        /// <summary>
        /// Prepara el reporte para su impresión, incluyendo el procesamiento de la información
        /// necesario.
        /// </summary>
        /// <returns></returns>
        public override bool PreparaReporte()
        {
            //Habilitamos las subbandas principales que necesitará el reporte
            InicializaBandaTodos();
            {
                // Grouping and ordering are applied before the base preparation builds the bands.
                var ProcesamientoGruposTreeList = new ServicioReportesAgrupacionFiltros<ReporteModulo1Base>(
                    this,
                    ParamAgrupacion,
                    ParamOrden,
                    null,
                    EquivalenciasCatalogoDeInsumos,
                    null);

                // The service gets this report, the grouping and ordering columns and the catalog
                // equivalences, with the third and sixth arguments passed as null.
                ProcesamientoGruposTreeList.ProcesaOrdenamientoSistema();
                base.PreparaReporte();
            }
            // Returns true on every path; any failure in the steps above surfaces as an exception
            // instead.
            return true;
        }

        /// <summary>
        /// Called as the first-level detail moves to each component, so layout changes apply row by
        /// row.
        /// </summary>
        protected override void OnDetailReportDataSourceRowChanged(RecursoComponente componente)
        {
            // The base handling runs first, and visibility is decided only after it.
            base.OnDetailReportDataSourceRowChanged(componente);

            if (ImprimirColumnasEspeciales)
            {
                // All fifteen sub-bands are hidden first because visibility carries over from the
                // previous row. Without the reset, the layout of an earlier resource type would
                // still print.
                InicializaSubBandas();
                // The layout is chosen from Recurso.Tipo, not from Naturaleza.TipoRecurso, which
                // the cell handlers use for their yield tests.
                HabilitaSubBandasSegunTipoRecurso(componente.Recurso.Tipo);
            }
        }

        /// <summary>
        /// Devuelve la lista de recursos obtenida sin modificarla.
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        public override IList<Recurso> OnAfterObtenerListaDeRecursos(IList<Recurso> lista)
        {
            // Returns the list as received, with no filtering or reordering.
            return lista;
        }
        #endregion

        #region Private Methods
        private void InicializaBandaTodos()
        {
            SubBandComponenteTodos.Visible = true;
            SubBandEncabezadoDeTipoTodos.Visible = true;
            SubBandPieDeTipoTodos.Visible = true;
            SubBandComponente2Todos.Visible = true;
            SubBandPieComponente2Todos.Visible = true;
            // The second-level detail is shown only when some second-level breakdown was
            // requested.
            if (HayDesgloseSegundoNivel())
            {
                // DetailReport1 is only ever switched on here, never off, so it keeps its earlier
                // state when no second-level breakdown exists.
                DetailReport1.Visible = true;
            }
        }

        /// <summary>
        /// Hides every sub-band in all three families. SubBand1 is not touched.
        /// </summary>
        private void InicializaSubBandas()
        {
            SubBandEncabezadoDeTipoTodos.Visible = false;
            SubBandComponenteTodos.Visible = false;
            SubBandComponente2Todos.Visible = false;
            SubBandPieDeTipoTodos.Visible = false;
            SubBandPieComponente2Todos.Visible = false;
            SubBandComponenteMO.Visible = false;
            SubBandEncabezadoDeTipoMO.Visible = false;
            SubBandComponente2MO.Visible = false;
            SubBandPieDeTipoMO.Visible = false;
            SubBandPieComponente2MO.Visible = false;
            SubBandEncabezadoDeTipoEQ.Visible = false;
            SubBandComponenteEQ.Visible = false;
            SubBandComponente2EQ.Visible = false;
            SubBandPieDeTipoEQ.Visible = false;
            SubBandPieComponente2EQ.Visible = false;

        }

        private void HabilitaSubBandasSegunTipoRecurso(TipoDeRecurso Tipo)
        {
            switch (Tipo)
            {
                case TipoDeRecurso.ManoDeObra:
                    SubBandComponenteMO.Visible = true;
                    SubBandEncabezadoDeTipoMO.Visible = true;
                    SubBandPieDeTipoMO.Visible = true;
                    SubBandComponente2MO.Visible = true;
                    SubBandPieComponente2MO.Visible = true;
                    break;
                // Machinery and civil works share the EQ layout.
                case TipoDeRecurso.Maquinaria:
                case TipoDeRecurso.ObraCivil:
                    SubBandComponenteEQ.Visible = true;
                    SubBandEncabezadoDeTipoEQ.Visible = true;
                    SubBandPieDeTipoEQ.Visible = true;
                    SubBandComponente2EQ.Visible = true;
                    SubBandPieComponente2EQ.Visible = true;
                    break;
                default:
                    SubBandComponenteTodos.Visible = true;
                    SubBandEncabezadoDeTipoTodos.Visible = true;
                    SubBandPieDeTipoTodos.Visible = true;
                    SubBandComponente2Todos.Visible = true;
                    SubBandPieComponente2Todos.Visible = true;
                    break;
            }
        }


        /// <summary>
        /// Procesa el pie de detalle creando la fila del costo directo del recurso padre
        /// y, si así se configuró, la fila con el costo directo en letra.
        /// </summary>
        protected override void ProcesaTagsPieDeDetalle()
        {
            // The tag service works on this report, looking up its bands by name and building
            // footer cells.
            var service = new ServicioManejoDeTags<ReporteModulo1Base>(this);

            Band band = service.GetSubBandByName("SubBandComponenteTodos");
            // Without a total column the footer is left untouched, and neither the cost row nor
            // the letter row is built.
            if (!service.ExisteColumnaTotal(band))
            {
                return;
            }

            // The container table inside PieDeDetalle. BeginInit here is paired with the EndInit
            // in the finally block.
            XRTable table = service.ObtenerContenedor(PieDeDetalle);
            table.BeginInit();

            // The row is added to the table before its cells are created, and it is named after
            // the footer band.
            var tbRow = new XRTableRow();
            table.Rows.Add(tbRow);
            tbRow.Name = "tbRow" + PieDeDetalle.Name;

            // Becomes true only when a Total column is met, which also makes it the second
            // condition for the letter row.
            bool imprimeCostoDirecto = false;

            // Created before the loop so the delegate can copy a font onto it. It is added to the
            // table only in the letter branch.
            var rLetra = new XRTableRow();
            try
            {
                // Each call to the delegate adds exactly one cell to tbRow for a control of the
                // band, so the footer keeps the band's column count and order.
                ProcesaTagsEspeciales(band, delegate (XRControl control, XRBinding binding)
                {
                    // Only the last segment of the data member is matched, so "Componente.Total"
                    // and "Total" select the same footer cell. A binding with no dot keeps the
                    // whole name, since LastIndexOf returns -1.
                    int ix = binding.DataMember.LastIndexOf('.');
                    string colName = binding.DataMember.Substring(ix + 1);

                    switch (colName)
                    {
                        case "Descripcion":
                        case "Recurso_Descripcion":
                            // The description column carries the "COSTO DIRECTO" caption in the
                            // footer.
                            service.CreaCeldaEnRow(tbRow, control, "COSTO DIRECTO", control.Name + "Footer", true);
                            break;
                        case "Total":
                        case "calculatedFieldTotal":
                            // The footer total is bound to the parent's Recurso.CostoUnitario
                            // rather than to a sum of component totals. The MN and ME cases below
                            // follow the same pattern.
                            service.CreaEtiquetaPieAgrupacion(tbRow, control, "Recurso.CostoUnitario", control.Name + "Footer");
                            imprimeCostoDirecto = true;
                            break;
                        case "TotalMonedaNacional":
                        case "calculatedFieldTotalMN":
                            service.CreaEtiquetaPieAgrupacion(tbRow, control, "Recurso.CostoUnitarioMN", control.Name + "Footer");
                            break;
                        case "TotalMonedaExtranjera":
                        case "calculatedFieldTotalME":
                            service.CreaEtiquetaPieAgrupacion(tbRow, control, "Recurso.CostoUnitarioME", control.Name + "Footer");
                            break;
                        default:
                            // Columns with no footer meaning get an empty cell so that the later
                            // columns stay aligned.
                            service.CreaCeldaEnRow(tbRow, control, "", control.Name + "Footer", false);
                            break;
                    }

                    // The letter row takes the font of the last control visited, so it matches the
                    // footer cells.
                    rLetra.Font = control.Font;
                });

                #region COSTO DIRECTO EN LETRA

                // Genera el costo directo en letra cuando así se configuró y existe la columna de total.
                if (ImprimirCostoDirectoEnLetra & imprimeCostoDirecto)
                {
                    // The letter row goes after the cost row and prints Recurso.CostoUnitario in
                    // words.
                    table.Rows.Add(rLetra);
                    service.CrearLetraEnRow(rLetra, "Recurso.CostoUnitario", true);
                }
                #endregion
            }
            catch (Exception)
            {
                // Rethrows the original exception unchanged, after the finally block has closed
                // the table.
                throw;
            }
            finally
            {
                // Runs even when building the cells throws, so the table always leaves BeginInit
                // with its size adjusted.
                table.AdjustSize();
                table.EndInit();
            }

        }

        /// <summary>
        /// Drives the composition marker column for first-level components. For example, a
        /// composite material prints "+" and an atomic labor resource prints nothing.
        /// </summary>
        private void calculatedFieldComposicion_GetValue(object sender, GetValueEventArgs e)
        {
            // The current row of DetailReport must be a RecursoComponente. The cast throws
            // otherwise.
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            // Civil works get "H" whatever their composition. Composites get "+", atomic resources
            // an empty string.
            if (componente.Recurso.Tipo == TipoDeRecurso.ObraCivil)
                e.Value = "H"; //Para que aparezca el icono de las hojas.
            else
                e.Value = componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto ? "+" : string.Empty;
        }

        private void calculatedFieldComp2Composicion_GetValue(object sender, GetValueEventArgs e)
        {
            // Same rule as the first level, but read from the second-level detail DetailReport1.
            var componente = (RecursoComponente)DetailReport1.GetCurrentRow();
            if (componente.Recurso.Tipo == TipoDeRecurso.ObraCivil)
                e.Value = "H"; //Para que aparezca el icono de las hojas.
            else
                e.Value = componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto ? "+" : string.Empty;
        }

        /// <summary>
        /// Prints whether the component defines the activity's yield.
        /// </summary>
        private void calculatedFieldDefineRendimiento_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            // The text printed is "Si" or "No".
            e.Value = componente.DefineRendimientoActividad ? "Si" : "No";
        }

        /// <summary>
        /// Second-level version of the yield-definition marker, read from DetailReport1.
        /// </summary>
        private void calculatedFieldComp2DefineRendimiento_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport1.GetCurrentRow();
            e.Value = componente.DefineRendimientoActividad ? "Si" : "No";
        }

        /// <summary>
        /// Filled only for composite components that have a matrix. Atomic resources, or composites
        /// without a matrix, leave the value unset and the cell blank. The next five handlers use
        /// the same guard.
        /// </summary>
        private void calculatedFieldMaterialExplotado_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto && componente.Recurso.Matriz != null)
                e.Value = componente.Recurso.Matriz.MaterialExplotado;
        }

        /// <summary>
        /// Matrix value for the MN currency column, under the same composite-with-matrix guard.
        /// </summary>
        private void calculatedFieldMaterialExplotadoMn_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto && componente.Recurso.Matriz != null)
                e.Value = componente.Recurso.Matriz.MaterialExplotadoMn;
        }

        /// <summary>
        /// Matrix value for the ME currency column, under the same guard.
        /// </summary>
        private void calculatedFieldMaterialExplotadoMe_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto && componente.Recurso.Matriz != null)
                e.Value = componente.Recurso.Matriz.MaterialExplotadoMe;
        }

        /// <summary>
        /// Labor base salary taken from the component's own matrix.
        /// </summary>
        private void calculatedFieldManoDeObraSalarioBase_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto && componente.Recurso.Matriz != null)
                e.Value = componente.Recurso.Matriz.ManoDeObraSalarioBase;
        }

        /// <summary>
        /// Labor base quotation salary taken from the component's matrix.
        /// </summary>
        private void calculatedFieldMOSalarioBaseCotizacion_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto && componente.Recurso.Matriz != null)
                e.Value = componente.Recurso.Matriz.ManoDeObraSalarioBaseCotizacion;
        }

        /// <summary>
        /// Labor taxable salary taken from the component's matrix.
        /// </summary>
        private void calculatedFieldMOSalarioGravable_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto && componente.Recurso.Matriz != null)
                e.Value = componente.Recurso.Matriz.ManoDeObraSalarioGravable;
        }

        /// <summary>
        /// The parent-level field is always a composite marker.
        /// </summary>
        private void calculatedFieldComposicionR_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = "+";
        }

        /// <summary>
        /// Trace of the cases: an atomic non-civil-works component always prints Cantidad. A
        /// composite or civil-works component that is broken down prints blank. One that is not
        /// broken down prints NoElementos when its labor or machinery yields are printed, and
        /// Cantidad otherwise.
        /// </summary>
        private void calculatedFieldCantidad_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Compuesto
                || componente.Recurso.Tipo == TipoDeRecurso.ObraCivil)
            {
                // A composite or civil-works resource that will be broken down leaves the quantity
                // unset, which prints as blank.
                if (!VaADesglosarRecurso(componente.Recurso))
                {
                    
                    // The yield test uses the resource's Naturaleza type, not Recurso.Tipo. With
                    // yields printed, the element count replaces the quantity.
                    if ((OpcionesAnalisis.ImprimirRendimientosManoDeObra && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra)
                        || (OpcionesAnalisis.ImprimirRendimientosDeEquipo && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.Maquinaria))

                    {
                        // The return ends the handler so the element count is not replaced.
                        e.Value = componente.NoElementos;
                        return;
                    }
                    else
                    {
                        e.Value = componente.Cantidad;
                    }
                }
            }
            else
            {
                e.Value = componente.Cantidad;
            }
        }

        /// <summary>
        /// Prints the unit cost. Atomic resources always show it, while composites show it only
        /// when they are not broken down.
        /// </summary>
        private void calculatedFieldCosto_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            var campo = sender as CalculatedField;
            var costo = default(decimal);

            // One handler serves the base, MN and ME fields, selected by field name. Renaming a
            // field without updating this switch leaves the cost at zero.
            switch (campo.Name)
            {
                // The names in this switch must match the Name set in InitializeComponent for
                // calculatedFieldCosto, calculatedFieldCostoMN and calculatedFieldCostoME.
                case "calculatedFieldCosto":
                    costo = componente.Costo;
                    break;
                case "calculatedFieldCostoMN":
                    costo = componente.CostoMonedaNacional;
                    break;
                case "calculatedFieldCostoME":
                    costo = componente.CostoMonedaExtranjera;
                    break;
            }
            // Composite resources that will be broken down get no value, so their cell prints
            // blank and their components show the amounts.
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Atomico)
                e.Value = costo;
            else
                if (!VaADesglosarRecurso(componente.Recurso))
                    e.Value = costo;
        }

        /// <summary>
        /// Prints the component's amount in the currency chosen by the field name. Unlike the cost
        /// column, civil works are treated like composites here.
        /// </summary>
        private void calculatedFieldTotal_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            var campo = sender as CalculatedField;
            var total = default(decimal);
            var costo = default(decimal);

            // Shared by calculatedFieldTotal, TotalMN and TotalME. The name decides which total
            // and cost pair is used.
            switch (campo.Name)
            {
                // The cost is read alongside the total only because the yield branch rebuilds the
                // amount from it.
                case "calculatedFieldTotal":
                    total = componente.Total;
                    costo = componente.Costo;
                    break;
                case "calculatedFieldTotalMN":
                    total = componente.TotalMonedaNacional;
                    costo = componente.CostoMonedaNacional;
                    break;
                case "calculatedFieldTotalME":
                    total = componente.TotalMonedaExtranjera;
                    costo = componente.CostoMonedaExtranjera;
                    break;
            }

            // Civil works never take the atomic path, even when atomic. They follow the breakdown
            // and yield rules below.
            if ((componente.Recurso.Composicion == ComposicionDeRecurso.Atomico)
                && (componente.Recurso.Tipo != TipoDeRecurso.ObraCivil))
                e.Value = total;
            else
                if (!VaADesglosarRecurso(componente.Recurso))
            {
               
                if ((OpcionesAnalisis.ImprimirRendimientosManoDeObra && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra)
                    || (OpcionesAnalisis.ImprimirRendimientosDeEquipo && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.Maquinaria))

                {
                    // With yields printed for this type, the total is rebuilt as the rounded cost
                    // times the rounded element count, then rounded again. With Costos = 2 and
                    // CantidadesEnMatrices = 3, a cost of 10.00 and 1.500 elements give 15.00.
                    e.Value = (costo.Precision((int)recalculoInfo.DecimalesInfo.Costos) * componente.NoElementos.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnMatrices)).Precision((int)recalculoInfo.DecimalesInfo.Costos);
                    return;
                }
                else
                {
                    // This is the non-yield path: a composite that is not broken down shows its
                    // stored total unchanged.
                    e.Value = total;
                }
            }
        }

        /// <summary>
        /// Label text for the element count. For example, with CantidadesEnMatrices = 3, a count of
        /// 2 is rounded to three places and prefixed with "No. de elementos: ".
        /// </summary>
        private void calculatedFieldUnidadesEjecutoras_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            // recalculoInfo supplies the decimal places. Until it is set, the field yields no
            // value.
            if (componente != null && recalculoInfo != null)
            {
                e.Value = "No. de elementos: " + componente.NoElementos.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnMatrices);
            }
        }

        /// <summary>
        /// Partial amount for each currency. With Costos = 2 and CantidadesEnMatrices = 3, a cost
        /// of 10.00 and 2.000 elements give 20.00. The same product is used in the yield branch of
        /// calculatedFieldTotal_GetValue, but there it is also rounded at the end.
        /// </summary>
        private void calculatedFieldImporteParcial_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente != null && recalculoInfo != null)
            {
                // The field name chooses the currency. Each amount is rounded cost times rounded
                // element count, with no final rounding.
                switch ((sender as CalculatedField).Name)
                {
                    case "calculatedFieldImporteParcial":
                        e.Value = componente.Costo.Precision((int)recalculoInfo.DecimalesInfo.Costos) * componente.NoElementos.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnMatrices);
                        break;
                    case "calculatedFieldImporteParcialMN":
                        e.Value = componente.CostoMonedaNacional.Precision((int)recalculoInfo.DecimalesInfo.Costos) * componente.NoElementos.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnMatrices);
                        break;
                    case "calculatedFieldImporteParcialME":
                        e.Value = componente.CostoMonedaExtranjera.Precision((int)recalculoInfo.DecimalesInfo.Costos) * componente.NoElementos.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnMatrices);
                        break;
                }
            }
        }

        /// <summary>
        /// Prints either the yield with its units or the quantity, both rounded to the matrix
        /// quantity decimals. The yield branch reads componente.Matriz.RecursoPadre, so the
        /// component must belong to a matrix with a parent.
        /// </summary>
        private void CalculateFieldRendimientoCantidad_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente != null && recalculoInfo != null)
            {
                // This label tests Recurso.Tipo and counts civil works along with machinery. The
                // yield is shown as parent unit per component unit, for example m3/h.
                if ((OpcionesAnalisis.ImprimirRendimientosManoDeObra && componente.Recurso.Tipo == TipoDeRecurso.ManoDeObra)
                    || (OpcionesAnalisis.ImprimirRendimientosDeEquipo && (componente.Recurso.Tipo == TipoDeRecurso.ObraCivil || componente.Recurso.Tipo == TipoDeRecurso.Maquinaria)))
                    e.Value = "Rendimiento: " + componente.Rendimiento.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnMatrices) + " " + componente.Matriz.RecursoPadre.Unidad + "/" + componente.Recurso.Unidad;
                else
                    e.Value = "Cantidad: " + componente.Cantidad.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnMatrices);

            }
        }

        /// <summary>
        /// Rounds the stored totals to the cost decimals. Because the stored Total is used, this
        /// can differ from the cost-times-elements product computed in
        /// calculatedFieldImporteParcial_GetValue.
        /// </summary>
        private void calculatedFieldImporteConRendimiento_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente != null && recalculoInfo != null)
            {
                switch ((sender as CalculatedField).Name)
                {
                    case "calculatedFieldImporteConRendimiento":
                        e.Value = componente.Total.Precision((int)recalculoInfo.DecimalesInfo.Costos);
                        break;
                    case "calculatedFieldImporteConRendimientoMN":
                        e.Value = componente.TotalMonedaNacional.Precision((int)recalculoInfo.DecimalesInfo.Costos);
                        break;
                    case "calculatedFieldImporteConRendimientoME":
                        e.Value = componente.TotalMonedaExtranjera.Precision((int)recalculoInfo.DecimalesInfo.Costos);
                        break;
                }
            }
        }

        /// <summary>
        /// Atomic non-civil-works components always show their participation share. Composites and
        /// civil works show it only when they are not broken down.
        /// </summary>
        private void calculatedFieldPorcentajeParticipacion_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Atomico
                && componente.Recurso.Tipo != TipoDeRecurso.ObraCivil)
                e.Value = componente.PorcentajeParticipacion;
            else
                if (!VaADesglosarRecurso(componente.Recurso))
            {
                // The share is shown only when yields are not being printed for this labor or
                // machinery row. Otherwise the cell stays empty.
                if ((!OpcionesAnalisis.ImprimirRendimientosManoDeObra || componente.Recurso.Naturaleza.TipoRecurso != TipoDeRecurso.ManoDeObra)
                    && (!OpcionesAnalisis.ImprimirRendimientosDeEquipo || componente.Recurso.Naturaleza.TipoRecurso != TipoDeRecurso.Maquinaria))
                {
                    // The return leaves nothing else to run. Rows that fail the yield test reach
                    // the end with no value.
                    e.Value = componente.PorcentajeParticipacion;
                    return;
                }
            }
        }


        /// <summary>
        /// Fraction form of the share, meant for percentage formatting. It waits for recalculoInfo
        /// even though it uses no decimals from it.
        /// </summary>
        private void calculatedFieldImportePorcentajeParticipacion_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente != null && recalculoInfo != null)
            {
                // The participation share is kept on a 0–100 scale and divided here to a fraction.
                // A share of 25 yields 0.25.
                e.Value = componente.PorcentajeParticipacion / 100;
            }
        }

        /// <summary>
        /// Base cost of the resource. It is blank only for a composite or civil-works component
        /// that is broken down.
        /// </summary>
        private void calculatedFieldCostoBase_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Atomico
                && componente.Recurso.Tipo != TipoDeRecurso.ObraCivil)
                e.Value = componente.Recurso.CostoBase;
            else
                if (!VaADesglosarRecurso(componente.Recurso))
            {
                // Both branches assign the base cost, so yield printing does not change this
                // column.
                if ((OpcionesAnalisis.ImprimirRendimientosManoDeObra && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra)
                    || (OpcionesAnalisis.ImprimirRendimientosDeEquipo && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.Maquinaria))
                {
                    e.Value = componente.Recurso.CostoBase;
                    return;
                }
                e.Value = componente.Recurso.CostoBase;
            }
        }

        /// <summary>
        /// Same visibility rule as the base cost, applied to the element count.
        /// </summary>
        private void calculatedFieldNoElementos_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Atomico
                && componente.Recurso.Tipo != TipoDeRecurso.ObraCivil)
                e.Value = componente.NoElementos;
            else
                if (!VaADesglosarRecurso(componente.Recurso))
            {
                if ((OpcionesAnalisis.ImprimirRendimientosManoDeObra && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra)
                    || (OpcionesAnalisis.ImprimirRendimientosDeEquipo && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.Maquinaria))
                {
                    e.Value = componente.NoElementos;
                    return;
                }
                e.Value = componente.NoElementos;
            }
        }

        /// <summary>
        /// Same visibility rule again, applied to the yield value.
        /// </summary>
        private void calculatedFieldRendimiento_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Composicion == ComposicionDeRecurso.Atomico
                && componente.Recurso.Tipo != TipoDeRecurso.ObraCivil)
                e.Value = componente.Rendimiento;
            else
                if (!VaADesglosarRecurso(componente.Recurso))
            {
                if ((OpcionesAnalisis.ImprimirRendimientosManoDeObra && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.ManoDeObra)
                    || (OpcionesAnalisis.ImprimirRendimientosDeEquipo && componente.Recurso.Naturaleza.TipoRecurso == TipoDeRecurso.Maquinaria))
                {
                    e.Value = componente.Rendimiento;
                    return;
                }
                e.Value = componente.Rendimiento;
            }
        }

        /// <summary>
        /// The real salary comes from RecursoManoDeObra. Atomic labor always shows it, while
        /// composite labor shows it only when not broken down.
        /// </summary>
        private void calculatedFieldSalarioReal_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            // Salaries are filled only for labor resources. Other types leave the cell empty.
            if (componente.Recurso.Tipo == TipoDeRecurso.ManoDeObra)
                if (componente.Recurso.Composicion == ComposicionDeRecurso.Atomico)
                    e.Value = componente.RecursoManoDeObra.SalarioReal;
                else
                    if (!VaADesglosarRecurso(componente.Recurso))
                    e.Value = componente.RecursoManoDeObra.SalarioReal;
        }

        /// <summary>
        /// Same rule as the real salary, applied to the base salary.
        /// </summary>
        private void calculatedFieldSalarioBase_GetValue(object sender, GetValueEventArgs e)
        {
            var componente = (RecursoComponente)DetailReport.GetCurrentRow();
            if (componente.Recurso.Tipo == TipoDeRecurso.ManoDeObra)
                if (componente.Recurso.Composicion == ComposicionDeRecurso.Atomico)
                    e.Value = componente.RecursoManoDeObra.SalarioBase;
                else
                    if (!VaADesglosarRecurso(componente.Recurso))
                    e.Value = componente.RecursoManoDeObra.SalarioBase;
        }

        #endregion

        #region Metodos del diseñador

        /// <summary>
        /// Disposes the designer container before the base report disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.xrTableRecursoPadre = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitClave = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellClave = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTitUnidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellUnidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellDescripcion = new DevExpress.XtraReports.UI.XRTableCell();
            this.SubBandEncabezadoDeTipoTodos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandEncabezadoDeTipoMO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandEncabezadoDeTipoEQ = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponenteTodos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponenteMO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponenteEQ = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponente2Todos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponente2MO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandComponente2EQ = new DevExpress.XtraReports.UI.SubBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.SubBandPieDeTipoTodos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieDeTipoMO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieDeTipoEQ = new DevExpress.XtraReports.UI.SubBand();
            this.SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieComponente2Todos = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieComponente2MO = new DevExpress.XtraReports.UI.SubBand();
            this.SubBandPieComponente2EQ = new DevExpress.XtraReports.UI.SubBand();
            this.calculatedFieldCantidad = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldCosto = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldTotal = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldComposicion = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldComp2Composicion = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldComp2DefineRendimiento = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldDefineRendimiento = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldMaterialExplotado = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldMaterialExplotadoMn = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldMaterialExplotadoMe = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldManoDeObraSalarioBase = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldMOSalarioBaseCotizacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldMOSalarioGravable = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldComposicionR = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldCostoMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldCostoME = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldTotalMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldTotalME = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteConRendimiento = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteConRendimientoMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteConRendimientoME = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteParcial = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteParcialMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteParcialME = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldUnidadesEjecutoras = new DevExpress.XtraReports.UI.CalculatedField();
            this.CalculateFieldRendimientoCantidad = new DevExpress.XtraReports.UI.CalculatedField();
            this.EncabezadoDeComponente = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeComponente = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.ImprimirRendimientosDeEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirRendimientosMO = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedFieldPorcentajeParticipacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldCostoBase = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldNoElementos = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldRendimiento = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldSalarioReal = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldSalarioBase = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImportePorcentajeParticipacion = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableRecursoPadre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ReportHeader,
            this.EncabezadoDeComponente,
            this.PieDeComponente});
            this.DetailReport.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.DetailReport.Controls.SetChildIndex(this.PieDeComponente, 0);
            this.DetailReport.Controls.SetChildIndex(this.EncabezadoDeComponente, 0);
            this.DetailReport.Controls.SetChildIndex(this.ReportHeader, 0);
            this.DetailReport.Controls.SetChildIndex(this.ReportFooterComponente, 0);
            this.DetailReport.Controls.SetChildIndex(this.DetailReport1, 0);
            this.DetailReport.Controls.SetChildIndex(this.PieDeTipo, 0);
            this.DetailReport.Controls.SetChildIndex(this.EncabezadoDeTipo, 0);
            this.DetailReport.Controls.SetChildIndex(this.Componente, 0);
            // 
            // Componente
            // 
            this.Componente.Expanded = false;
            this.Componente.HeightF = 0F;
            this.Componente.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBandComponenteTodos,
            this.SubBandComponenteMO,
            this.SubBandComponenteEQ});
            // 
            // EncabezadoDeTipo
            // 
            this.EncabezadoDeTipo.HeightF = 0.08332825F;
            this.EncabezadoDeTipo.Level = 1;
            this.EncabezadoDeTipo.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBand1,
            this.SubBandEncabezadoDeTipoTodos,
            this.SubBandEncabezadoDeTipoMO,
            this.SubBandEncabezadoDeTipoEQ});
            // 
            // PieDeTipo
            // 
            this.PieDeTipo.Expanded = false;
            this.PieDeTipo.Level = 1;
            this.PieDeTipo.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBandPieDeTipoTodos,
            this.SubBandPieDeTipoMO,
            this.SubBandPieDeTipoEQ});
            // 
            // DetailReport1
            // 
            this.DetailReport1.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // Componente2
            // 
            this.Componente2.Expanded = false;
            this.Componente2.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBandComponente2Todos,
            this.SubBandComponente2MO,
            this.SubBandComponente2EQ});
            // 
            // PieDeComponentes2
            // 
            this.PieDeComponentes2.HeightF = 0.8500773F;
            // 
            // PieDeDetalle
            // 
            this.PieDeDetalle.HeightF = 0F;
            // 
            // Detalle
            // 
            this.Detalle.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableRecursoPadre});
            this.Detalle.HeightF = 93.45061F;
            // 
            // xrTableRecursoPadre
            // 
            this.xrTableRecursoPadre.BorderWidth = 0F;
            this.xrTableRecursoPadre.Dpi = 254F;
            this.xrTableRecursoPadre.LocationFloat = new DevExpress.Utils.PointFloat(0.1059367F, 0F);
            this.xrTableRecursoPadre.Name = "xrTableRecursoPadre";
            this.xrTableRecursoPadre.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow2});
            this.xrTableRecursoPadre.SizeF = new System.Drawing.SizeF(1650.894F, 93.45061F);
            this.xrTableRecursoPadre.StylePriority.UseBorderWidth = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitClave,
            this.cellClave,
            this.cellTitUnidad,
            this.cellUnidad});
            this.xrTableRow1.Dpi = 254F;
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // cellTitClave
            // 
            this.cellTitClave.Dpi = 254F;
            this.cellTitClave.Name = "cellTitClave";
            this.cellTitClave.Text = "Clave:";
            this.cellTitClave.Weight = 0.22110389525020288D;
            // 
            // cellClave
            // 
            this.cellClave.Dpi = 254F;
            this.cellClave.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Clave]")});
            this.cellClave.Name = "cellClave";
            this.cellClave.Weight = 1.855759723663944D;
            // 
            // cellTitUnidad
            // 
            this.cellTitUnidad.Dpi = 254F;
            this.cellTitUnidad.Name = "cellTitUnidad";
            this.cellTitUnidad.StylePriority.UseTextAlignment = false;
            this.cellTitUnidad.Text = "Unidad:";
            this.cellTitUnidad.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellTitUnidad.Weight = 0.6183093367254452D;
            // 
            // cellUnidad
            // 
            this.cellUnidad.Dpi = 254F;
            this.cellUnidad.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Unidad].[Oid]")});
            this.cellUnidad.Name = "cellUnidad";
            this.cellUnidad.StylePriority.UseTextAlignment = false;
            this.cellUnidad.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellUnidad.Weight = 0.30482704436040786D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellDescripcion});
            this.xrTableRow2.Dpi = 254F;
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // cellDescripcion
            // 
            this.cellDescripcion.Dpi = 254F;
            this.cellDescripcion.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Descripcion]")});
            this.cellDescripcion.Name = "cellDescripcion";
            this.cellDescripcion.Weight = 3D;
            // 
            // SubBandEncabezadoDeTipoTodos
            // 
            this.SubBandEncabezadoDeTipoTodos.Dpi = 254F;
            this.SubBandEncabezadoDeTipoTodos.HeightF = 0F;
            this.SubBandEncabezadoDeTipoTodos.Name = "SubBandEncabezadoDeTipoTodos";
            // 
            // SubBandEncabezadoDeTipoMO
            // 
            this.SubBandEncabezadoDeTipoMO.Dpi = 254F;
            this.SubBandEncabezadoDeTipoMO.HeightF = 0F;
            this.SubBandEncabezadoDeTipoMO.Name = "SubBandEncabezadoDeTipoMO";
            this.SubBandEncabezadoDeTipoMO.Visible = false;
            // 
            // SubBandEncabezadoDeTipoEQ
            // 
            this.SubBandEncabezadoDeTipoEQ.Dpi = 254F;
            this.SubBandEncabezadoDeTipoEQ.HeightF = 0F;
            this.SubBandEncabezadoDeTipoEQ.Name = "SubBandEncabezadoDeTipoEQ";
            this.SubBandEncabezadoDeTipoEQ.Visible = false;
            // 
            // SubBandComponenteTodos
            // 
            this.SubBandComponenteTodos.Dpi = 254F;
            this.SubBandComponenteTodos.HeightF = 0F;
            this.SubBandComponenteTodos.Name = "SubBandComponenteTodos";
            // 
            // SubBandComponenteMO
            // 
            this.SubBandComponenteMO.Dpi = 254F;
            this.SubBandComponenteMO.HeightF = 0F;
            this.SubBandComponenteMO.Name = "SubBandComponenteMO";
            this.SubBandComponenteMO.Visible = false;
            // 
            // SubBandComponenteEQ
            // 
            this.SubBandComponenteEQ.Dpi = 254F;
            this.SubBandComponenteEQ.HeightF = 0F;
            this.SubBandComponenteEQ.Name = "SubBandComponenteEQ";
            this.SubBandComponenteEQ.Visible = false;
            // 
            // SubBandComponente2Todos
            // 
            this.SubBandComponente2Todos.Dpi = 254F;
            this.SubBandComponente2Todos.HeightF = 0F;
            this.SubBandComponente2Todos.Name = "SubBandComponente2Todos";
            // 
            // SubBandComponente2MO
            // 
            this.SubBandComponente2MO.Dpi = 254F;
            this.SubBandComponente2MO.HeightF = 0F;
            this.SubBandComponente2MO.Name = "SubBandComponente2MO";
            this.SubBandComponente2MO.Visible = false;
            // 
            // SubBandComponente2EQ
            // 
            this.SubBandComponente2EQ.Dpi = 254F;
            this.SubBandComponente2EQ.HeightF = 0F;
            this.SubBandComponente2EQ.Name = "SubBandComponente2EQ";
            this.SubBandComponente2EQ.Visible = false;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReportHeader.HeightF = 0F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.StylePriority.UseFont = false;
            // 
            // SubBandPieDeTipoTodos
            // 
            this.SubBandPieDeTipoTodos.Dpi = 254F;
            this.SubBandPieDeTipoTodos.HeightF = 0F;
            this.SubBandPieDeTipoTodos.Name = "SubBandPieDeTipoTodos";
            // 
            // SubBandPieDeTipoMO
            // 
            this.SubBandPieDeTipoMO.Dpi = 254F;
            this.SubBandPieDeTipoMO.HeightF = 0F;
            this.SubBandPieDeTipoMO.Name = "SubBandPieDeTipoMO";
            this.SubBandPieDeTipoMO.Visible = false;
            // 
            // SubBandPieDeTipoEQ
            // 
            this.SubBandPieDeTipoEQ.Dpi = 254F;
            this.SubBandPieDeTipoEQ.HeightF = 0F;
            this.SubBandPieDeTipoEQ.Name = "SubBandPieDeTipoEQ";
            this.SubBandPieDeTipoEQ.Visible = false;
            // 
            // SubBand1
            // 
            this.SubBand1.Dpi = 254F;
            this.SubBand1.HeightF = 0F;
            this.SubBand1.Name = "SubBand1";
            // 
            // SubBandPieComponente2Todos
            // 
            this.SubBandPieComponente2Todos.Dpi = 254F;
            this.SubBandPieComponente2Todos.HeightF = 0F;
            this.SubBandPieComponente2Todos.Name = "SubBandPieComponente2Todos";
            // 
            // SubBandPieComponente2MO
            // 
            this.SubBandPieComponente2MO.Dpi = 254F;
            this.SubBandPieComponente2MO.HeightF = 0F;
            this.SubBandPieComponente2MO.Name = "SubBandPieComponente2MO";
            this.SubBandPieComponente2MO.Visible = false;
            // 
            // SubBandPieComponente2EQ
            // 
            this.SubBandPieComponente2EQ.Dpi = 254F;
            this.SubBandPieComponente2EQ.HeightF = 0F;
            this.SubBandPieComponente2EQ.Name = "SubBandPieComponente2EQ";
            this.SubBandPieComponente2EQ.Visible = false;
            // 
            // calculatedFieldCantidad
            // 
            this.calculatedFieldCantidad.DataMember = "Componente";
            this.calculatedFieldCantidad.Name = "calculatedFieldCantidad";
            this.calculatedFieldCantidad.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldCantidad_GetValue);
            // 
            // calculatedFieldCosto
            // 
            this.calculatedFieldCosto.DataMember = "Componente";
            this.calculatedFieldCosto.Name = "calculatedFieldCosto";
            this.calculatedFieldCosto.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldCosto_GetValue);
            // 
            // calculatedFieldTotal
            // 
            this.calculatedFieldTotal.DataMember = "Componente";
            this.calculatedFieldTotal.Name = "calculatedFieldTotal";
            this.calculatedFieldTotal.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldTotal_GetValue);
            // 
            // calculatedFieldComposicion
            // 
            this.calculatedFieldComposicion.DataMember = "Componente";
            this.calculatedFieldComposicion.DisplayName = "calculatedFieldComposicion";
            this.calculatedFieldComposicion.Name = "calculatedFieldComposicion";
            this.calculatedFieldComposicion.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldComposicion_GetValue);
            // 
            // calculatedFieldComp2Composicion
            // 
            this.calculatedFieldComp2Composicion.DataMember = "Componente2";
            this.calculatedFieldComp2Composicion.Name = "calculatedFieldComp2Composicion";
            this.calculatedFieldComp2Composicion.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldComp2Composicion_GetValue);
            // 
            // calculatedFieldComp2DefineRendimiento
            // 
            this.calculatedFieldComp2DefineRendimiento.DataMember = "Componente2";
            this.calculatedFieldComp2DefineRendimiento.Name = "calculatedFieldComp2DefineRendimiento";
            this.calculatedFieldComp2DefineRendimiento.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldComp2DefineRendimiento_GetValue);
            // 
            // calculatedFieldDefineRendimiento
            // 
            this.calculatedFieldDefineRendimiento.DataMember = "Componente";
            this.calculatedFieldDefineRendimiento.Name = "calculatedFieldDefineRendimiento";
            this.calculatedFieldDefineRendimiento.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldDefineRendimiento_GetValue);
            // 
            // calculatedFieldMaterialExplotado
            // 
            this.calculatedFieldMaterialExplotado.DataMember = "Componente";
            this.calculatedFieldMaterialExplotado.Name = "calculatedFieldMaterialExplotado";
            this.calculatedFieldMaterialExplotado.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldMaterialExplotado_GetValue);
            // 
            // calculatedFieldMaterialExplotadoMn
            // 
            this.calculatedFieldMaterialExplotadoMn.DataMember = "Componente";
            this.calculatedFieldMaterialExplotadoMn.Name = "calculatedFieldMaterialExplotadoMn";
            this.calculatedFieldMaterialExplotadoMn.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldMaterialExplotadoMn_GetValue);
            // 
            // calculatedFieldMaterialExplotadoMe
            // 
            this.calculatedFieldMaterialExplotadoMe.DataMember = "Componente";
            this.calculatedFieldMaterialExplotadoMe.Name = "calculatedFieldMaterialExplotadoMe";
            this.calculatedFieldMaterialExplotadoMe.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldMaterialExplotadoMe_GetValue);
            // 
            // calculatedFieldManoDeObraSalarioBase
            // 
            this.calculatedFieldManoDeObraSalarioBase.DataMember = "Componente";
            this.calculatedFieldManoDeObraSalarioBase.Name = "calculatedFieldManoDeObraSalarioBase";
            this.calculatedFieldManoDeObraSalarioBase.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldManoDeObraSalarioBase_GetValue);
            // 
            // calculatedFieldMOSalarioBaseCotizacion
            // 
            this.calculatedFieldMOSalarioBaseCotizacion.DataMember = "Componente";
            this.calculatedFieldMOSalarioBaseCotizacion.Name = "calculatedFieldMOSalarioBaseCotizacion";
            this.calculatedFieldMOSalarioBaseCotizacion.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldMOSalarioBaseCotizacion_GetValue);
            // 
            // calculatedFieldMOSalarioGravable
            // 
            this.calculatedFieldMOSalarioGravable.DataMember = "Componente";
            this.calculatedFieldMOSalarioGravable.Name = "calculatedFieldMOSalarioGravable";
            this.calculatedFieldMOSalarioGravable.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldMOSalarioGravable_GetValue);
            // 
            // calculatedFieldComposicionR
            // 
            this.calculatedFieldComposicionR.DataMember = "Recurso";
            this.calculatedFieldComposicionR.Name = "calculatedFieldComposicionR";
            this.calculatedFieldComposicionR.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldComposicionR_GetValue);
            // 
            // calculatedFieldCostoMN
            // 
            this.calculatedFieldCostoMN.DataMember = "Componente";
            this.calculatedFieldCostoMN.Name = "calculatedFieldCostoMN";
            this.calculatedFieldCostoMN.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldCosto_GetValue);
            // 
            // calculatedFieldCostoME
            // 
            this.calculatedFieldCostoME.DataMember = "Componente";
            this.calculatedFieldCostoME.Name = "calculatedFieldCostoME";
            this.calculatedFieldCostoME.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldCosto_GetValue);
            // 
            // calculatedFieldTotalMN
            // 
            this.calculatedFieldTotalMN.DataMember = "Componente";
            this.calculatedFieldTotalMN.Name = "calculatedFieldTotalMN";
            this.calculatedFieldTotalMN.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldTotal_GetValue);
            // 
            // calculatedFieldTotalME
            // 
            this.calculatedFieldTotalME.DataMember = "Componente";
            this.calculatedFieldTotalME.Name = "calculatedFieldTotalME";
            this.calculatedFieldTotalME.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldTotal_GetValue);
            // 
            // calculatedFieldImporteConRendimiento
            // 
            this.calculatedFieldImporteConRendimiento.DataMember = "Componente";
            this.calculatedFieldImporteConRendimiento.Name = "calculatedFieldImporteConRendimiento";
            this.calculatedFieldImporteConRendimiento.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldImporteConRendimiento_GetValue);
            // 
            // calculatedFieldImporteConRendimientoMN
            // 
            this.calculatedFieldImporteConRendimientoMN.DataMember = "Componente";
            this.calculatedFieldImporteConRendimientoMN.Name = "calculatedFieldImporteConRendimientoMN";
            this.calculatedFieldImporteConRendimientoMN.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldImporteConRendimiento_GetValue);
            // 
            // calculatedFieldImporteConRendimientoME
            // 
            this.calculatedFieldImporteConRendimientoME.DataMember = "Componente";
            this.calculatedFieldImporteConRendimientoME.Name = "calculatedFieldImporteConRendimientoME";
            this.calculatedFieldImporteConRendimientoME.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldImporteConRendimiento_GetValue);
            // 
            // calculatedFieldImporteParcial
            // 
            this.calculatedFieldImporteParcial.DataMember = "Componente";
            this.calculatedFieldImporteParcial.Name = "calculatedFieldImporteParcial";
            this.calculatedFieldImporteParcial.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldImporteParcial_GetValue);
            // 
            // calculatedFieldImporteParcialMN
            // 
            this.calculatedFieldImporteParcialMN.DataMember = "Componente";
            this.calculatedFieldImporteParcialMN.Name = "calculatedFieldImporteParcialMN";
            this.calculatedFieldImporteParcialMN.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldImporteParcial_GetValue);
            // 
            // calculatedFieldImporteParcialME
            // 
            this.calculatedFieldImporteParcialME.DataMember = "Componente";
            this.calculatedFieldImporteParcialME.Name = "calculatedFieldImporteParcialME";
            this.calculatedFieldImporteParcialME.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldImporteParcial_GetValue);
            // 
            // calculatedFieldUnidadesEjecutoras
            // 
            this.calculatedFieldUnidadesEjecutoras.DataMember = "Componente";
            this.calculatedFieldUnidadesEjecutoras.Name = "calculatedFieldUnidadesEjecutoras";
            this.calculatedFieldUnidadesEjecutoras.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldUnidadesEjecutoras_GetValue);
            // 
            // CalculateFieldRendimientoCantidad
            // 
            this.CalculateFieldRendimientoCantidad.DataMember = "Componente";
            this.CalculateFieldRendimientoCantidad.Name = "CalculateFieldRendimientoCantidad";
            this.CalculateFieldRendimientoCantidad.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.CalculateFieldRendimientoCantidad_GetValue);
            // 
            // EncabezadoDeComponente
            // 
            this.EncabezadoDeComponente.Dpi = 254F;
            this.EncabezadoDeComponente.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Oid", DevExpress.XtraReports.UI.XRColumnSortOrder.None)});
            this.EncabezadoDeComponente.HeightF = 0F;
            this.EncabezadoDeComponente.Name = "EncabezadoDeComponente";
            // 
            // PieDeComponente
            // 
            this.PieDeComponente.Dpi = 254F;
            this.PieDeComponente.HeightF = 0F;
            this.PieDeComponente.Name = "PieDeComponente";
            this.PieDeComponente.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBandPieComponente2Todos,
            this.SubBandPieComponente2MO,
            this.SubBandPieComponente2EQ});
            // 
            // ImprimirRendimientosDeEquipo
            // 
            this.ImprimirRendimientosDeEquipo.Description = "ImprimirRendimientosDeEquipo";
            this.ImprimirRendimientosDeEquipo.Name = "ImprimirRendimientosDeEquipo";
            this.ImprimirRendimientosDeEquipo.Type = typeof(bool);
            this.ImprimirRendimientosDeEquipo.ValueInfo = "True";
            this.ImprimirRendimientosDeEquipo.Visible = false;
            // 
            // ImprimirRendimientosMO
            // 
            this.ImprimirRendimientosMO.Description = "ImprimirRendimientosMO";
            this.ImprimirRendimientosMO.Name = "ImprimirRendimientosMO";
            this.ImprimirRendimientosMO.Type = typeof(bool);
            this.ImprimirRendimientosMO.ValueInfo = "True";
            this.ImprimirRendimientosMO.Visible = false;
            // 
            // calculatedFieldPorcentajeParticipacion
            // 
            this.calculatedFieldPorcentajeParticipacion.DataMember = "Componente";
            this.calculatedFieldPorcentajeParticipacion.Name = "calculatedFieldPorcentajeParticipacion";
            this.calculatedFieldPorcentajeParticipacion.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldPorcentajeParticipacion_GetValue);
            // 
            // calculatedFieldCostoBase
            // 
            this.calculatedFieldCostoBase.DataMember = "Componente";
            this.calculatedFieldCostoBase.Name = "calculatedFieldCostoBase";
            this.calculatedFieldCostoBase.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldCostoBase_GetValue);
            // 
            // calculatedFieldNoElementos
            // 
            this.calculatedFieldNoElementos.DataMember = "Componente";
            this.calculatedFieldNoElementos.Name = "calculatedFieldNoElementos";
            this.calculatedFieldNoElementos.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldNoElementos_GetValue);
            // 
            // calculatedFieldRendimiento
            // 
            this.calculatedFieldRendimiento.DataMember = "Componente";
            this.calculatedFieldRendimiento.Name = "calculatedFieldRendimiento";
            this.calculatedFieldRendimiento.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldRendimiento_GetValue);
            // 
            // calculatedFieldSalarioReal
            // 
            this.calculatedFieldSalarioReal.DataMember = "Componente";
            this.calculatedFieldSalarioReal.Name = "calculatedFieldSalarioReal";
            this.calculatedFieldSalarioReal.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldSalarioReal_GetValue);
            // 
            // calculatedFieldSalarioBase
            // 
            this.calculatedFieldSalarioBase.DataMember = "Componente";
            this.calculatedFieldSalarioBase.Name = "calculatedFieldSalarioBase";
            this.calculatedFieldSalarioBase.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldSalarioBase_GetValue);
            // 
            // calculatedFieldImportePorcentajeParticipacion
            // 
            this.calculatedFieldImportePorcentajeParticipacion.DataMember = "Componente";
            this.calculatedFieldImportePorcentajeParticipacion.Name = "calculatedFieldImportePorcentajeParticipacion";
            this.calculatedFieldImportePorcentajeParticipacion.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldImportePorcentajeParticipacion_GetValue);
            // 
            // ReporteAnalisisBasicosSistema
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
            this.calculatedFieldCantidad,
            this.calculatedFieldCosto,
            this.calculatedFieldTotal,
            this.calculatedFieldComposicion,
            this.calculatedFieldComp2Composicion,
            this.calculatedFieldComp2DefineRendimiento,
            this.calculatedFieldDefineRendimiento,
            this.calculatedFieldMaterialExplotado,
            this.calculatedFieldMaterialExplotadoMn,
            this.calculatedFieldMaterialExplotadoMe,
            this.calculatedFieldManoDeObraSalarioBase,
            this.calculatedFieldMOSalarioBaseCotizacion,
            this.calculatedFieldMOSalarioGravable,
            this.calculatedFieldComposicionR,
            this.calculatedFieldCostoMN,
            this.calculatedFieldCostoME,
            this.calculatedFieldTotalMN,
            this.calculatedFieldTotalME,
            this.calculatedFieldImporteConRendimiento,
            this.calculatedFieldImporteConRendimientoMN,
            this.calculatedFieldImporteConRendimientoME,
            this.calculatedFieldImporteParcial,
            this.calculatedFieldImporteParcialMN,
            this.calculatedFieldImporteParcialME,
            this.calculatedFieldUnidadesEjecutoras,
            this.CalculateFieldRendimientoCantidad,
            this.calculatedFieldPorcentajeParticipacion,
            this.calculatedFieldCostoBase,
            this.calculatedFieldNoElementos,
            this.calculatedFieldRendimiento,
            this.calculatedFieldSalarioReal,
            this.calculatedFieldSalarioBase,
            this.calculatedFieldImportePorcentajeParticipacion});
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
            this.SaltoPagina,
            this.ImprimirRendimientosMO,
            this.ImprimirRendimientosDeEquipo});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableRecursoPadre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
        
        

    }
}
