/*
 * Builds a DevExpress report that prints each budget line's key, unit, description, quantity, unit
 * price and total, followed by its exploded components and the overheads flagged for printing.
 * PreparaReporte explodes the whole budget once into cExplosion and then binds datosReporte. A
 * row-changed handler then refills the shared Componente and Sobrecosto lists of datosReporte for
 * each bound line, matching it to cExplosion by Oid. Calculated fields give tax amounts and the
 * overhead percentage text in three currencies through GetValue handlers, and designer expressions
 * add that tax to each unit price. For Seleccionado or Parcial ranges, the chosen ids are widened
 * with their ancestor rows before the lines are loaded.
 */
#pragma warning disable 1591

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.Text;
    using System.Linq;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Data;
    using DevExpress.XtraReports.UI;

    using Opus.BusinessDomain.Presupuesto;
    using Opus.BusinessDomain.Presupuesto.Sobrecostos;
    using Opus.BusinessDomain.Recursos;
    using Opus.Planet.AdministradorReportes.Datos;
    using Opus.Planet.AdministradorReportes.Opciones;
    using Opus.Planet.AdministradorReportes.Reportes;
    using Opus.Planet.AdministradorReportes.Services;
    using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
    using NHibernate;
    using Opus.BusinessDomain.ExplosionDeInsumos;
    using Opus.BusinessComponents.Repositories;
    using Opus.BusinessComponents.Services.ExplosionDeInsumos;
    using JalreRex.Commons.Rounding;

    /// <summary>
    /// Reporte de explosion de insumos
    /// </summary>
    public class ReporteExplosionPrecioUnitarioSistema : ReporteExplosionPrecioUnitarioBase, Jalrerex.Commons.Services.VisualReporting.IReporteSistema
    {
        /// <summary>
        /// Opciones del reporte
        /// </summary>
        public OpcionesReporteExplosionPU opciones;

        /// <summary>
        /// Lista de la exlosion de precios unitarios
        /// </summary>
        protected IList<ConceptoParaExplosion> cExplosion;

        /// <summary>
        /// Backing field for OidsList; after a Seleccionado or Parcial load it holds the chosen ids
        /// plus their ancestors, not just what the caller set.
        /// </summary>
        private IList<int> oidsList;

        /// <summary>
        /// Passed to ProcesarConceptosSegunPresentacion by ProcesaConfiguracionRecursoPadre; it
        /// must be set before PreprocesaReporte runs.
        /// </summary>
        public JalreRex.Presentation.ControlPresentation PresentacionHP;
        public System.Collections.Generic.IDictionary<string, JalreRex.Presentation.ControlPresentation> PresentacionesDesglose;
        /// <summary>
        /// Oids de los renglones
        /// </summary>
        public IList<int> OidsList
        {
            get => this.oidsList;
            set => this.oidsList = value;
        }

        /// <summary>
        /// Equivalencias utilizadas en las propiedades de campos de ordenación para el reporte sql
        /// </summary>
        public override Dictionary<string, string> EquivalenciasFieldName => null;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ReporteExplosionPrecioUnitarioSistema"/>
        /// </summary>
        public ReporteExplosionPrecioUnitarioSistema() : base()
        {
            // The list starts empty so the row handler finds no match, rather than a null list, if
            // rows change before the explosion runs.
            cExplosion = new List<ConceptoParaExplosion>();
            // The designer layout is built after the list exists, so any handler it wires already
            // has a non-null cExplosion.
            InitializeComponent();   
        }

        /// <summary>
        /// Used when the report is created inside a component container; container must not be
        /// null, because Add is called on it directly.
        /// </summary>
        public ReporteExplosionPrecioUnitarioSistema(IContainer container)
            : base()
        {
            // This has the same initialization as the default constructor; the instance is also
            // registered in the container.
            cExplosion = new List<ConceptoParaExplosion>();
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Preprocesa el reporte
        /// </summary>
        public void PreprocesaReporte()
        {
            // Decimal settings are loaded before the service is constructed, because the service
            // receives DecInfo.
            CargaDatosDecimales();
            ServicioReportesSistemaExplosionDePreciosUnitarios<ReporteModulo1Base> service = new ServicioReportesSistemaExplosionDePreciosUnitarios<ReporteModulo1Base>(this, this.opciones, this.PresentacionesDesglose["Todos"], this.DecInfo, (Jalrerex.Commons.Services.VisualReporting.ServicioTraduccionVistaAReporte)this.ServicioTraduccionBaseAReporte, this.EquivalenciasExplosion);
            // The parent resource columns are configured on the service before
            // ProcesarReporteExplosion runs, so the explosion sees that configuration.
            this.ProcesaConfiguracionRecursoPadre(service);
            service.ProcesarReporteExplosion();
        }

        /// <summary>
        /// Método que procesa la configuración del recurso padre
        /// </summary>
        /// <param name="service">Servicio de reportes del sistema de análisis de precios unitarios</param>
        protected virtual void ProcesaConfiguracionRecursoPadre(ServicioReportesSistemaExplosionDePreciosUnitarios<ReporteModulo1Base> service)
        {
            // This is virtual so derived reports can bind the parent resource to other quantity,
            // price and total columns.
            service.ProcesarConceptosSegunPresentacion(this.PresentacionHP, "FormulaCantidad", "PrecioUnitario", "Total");
        }

        /// <summary>
        /// Prepara el reporte
        /// </summary>
        public override bool PreparaReporte()
        {
            // Imprimir is a base-class parameter, also registered in this report's Parameters. It
            // is set to 0 before base preparation reads the report state.
            this.Imprimir.Value = 0;
            base.PreparaReporte();

            // This must run before rows are bound, because the row-changed handler looks up each
            // line in cExplosion.
            this.ProcesarServicioExplosion();

            // The handler runs for each bound budget line and swaps that line's components and
            // overheads into datosReporte before its bands print.
            this.DataSourceRowChanged += new DataSourceRowEventHandler(ReporteAnalisisPrecioUnitarioPorTipo_DataSourceRowChanged);
            // Every detail footer starts a new page except the first, so each line after the first
            // begins on its own page.
            PieDeDetalle.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            // This replaces the design-time type set in InitializeComponent with the filled
            // instance, so paths such as Concepto.Cantidad resolve against real rows.
            this.bindingSource.DataSource = this.datosReporte;
            return true;
        }

        /// <summary>
        /// The returned type must match the bindingSource data source type set in
        /// InitializeComponent, because the row handler casts datosReporte to it.
        /// </summary>
        protected override DatosReporteAnalisisPrecioUnitarioBase BuildDatosReporte()
        {
            return new DatosReporteExplosionPrecioUnitario();
        }

        /// <summary>
        /// Only the Seleccionado and Parcial ranges load lines by id here; every other range uses
        /// the base loading unchanged.
        /// </summary>
        protected override IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuesto()
        {
            IList<RenglonDePresupuesto> renglones = new List<RenglonDePresupuesto>();
            // Both range kinds share one path, since either one is described by the ids in
            // OidsList.
            if (opciones.RangoDeImpresion == RangoImpresion.Seleccionado || opciones.RangoDeImpresion == RangoImpresion.Parcial)
            {
                // The repository runs inside this open session; the rows it returns are attached
                // to it only until the using block ends.
                using (this.ProjectContext.WorkSpaceDataSession.OpenSession())
                {
                    // The repository is scoped to the current project session id, which is also
                    // passed again to ObtenerRenglonesPorOids.
                    NHHojaDePresupuestoRepository nhRepositorio = new NHHojaDePresupuestoRepository(this.ProjectContext.ProjectSessionId);

                    // Selected or Partial ranges also pull in the hierarchy rows above each chosen
                    // line, so every printed line keeps its parent rows. OidsList must already be
                    // set here, because ToArray runs before any null check.
                    var renglonesDto = nhRepositorio.ObtenerIdsJerarquiaSuperior(OidsList.ToArray());
                    // Example: OidsList [10] and ancestors with ids 4 and 1 give nuevosOids [4,
                    // 1]. The union is [10, 4, 1], and an ancestor id that was also chosen still
                    // appears once.
                    var nuevosOids = renglonesDto.Select(r => r.RenglonDePresupuestoId).ToList();
                    // Union keeps each id once, so a line that is both chosen and an ancestor of
                    // another is not loaded twice.
                    OidsList = OidsList.Union(nuevosOids).ToList();
                    if (OidsList != null)
                    {
                        // The loaded lines follow the widened id list, so parents print alongside
                        // the lines the user picked.
                        renglones = nhRepositorio.ObtenerRenglonesPorOids(ProjectContext.ProjectSessionId, OidsList);
                    }
                }
            }
            else
            {
                // The base decides which lines to load for all the other ranges.
                renglones = base.ObtenerRenglonesDePresupuesto();
            }
            return renglones;
        }

        /// <summary>
        /// Virtual, so derived reports can replace the explosion. Whatever they store in cExplosion
        /// is matched by the row handler against each budget line's Oid.
        /// </summary>
        protected virtual void ProcesarServicioExplosion()
        {
            using(var session = this.ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // The explosion stops at the RecursoMaterial level.
                var parametrosDeExplosion = new ParametrosDeExplosionArgs(NivelDeExplosion.RecursoMaterial, null);
                // The service works on the current project session, the same one the repository
                // uses when loading lines.
                var servicioExplosion = new ServicioExplosionPorConcepto(this.ProjectContext.ProjectSessionId, parametrosDeExplosion);
                // The whole budget is exploded down to material resources once per preparation,
                // rather than once per printed row.
                cExplosion = servicioExplosion.ExplotarConceptos(new List<int>(), true, true);
            }
        }        

        /// <summary>
        /// Both detail lists belong to datosReporte and are reused for every line. That is why they
        /// are emptied on each call before the current line's data is added.
        /// </summary>
        private void ReporteAnalisisPrecioUnitarioPorTipo_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            using (ISession session = this.ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // The cast assumes each current row of the main band is a budget line; a null row
                // skips all loading.
                RenglonDePresupuesto ren = (RenglonDePresupuesto)GetCurrentRow();
                ((DatosReporteExplosionPrecioUnitario)this.datosReporte).Componente.Clear();
                // Clearing happens before the null checks, so a line without a concept prints no
                // components or overheads left over from the previous line.
                this.datosReporte.Sobrecosto.Clear();
                if (ren != null && ren.Concepto != null)
                {
                    // LockMode.None reattaches the row and its concept to this new session without
                    // a version check. That lets the lazy Sobrecostos collection load even though
                    // the rows came from an earlier session.
                    session.Lock(ren, LockMode.None);
                    session.Lock(ren.Concepto, LockMode.None);

                    // The collection must be loaded before the session is disposed at the end of
                    // the using block, or reading it below would fail.
                    NHibernateUtil.Initialize(ren.Sobrecostos);

                    // The explosion result is matched to the current row by Oid. If there is no
                    // match or no details, the component list stays empty and that section prints
                    // no rows.
                    var conceptoActual = cExplosion.FirstOrDefault(r => r.Oid == ren.Oid);
                    if (conceptoActual != null && conceptoActual.DetallesExplosionables != null)
                    {
                        ((DatosReporteExplosionPrecioUnitario)this.datosReporte).Componente.AddRange(conceptoActual.DetallesExplosionables);
                    }
                    // Only overheads flagged SeImprime reach the report.
                    this.datosReporte.Sobrecosto.AddRange(ren.Sobrecostos.Cast<Sobrecosto>().Where(s => s.SeImprime).ToList());
                }
            }
        }

        /// <summary>
        /// Tax is a percentage of either the exploded material cost or the full unit price,
        /// depending on ImpuesTipo, rounded to the Costos precision. Example: PorcentajeImpuesto 16
        /// on a unit price of 250 gives 40.
        /// </summary>
        private void ImporteImpuesto_GetValue(object sender, GetValueEventArgs e)
        {
            // e.Row is cast straight to a budget line. ren.Concepto.Matriz is read only when the
            // Materiales option is chosen.
            var ren = (RenglonDePresupuesto)e.Row;
            if (opciones.ImpuestoTipo == TipoImpuesto.Materiales)
            {
                // Example with the Materiales option: PorcentajeImpuesto 16 on MaterialExplotado
                // 80 gives 12.8 before rounding to the Costos precision.
                e.Value = ((datosReporte.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100) * ren.Concepto.Matriz.MaterialExplotado)
                    .Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.Costos);                
            }
            else
            {
                e.Value = ((datosReporte.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100) * ren.PrecioUnitario)
                    .Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.Costos);
            }
        }

        /// <summary>
        /// This is the same rule as ImporteImpuesto, applied to the foreign-currency amounts.
        /// </summary>
        private void ImporteImpuestoME_GetValue(object sender, GetValueEventArgs e)
        {
            // ImportePUeImpuestoME adds this value to PrecioUnitarioMonedaExtranjera, so both
            // amounts come from the same row and currency.
            var ren = (RenglonDePresupuesto)e.Row;
            if (opciones.ImpuestoTipo == TipoImpuesto.Materiales)
            {
                e.Value = ((datosReporte.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100) * ren.Concepto.Matriz.MaterialExplotadoMe)
                    .Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.Costos);
            }
            else
            {
                e.Value = ((datosReporte.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100) * ren.PrecioUnitarioMonedaExtranjera)
                    .Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.Costos);
            }
        }

        /// <summary>
        /// This is the same rule as ImporteImpuesto, applied to the national-currency amounts.
        /// </summary>
        private void ImporteImpuestoMN_GetValue(object sender, GetValueEventArgs e)
        {
            // ImportePUeImpuestoMN adds this value to PrecioUnitarioMonedaNacional. Rounding still
            // uses the Costos precision, as in the other two currencies.
            var ren = (RenglonDePresupuesto)e.Row;
            if(opciones.ImpuestoTipo == TipoImpuesto.Materiales)
            {
                e.Value = ((datosReporte.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100) * ren.Concepto.Matriz.MaterialExplotadoMn)
                    .Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.Costos);
            }
            else
            {
                e.Value = ((datosReporte.Proyecto.ConfiguracionDeCalculos.PorcentajeImpuesto / 100) * ren.PrecioUnitarioMonedaNacional)
                    .Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.Costos);
            }
        }

        /// <summary>
        /// The value comes from DetailReport's current row, which iterates the Componente list
        /// filled by the row handler, not from e.Row.
        /// </summary>
        private void calculatedFieldComposicion_GetValue(object sender, GetValueEventArgs e)
        {
            // Labour resources print "H" and auxiliary resources print "+". Any other resource
            // prints empty. When there is no current row or resource, the value is left unset.
            DetalleExplosionConcepto explosion = (DetalleExplosionConcepto)DetailReport.GetCurrentRow();
            if(explosion != null && explosion.Recurso != null)
            {
                if (explosion.Recurso.Tipo == TipoDeRecurso.ManoDeObra)
                {
                    e.Value = "H";
                }
                else
                {
                    // The auxiliary check only applies to resources that are not labour, so a
                    // labour resource that is also auxiliary still prints "H".
                    e.Value = explosion.Recurso.Composicion == ComposicionDeRecurso.Auxiliar ? "+" : string.Empty;
                }
            }
        }

        /// <summary>
        /// The value comes from DetailReport1's current row, an item of the Sobrecosto list that
        /// the row handler filters to SeImprime overheads.
        /// </summary>
        private void calculatedFieldPorcentaje_GetValue(object sender, GetValueEventArgs e)
        {
            var sobrecosto = (Sobrecosto)DetailReport1.GetCurrentRow();
            // Only percentage-of-price overheads get text, rounded to the FactoresSobrecostos
            // precision, for example "12.5%". Other types leave the value unset.
            if (sobrecosto.Tipo == TipoSobrecosto.PorcentajeDePrecio)
            {
                // Interpolation formats the rounded number with the current culture, so the
                // decimal separator shown follows that culture.
                e.Value = $"{sobrecosto.ValorMo.Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.FactoresSobrecostos)}%";
            }
        }

        /// <summary>
        /// This follows the same rule as calculatedFieldPorcentaje, using the foreign-currency
        /// value.
        /// </summary>
        private void calculatedFieldPorcentajeME_GetValue(object sender, GetValueEventArgs e)
        {
            // Precision and type filtering match calculatedFieldPorcentaje; only the source value
            // changes to ValorMe.
            var sobrecosto = (Sobrecosto)DetailReport1.GetCurrentRow();
            if (sobrecosto.Tipo == TipoSobrecosto.PorcentajeDePrecio)
            {
                e.Value = $"{sobrecosto.ValorMe.Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.FactoresSobrecostos)}%";
            }
        }

        /// <summary>
        /// This follows the same rule as calculatedFieldPorcentaje, using the national-currency
        /// value.
        /// </summary>
        private void calculatedFieldPorcentajeMN_GetValue(object sender, GetValueEventArgs e)
        {
            // Precision and type filtering match calculatedFieldPorcentaje; only the source value
            // changes to ValorMn.
            var sobrecosto = (Sobrecosto)DetailReport1.GetCurrentRow();
            if (sobrecosto.Tipo == TipoSobrecosto.PorcentajeDePrecio)
            {
                e.Value = $"{sobrecosto.ValorMn.Precision((int)datosReporte.Proyecto.ConfiguracionDeCalculos.FactoresSobrecostos)}%";
            }
        }

       protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Detalle holds the parent table. Its right-hand cell nests a second table with the
        /// quantity, unit price and total. Calculated fields bind to the Concepto, Componente or
        /// Sobrecosto members, and the two new parameters are appended after the base parameters.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReporteExplosionPrecioUnitarioSistema));
            this.SaltoPagina = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirSeccionVacia = new DevExpress.XtraReports.Parameters.Parameter();
            this.cellCantidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.ImporteImpuesto = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePUeImpuesto = new DevExpress.XtraReports.UI.CalculatedField();
            this.DetailReportReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrTableRecursoPadre = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitClave = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellClave = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTitUnidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellUnidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellDescripcion = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellConTable = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableValoresRecursoPadre = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitCantidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitPrecioUnitario = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellPrecioUnitario = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.calculatedFieldTipo = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldComposicion = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldPorcentaje = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldPorcentajeMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldPorcentajeME = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImporteImpuestoMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImporteImpuestoME = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePUeImpuestoMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePUeImpuestoME = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableRecursoPadre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableValoresRecursoPadre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailReportReportHeader});
            this.DetailReport.Controls.SetChildIndex(this.DetailReportReportHeader, 0);
            this.DetailReport.Controls.SetChildIndex(this.PieDeTipo, 0);
            this.DetailReport.Controls.SetChildIndex(this.EncabezadoDeTipo, 0);
            this.DetailReport.Controls.SetChildIndex(this.Componente, 0);
            // 
            // EncabezadoDeTipo
            // 
            this.EncabezadoDeTipo.HeightF = 4.479136F;
            // 
            // Componente
            // 
            this.Componente.HeightF = 0F;
            // 
            // PieDeTipo
            // 
            this.PieDeTipo.HeightF = 4.479136F;
            // 
            // EncabezadoDeSobrecostos
            // 
            this.EncabezadoDeSobrecostos.HeightF = 0F;
            // 
            // Sobrecosto
            // 
            this.Sobrecosto.HeightF = 0F;
            // 
            // PieDeSobrecostos
            // 
            this.PieDeSobrecostos.HeightF = 0F;
            // 
            // PieDeDetalle
            // 
            this.PieDeDetalle.HeightF = 0F;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteExplosionPrecioUnitario);
            // 
            // Detalle
            // 
            this.Detalle.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableRecursoPadre});
            this.Detalle.Expanded = false;
            this.Detalle.HeightF = 50.08335F;
            // 
            // SaltoPagina
            // 
            this.SaltoPagina.Description = "Forzar salto de página";
            this.SaltoPagina.Name = "SaltoPagina";
            this.SaltoPagina.Type = typeof(bool);
            this.SaltoPagina.ValueInfo = "False";
            // 
            // ImprimirSeccionVacia
            // 
            this.ImprimirSeccionVacia.Description = "Imprimir secciones que no contengan datos";
            this.ImprimirSeccionVacia.Name = "ImprimirSeccionVacia";
            this.ImprimirSeccionVacia.Type = typeof(bool);
            this.ImprimirSeccionVacia.ValueInfo = "False";
            // 
            // cellCantidad
            // 
            this.cellCantidad.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.Cantidad")});
            this.cellCantidad.Dpi = 254F;
            this.cellCantidad.Name = "cellCantidad";
            this.cellCantidad.StylePriority.UseTextAlignment = false;
            this.cellCantidad.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellCantidad.Weight = 1.4999997711183388D;
            // 
            // ImporteImpuesto
            // 
            this.ImporteImpuesto.DataMember = "Concepto";
            this.ImporteImpuesto.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImporteImpuesto.Name = "ImporteImpuesto";
            this.ImporteImpuesto.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.ImporteImpuesto_GetValue);
            // 
            // ImportePUeImpuesto
            // 
            this.ImportePUeImpuesto.DataMember = "Concepto";
            this.ImportePUeImpuesto.Expression = "([PrecioUnitario]+[ImporteImpuesto])";
            this.ImportePUeImpuesto.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImportePUeImpuesto.Name = "ImportePUeImpuesto";
            // 
            // DetailReportReportHeader
            // 
            this.DetailReportReportHeader.Dpi = 254F;
            this.DetailReportReportHeader.HeightF = 0F;
            this.DetailReportReportHeader.Name = "DetailReportReportHeader";
            // 
            // xrTableRecursoPadre
            // 
            this.xrTableRecursoPadre.BorderWidth = 0F;
            this.xrTableRecursoPadre.Dpi = 254F;
            this.xrTableRecursoPadre.LocationFloat = new DevExpress.Utils.PointFloat(2.645794F, 0F);
            this.xrTableRecursoPadre.Name = "xrTableRecursoPadre";
            this.xrTableRecursoPadre.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow2});
            this.xrTableRecursoPadre.SizeF = new System.Drawing.SizeF(1650.894F, 114.6173F);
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
            this.cellClave.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.ClaveDeRenglon")});
            this.cellClave.Dpi = 254F;
            this.cellClave.Name = "cellClave";
            this.cellClave.Weight = 1.855759723663944D;
            // 
            // cellTitUnidad
            // 
            this.cellTitUnidad.Dpi = 254F;
            this.cellTitUnidad.Name = "cellTitUnidad";
            this.cellTitUnidad.Text = "Unidad:";
            this.cellTitUnidad.Weight = 0.46156845465426627D;
            // 
            // cellUnidad
            // 
            this.cellUnidad.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.Unidad.Oid")});
            this.cellUnidad.Dpi = 254F;
            this.cellUnidad.Name = "cellUnidad";
            this.cellUnidad.StylePriority.UseTextAlignment = false;
            this.cellUnidad.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellUnidad.Weight = 0.4615679264315868D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellDescripcion,
            this.cellConTable});
            this.xrTableRow2.Dpi = 254F;
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // cellDescripcion
            // 
            this.cellDescripcion.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.Descripcion")});
            this.cellDescripcion.Dpi = 254F;
            this.cellDescripcion.Name = "cellDescripcion";
            this.cellDescripcion.Weight = 2.076863278503976D;
            // 
            // cellConTable
            // 
            this.cellConTable.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableValoresRecursoPadre});
            this.cellConTable.Dpi = 254F;
            this.cellConTable.Name = "cellConTable";
            this.cellConTable.Weight = 0.9231367214960243D;
            // 
            // xrTableValoresRecursoPadre
            // 
            this.xrTableValoresRecursoPadre.Dpi = 254F;
            this.xrTableValoresRecursoPadre.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableValoresRecursoPadre.Name = "xrTableValoresRecursoPadre";
            this.xrTableValoresRecursoPadre.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3,
            this.xrTableRow4,
            this.xrTableRow5});
            this.xrTableValoresRecursoPadre.SizeF = new System.Drawing.SizeF(508.0005F, 177.2708F);
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitCantidad,
            this.cellCantidad});
            this.xrTableRow3.Dpi = 254F;
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // cellTitCantidad
            // 
            this.cellTitCantidad.Dpi = 254F;
            this.cellTitCantidad.Name = "cellTitCantidad";
            this.cellTitCantidad.Text = "Cantidad:";
            this.cellTitCantidad.Weight = 1.5000002288816612D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitPrecioUnitario,
            this.cellPrecioUnitario});
            this.xrTableRow4.Dpi = 254F;
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // cellTitPrecioUnitario
            // 
            this.cellTitPrecioUnitario.Dpi = 254F;
            this.cellTitPrecioUnitario.Name = "cellTitPrecioUnitario";
            this.cellTitPrecioUnitario.Text = "Precio unitario:";
            this.cellTitPrecioUnitario.Weight = 1.5000002288816612D;
            // 
            // cellPrecioUnitario
            // 
            this.cellPrecioUnitario.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.PrecioUnitario")});
            this.cellPrecioUnitario.Dpi = 254F;
            this.cellPrecioUnitario.Name = "cellPrecioUnitario";
            this.cellPrecioUnitario.StylePriority.UseTextAlignment = false;
            this.cellPrecioUnitario.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellPrecioUnitario.Weight = 1.4999997711183388D;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitTotal,
            this.cellTotal});
            this.xrTableRow5.Dpi = 254F;
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;
            // 
            // cellTitTotal
            // 
            this.cellTitTotal.Dpi = 254F;
            this.cellTitTotal.Name = "cellTitTotal";
            this.cellTitTotal.Text = "Total:";
            this.cellTitTotal.Weight = 1.5000002288816612D;
            // 
            // cellTotal
            // 
            this.cellTotal.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.Total")});
            this.cellTotal.Dpi = 254F;
            this.cellTotal.Name = "cellTotal";
            this.cellTotal.StylePriority.UseTextAlignment = false;
            this.cellTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellTotal.Weight = 1.4999997711183388D;
            // 
            // calculatedFieldTipo
            // 
            this.calculatedFieldTipo.DataMember = "Componente";
            this.calculatedFieldTipo.Expression = resources.GetString("calculatedFieldTipo.Expression");
            this.calculatedFieldTipo.Name = "calculatedFieldTipo";
            // 
            // calculatedFieldComposicion
            // 
            this.calculatedFieldComposicion.DataMember = "Componente";
            this.calculatedFieldComposicion.Name = "calculatedFieldComposicion";
            this.calculatedFieldComposicion.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldComposicion_GetValue);
            // 
            // calculatedFieldPorcentaje
            // 
            this.calculatedFieldPorcentaje.DataMember = "Sobrecosto";
            this.calculatedFieldPorcentaje.Name = "calculatedFieldPorcentaje";
            this.calculatedFieldPorcentaje.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldPorcentaje_GetValue);
            // 
            // calculatedFieldPorcentajeMN
            // 
            this.calculatedFieldPorcentajeMN.DataMember = "Sobrecosto";
            this.calculatedFieldPorcentajeMN.Name = "calculatedFieldPorcentajeMN";
            this.calculatedFieldPorcentajeMN.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldPorcentajeMN_GetValue);
            // 
            // calculatedFieldPorcentajeME
            // 
            this.calculatedFieldPorcentajeME.DataMember = "Sobrecosto";
            this.calculatedFieldPorcentajeME.Name = "calculatedFieldPorcentajeME";
            this.calculatedFieldPorcentajeME.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldPorcentajeME_GetValue);
            // 
            // ImporteImpuestoMN
            // 
            this.ImporteImpuestoMN.DataMember = "Concepto";
            this.ImporteImpuestoMN.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImporteImpuestoMN.Name = "ImporteImpuestoMN";
            this.ImporteImpuestoMN.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.ImporteImpuestoMN_GetValue);
            // 
            // ImporteImpuestoME
            // 
            this.ImporteImpuestoME.DataMember = "Concepto";
            this.ImporteImpuestoME.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImporteImpuestoME.Name = "ImporteImpuestoME";
            this.ImporteImpuestoME.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.ImporteImpuestoME_GetValue);
            // 
            // ImportePUeImpuestoMN
            // 
            this.ImportePUeImpuestoMN.DataMember = "Concepto";
            this.ImportePUeImpuestoMN.Expression = "([PrecioUnitarioMonedaNacional]+[ImporteImpuestoMN])";
            this.ImportePUeImpuestoMN.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImportePUeImpuestoMN.Name = "ImportePUeImpuestoMN";
            // 
            // ImportePUeImpuestoME
            // 
            this.ImportePUeImpuestoME.DataMember = "Concepto";
            this.ImportePUeImpuestoME.Expression = "([PrecioUnitarioMonedaExtranjera]+[ImporteImpuestoME])";
            this.ImportePUeImpuestoME.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImportePUeImpuestoME.Name = "ImportePUeImpuestoME";
            // 
            // ReporteExplosionPrecioUnitarioSistema
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport,
            this.DetailReport1,
            this.EncabezadoDeDetalle,
            this.PieDeDetalle});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.Porcentaje,
            this.PorcentajeMn,
            this.PorcentajeMe,
            this.Resultado,
            this.ResultadoMN,
            this.ResultadoME,
            this.ImporteParcial,
            this.ImporteImpuesto,
            this.ImporteImpuestoMN,
            this.ImporteImpuestoME,
            this.ImportePUeImpuesto,
            this.ImportePUeImpuestoMN,
            this.ImportePUeImpuestoME,
            this.calculatedFieldTipo,
            this.calculatedFieldComposicion,
            this.calculatedFieldPorcentaje,
            this.calculatedFieldPorcentajeMN,
            this.calculatedFieldPorcentajeME});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Imprimir,
            this.ClaveInicial,
            this.ClaveFinal,
            this.ConsolidarMatrices,
            this.OrdenDeConsolidado,
            this.ImprimirSeccionVacia,
            this.SaltoPagina});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableRecursoPadre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableValoresRecursoPadre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        
        #region DESIGNER

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A boolean report parameter whose initial value is False, set in InitializeComponent.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter SaltoPagina;
        /// <summary>
        /// A boolean report parameter whose initial value is False, registered after SaltoPagina's
        /// base neighbours in Parameters.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ImprimirSeccionVacia;

        /// <summary>
        /// Protected, so derived reports can reach it; it is bound to Concepto.Cantidad inside the
        /// nested values table.
        /// </summary>
        protected DevExpress.XtraReports.UI.XRTableCell cellCantidad;
        
        /// <summary>
        /// Its value comes from ImporteImpuesto_GetValue. The ImportePUeImpuesto expression refers
        /// to it by the name "ImporteImpuesto", so renaming it breaks that expression.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField ImporteImpuesto;
        /// <summary>
        /// The expression sums PrecioUnitario and ImporteImpuesto for each Concepto row, giving the
        /// unit price including tax.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField ImportePUeImpuesto;

        /// <summary>
        /// Tipo de banda
        /// </summary>
        public enum TipoDeBanda
        {
            /// <summary>
            /// Encabezado
            /// </summary>
            Encabezado,
            /// <summary>
            /// Detalle
            /// </summary>
            Detalle,
            /// <summary>
            /// Pie
            /// </summary>
            Pie
        }

        /// <summary>
        /// A zero-height header band added to DetailReport and placed first among its children.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand DetailReportReportHeader;
        /// <summary>
        /// Public; its two rows hold the key and unit cells, then the description beside the nested
        /// values table.
        /// </summary>
        public DevExpress.XtraReports.UI.XRTable xrTableRecursoPadre;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell cellTitClave;
        protected DevExpress.XtraReports.UI.XRTableCell cellClave;
        private DevExpress.XtraReports.UI.XRTableCell cellTitUnidad;
        protected DevExpress.XtraReports.UI.XRTableCell cellUnidad;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        protected DevExpress.XtraReports.UI.XRTableCell cellDescripcion;
        private DevExpress.XtraReports.UI.XRTableCell cellConTable;
        /// <summary>
        /// This table is nested inside cellConTable, so it moves with the parent table in the
        /// Detalle band.
        /// </summary>
        public DevExpress.XtraReports.UI.XRTable xrTableValoresRecursoPadre;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell cellTitCantidad;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell cellTitPrecioUnitario;
        protected DevExpress.XtraReports.UI.XRTableCell cellPrecioUnitario;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell cellTitTotal;
        protected DevExpress.XtraReports.UI.XRTableCell cellTotal;
        /// <summary>
        /// Its expression is read from the class resources under "calculatedFieldTipo.Expression"
        /// rather than written inline.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField calculatedFieldTipo;
        private DevExpress.XtraReports.UI.CalculatedField calculatedFieldComposicion;
        private DevExpress.XtraReports.UI.CalculatedField calculatedFieldPorcentaje;
        private DevExpress.XtraReports.UI.CalculatedField calculatedFieldPorcentajeMN;
        private DevExpress.XtraReports.UI.CalculatedField calculatedFieldPorcentajeME;

        /// <summary>
        /// The ImportePUeImpuestoMN expression refers to this field by name, so the two names must
        /// stay in step.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField ImporteImpuestoMN;
        /// <summary>
        /// The ImportePUeImpuestoME expression refers to this field by name, so the two names must
        /// stay in step.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField ImporteImpuestoME;
        protected DevExpress.XtraReports.UI.CalculatedField ImportePUeImpuestoMN;
        protected DevExpress.XtraReports.UI.CalculatedField ImportePUeImpuestoME;

        #endregion
    }
}
