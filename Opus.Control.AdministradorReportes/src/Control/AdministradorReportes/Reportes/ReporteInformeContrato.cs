/*
 * Builds a printed report of one payable estimate of a contract together with the contract's
 * account status, both chosen through report parameters. PreparaReporte loads the contract and the
 * estimate by their Clave and fetches the estimate's Avance rows. It filters those rows by the
 * ParamAmbito scope and adds the ancestor plan rows found by a recursive SQL query. It then passes
 * the tasks to the WBS service and binds the advances, sorted by WBS, through datosReporte. The
 * two calculated-field handlers read datosReporte.Contrato and datosReporte.Estimacion when the
 * report prints, so they depend on PreparaReporte having filled them first. The contract lookup
 * lists only Obra and ServicioRelacionadoConLaObraPublica contracts, and picking a contract
 * reloads the estimate lookup.
 */
using System;
using System.Collections.Generic;
using Opus.Control.AdministradorReportes;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Domain;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using DevExpress.XtraEditors.Controls;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Opus.Control.Domain;
using Opus.Control.AdministradorReportes.Datos;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Linq;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Reporte estimación con estado de cuenta")]
    public class ReporteInformeContrato : ReporteModulo2Base
    {
        #region Campos Privados
        /// <summary>
        /// Single data object behind bindingSource: PreparaReporte fills its Contrato, Estimacion
        /// and Avance, and the calculated fields read the first two.
        /// </summary>
        private DatosReporteInformeContrato datosReporte;
        #endregion

        #region Constructores

        public ReporteInformeContrato()
        {
            InitializeComponent();
            // Both constructors create the data holder, so PreparaReporte and the calculated
            // fields never find datosReporte null.
            datosReporte = new DatosReporteInformeContrato();
        }

        /// <summary>
        /// Necesario para el designer.
        /// </summary>
        public ReporteInformeContrato(IContainer container)
        {
            // Registering with the container makes the report get disposed along with it.
            container.Add(this);

            InitializeComponent();
            datosReporte = new DatosReporteInformeContrato();
        }
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Returns false when the parameters match no contract or no estimate, leaving
        /// bindingSource as it was; otherwise fills datosReporte and returns true.
        /// </summary>
        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            CargaDatosProyecto(datosReporte);
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // The contract and estimate lookups open their own sessions; this outer session is
                // used only for the Avance rows and the parent tasks.
                datosReporte.Contrato = GetContratoSeleccionado();

                if (datosReporte.Contrato == null)
                    return false;

                datosReporte.Estimacion = GetEstimacionSeleccionada();

                if (datosReporte.Estimacion == null)
                    return false;

                // Loads every Avance row whose EntidadPadre is the selected estimate.
                var avances = session
                                .CreateCriteria<Avance>()
                                .Add(Restrictions.Eq("EntidadPadre", datosReporte.Estimacion))
                                .List<Avance>();

                
                AmbitoEstimacion ambito = (AmbitoEstimacion )ParamAmbito.Value;

                avances = avances.Where(a => {
                    if(ambito!= AmbitoEstimacion.Todos)
                        return (ambito == AmbitoEstimacion.ConAvanceEnLaEstimacion
                            && a.Ejecutado != 0)
                            || (ambito == AmbitoEstimacion.ConAvanceAcumulado
                            && a.EjecutadoAnteriorAcumulado + a.Ejecutado != 0);
                    return true;
                }).ToList();

                // With no remaining advances the WBS service is skipped and Avance ends up as an
                // empty list.
                if (avances.Count > 0)
                {
                    var tareas = avances.Select(a => a.Tarea).ToList();
                    var ids = tareas.Select(t => t.Id).ToList();

                    // The query returns only Id, Nivel and Tipo, so the full Tarea entities for
                    // those ids are loaded next.
                    var tre = ObtenerIdsJerarquiaSuperior(ids);
                    var ide = tre.Select(d => d.Id).ToList();

                    var renglonesPadres = session.CreateCriteria<Tarea>()
                                .Add(Restrictions.In("Id", ide.ToArray()))
                                .List<Tarea>();

                    // Ancestors are appended so the WBS service receives the grouping rows above
                    // each task, not only the tasks that have advances.
                    tareas.AddRange(renglonesPadres);

                    // The service gets this report, the DetailReport band, the combined task list
                    // and a LeftIndex selector, and processes the band in the next call.
                    var servicioReporteWBS = new ServicioReportesWBS<Tarea, int, TipoRenglon>
                        (this, DetailReport, "Tarea.", "Tarea.", "RenglonPadre", "Agrupador", tareas, r => r.LeftIndex, TipoRenglon.Tarea, false);

                    servicioReporteWBS.ProcesaReporteConWBS();
                }
                // Empties the list bound by an earlier run before it is replaced.
                if (datosReporte.Avance != null)
                    datosReporte.Avance.Clear();

                EncabezadoDeAvance.Level = 100; //no lo muestra
                // Rows are bound in the order of their task's WBS value.
                var avancesReport = avances
                                       .OrderBy(a => a.Tarea.WBS)
                                       .ToList();
                datosReporte.Avance = avancesReport;
            }
            // Reached only on success, so the early false returns never rebind the report.
            bindingSource.DataSource = datosReporte;
            return true;
        }

        #endregion

        #region Metodos Privados

        /// <summary>
        /// Returns null when the Contrato parameter is absent or has no value. Otherwise it matches
        /// the value's text against Clave, and UniqueResult fails if more than one contract shares
        /// that Clave.
        /// </summary>
        private Contrato GetContratoSeleccionado()
        {
            if (Parameters["Contrato"] == null || Parameters["Contrato"].Value == null)
                return null;

            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                return  session
                                .CreateCriteria<Contrato>()
                                .Add(Restrictions.Eq("Clave", Parameters["Contrato"].Value.ToString()))
                                .UniqueResult<Contrato>();
            }
        }

        private EstimacionPorPagar GetEstimacionSeleccionada()
        {
            // A null value means no estimate was chosen; otherwise the estimate is looked up by
            // the text of the value as its Clave.
            if (Parameters["Estimacion"].Value == null)
            {
                return null;
            }

            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                return session
                                .CreateCriteria<EstimacionPorPagar>()
                                .Add(Restrictions.Eq("Clave", Parameters["Estimacion"].Value.ToString()))
                                .UniqueResult<EstimacionPorPagar>();
            }
        }

        /// <summary>
        /// ImporteEjercidoNeto is the TotalAPagarConImpuesto of the contract's estimates with an Id
        /// below the selected one, plus the MontoNeto of granted anticipo components with an Id
        /// below it. For example, earlier estimates of 100 and 200 plus a granted anticipo of 50
        /// give 350.
        /// </summary>
        private void calculatedFieldImporteEjercidoNeto_GetValue(object sender, GetValueEventArgs e)
        {
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {

                var q = session.Query<EstimacionPorPagar>();
                // ToList runs the filter in the database and sums in memory; the nullable cast
                // turns an empty sum into null, which becomes 0.
                var q2 = q.Where(r => r.Contrato == datosReporte.Contrato && r.Id < datosReporte.Estimacion.Id).ToList().Sum(r => (decimal?)r.TotalAPagarConImpuesto) ?? 0;

                var a = datosReporte.Contrato.ComponentesAnticipo.Where(r => r.Id < datosReporte.Estimacion.Id && r.EstadoAnticipo == EstadoAnticipo.Otorgado).Sum(r => (decimal?)r.MontoNeto) ?? 0;

                e.Value = q2 + a;
            }
        }

        /// <summary>
        /// PagadoAnterior adds three sums, each limited to Ids below the selected estimate's Id:
        /// paid Pago amounts on the contract, MontoPagado of the contract's estimates, and
        /// MontoPagado of granted anticipo components. For example, 30 + 70 + 20 gives 120.
        /// </summary>
        private void calculatedFieldPagadoAnterior_GetValue(object sender, GetValueEventArgs e)
        {
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {

                var q = session.Query<Pago>()
                                .Where(p => p.DocumentoPagado == datosReporte.Contrato
                                    && p.Id < datosReporte.Estimacion.Id
                                    && (p.EstadoPago == EstadoPago.Pagado)).Sum(p => (decimal?)p.Importe) ?? 0;

                // All estimates of the contract are loaded, and the Id filter runs in memory after
                // ToList.
                var q2 = session.Query<EstimacionPorPagar>()
                                .Where(r => r.Contrato == datosReporte.Contrato)
                                .ToList()
                                .Where(r => r.Id < datosReporte.Estimacion.Id)
                                .Sum(r => (decimal?)r.MontoPagado) ?? 0;

                var a = datosReporte.Contrato.ComponentesAnticipo.Where(r => r.Id < datosReporte.Estimacion.Id && r.EstadoAnticipo == EstadoAnticipo.Otorgado).Sum(r => (decimal?)r.MontoPagado) ?? 0;

                e.Value = q + q2 + a;
            }
        }

        /// <summary>
        /// The recursive CTE starts at each given row's parent and climbs through PadreId, then
        /// returns the distinct ancestors with Nivel &gt;= 0. For task 9 with parent 5 and
        /// grandparent 1, it returns 5 and 1 when both have a nonnegative Nivel. The given rows
        /// appear only if one is an ancestor of another.
        /// </summary>
        public IList<TareaDto> ObtenerIdsJerarquiaSuperior(IList<int> oids)
        {
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                return session.CreateSQLQuery(@"with RenglonesPadres(Id, Nivel, Tipo, PadreId) as
                    (
                        select rp.Id, rp.Nivel, rp.Tipo, rp.PadreId from
                        PlanDeEjecucion r
                        inner join PlanDeEjecucion rp on rp.Id = r.PadreId
                        where r.Id in (:oids)
                        union all
                        select rp.Id, rp.Nivel, rp.Tipo, rp.PadreId from
                        RenglonesPadres rr
                        inner join PlanDeEjecucion rp on rp.Id = rr.PadreId
                    ) 
                    select distinct Id, Nivel, Tipo from RenglonesPadres where Nivel >= 0")
                         .AddScalar("Id", NHibernate.NHibernateUtil.Int32)
                         .AddScalar("Nivel", NHibernate.NHibernateUtil.Int32)
                         .AddScalar("Tipo", NHibernate.NHibernateUtil.Int32)
                         .SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(TareaDto)))
                         .SetParameterList("oids", oids)
                         .List<TareaDto>();
            }
        }
        /// <summary>
        /// Defines the columns each parameter's lookup shows; any other parameter name gets an
        /// empty list.
        /// </summary>
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            List<LookUpColumnInfo> lookUpColumns = new List<LookUpColumnInfo>();
            switch (parameterName)
            {
                case "Contrato":
                    lookUpColumns.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                    lookUpColumns.Add(new LookUpColumnInfo("Descripcion", 0, "Descripcion"));
                    lookUpColumns.Add(new LookUpColumnInfo("TipoContrato", 0, "Tipo"));
                    break;
                case "Estimacion":
                    lookUpColumns.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                    lookUpColumns.Add(new LookUpColumnInfo("ContratoClave", 0, "Contrato"));
                    lookUpColumns.Add(new LookUpColumnInfo("ContratistaNombre", 0, "ContratistaNombre"));
                    break;
            }
            return lookUpColumns;
        }

        protected override object GetParameterDataSource(string parameterName)
        {
            // Without a project context, it takes one from the selected controller in the IoC
            // container and returns null when none is selected.
            if (ProjectContext == null)
            {
                var containerController = Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<JalreRex.Gui.ControllerContainer>();
                ProjectContext = containerController.GetSelectedController() == null ? null : containerController.GetSelectedController().ProjectContext;
                if (ProjectContext == null)
                    return null;
            }

            // Only Contrato gets its data here; the estimate lookup is filled when the contract
            // changes.
            switch (parameterName)
            {
                case "Contrato":
                using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
                {
                    var filters = Restrictions.Or(
                            Restrictions.Eq("TipoContrato", TipoContrato.Obra),
                            Restrictions.Eq("TipoContrato", TipoContrato.ServicioRelacionadoConLaObraPublica));
                    return session.CreateCriteria<Contrato>()
                            .Add(filters)
                            .List<Contrato>();
                }
                default:
                    return null;
            }
        }

        protected override void LookUpEditEditValueChanged(LookUpEdit lookUpEdit, ParameterCollection parameters)
        {
            if (ListInfo.Count < 2)
                return;
            // Assumes ListInfo[1] holds the estimate editor, which is why fewer than two entries
            // returns early.
            var item = ListInfo[1]; //siempre mandamos a llamar Estimacion.
            // The edit value is used as a contract Clave. A null value or an unknown Clave leaves
            // the estimate lookup's data source unchanged.
            if (lookUpEdit.EditValue != null)
            {
                using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
                {
                    var clave = session.CreateCriteria<Contrato>()
                                       .Add(Restrictions.Eq("Clave", lookUpEdit.EditValue))
                                       .UniqueResult<Contrato>();
                    if (clave == null)
                        return;

                    ((LookUpEdit)item.Editor).Properties.DataSource =
                        session.CreateCriteria<EstimacionPorPagar>()
                        .Add(Restrictions.Eq("Contrato", clave))
                        .List<EstimacionPorPagar>();
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Analisis = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.ReportFooterAvances = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.EncabezadoDeAvance = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.Contrato = new DevExpress.XtraReports.Parameters.Parameter();
            this.ParamAmbito = new DevExpress.XtraReports.Parameters.Parameter();
            this.Estimacion = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedFieldImporteEjercidoNeto = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldPagadoAnterior = new DevExpress.XtraReports.UI.CalculatedField();
            this.DetailReportOtrasDeducciones = new DevExpress.XtraReports.UI.DetailReportBand();
            this.DetailOtrasDeducciones = new DevExpress.XtraReports.UI.DetailBand();
            this.ReportHeaderOtrasDeducciones = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.ReportFooterOtrasDeducciones = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.DetailReportPieAvances = new DevExpress.XtraReports.UI.DetailReportBand();
            this.DetailPieAvances = new DevExpress.XtraReports.UI.DetailBand();
            this.ReportFooterPieAvances = new DevExpress.XtraReports.UI.ReportFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Control.AdministradorReportes.Datos.DatosReporteInformeContrato);
            // 
            // Detalle
            // 
            this.Detalle.HeightF = 6.999977F;
            // 
            // PieDeReporte
            // 
            this.PieDeReporte.HeightF = 0F;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Analisis,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador,
            this.ReportFooterAvances,
            this.EncabezadoDeAvance});
            this.DetailReport.DataMember = "Avance";
            this.DetailReport.DataSource = this.bindingSource;
            this.DetailReport.Dpi = 254F;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Analisis
            // 
            this.Analisis.Dpi = 254F;
            this.Analisis.HeightF = 0F;
            this.Analisis.HierarchyPrintOptions.Indent = 50.8F;
            this.Analisis.Name = "Analisis";
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.Dpi = 254F;
            this.EncabezadoDeAgrupador.HeightF = 3.604108F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.Dpi = 254F;
            this.PieDeAgrupador.HeightF = 7.9375F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // ReportFooterAvances
            // 
            this.ReportFooterAvances.Dpi = 254F;
            this.ReportFooterAvances.HeightF = 10.56266F;
            this.ReportFooterAvances.Name = "ReportFooterAvances";
            // 
            // EncabezadoDeAvance
            // 
            this.EncabezadoDeAvance.Dpi = 254F;
            this.EncabezadoDeAvance.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("ClaveEstimacion", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.EncabezadoDeAvance.HeightF = 0F;
            this.EncabezadoDeAvance.Level = 1;
            this.EncabezadoDeAvance.Name = "EncabezadoDeAvance";
            this.EncabezadoDeAvance.RepeatEveryPage = true;
            // 
            // Contrato
            // 
            this.Contrato.Description = "Contrato";
            this.Contrato.Name = "Contrato";
            // 
            // ParamAmbito
            // 
            this.ParamAmbito.Description = "Incluir los conceptos";
            this.ParamAmbito.Name = "ParamAmbito";
            this.ParamAmbito.Type = typeof(Opus.Control.AdministradorReportes.Reportes.AmbitoEstimacion);
            this.ParamAmbito.ValueInfo = "Todos";
            // 
            // Estimacion
            // 
            this.Estimacion.Description = "Estimación";
            this.Estimacion.Name = "Estimacion";
            // 
            // calculatedFieldImporteEjercidoNeto
            // 
            this.calculatedFieldImporteEjercidoNeto.DisplayName = "ImporteEjercidoNeto";
            this.calculatedFieldImporteEjercidoNeto.Name = "calculatedFieldImporteEjercidoNeto";
            this.calculatedFieldImporteEjercidoNeto.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldImporteEjercidoNeto_GetValue);
            // 
            // calculatedFieldPagadoAnterior
            // 
            this.calculatedFieldPagadoAnterior.DisplayName = "PagadoAnterior";
            this.calculatedFieldPagadoAnterior.Name = "calculatedFieldPagadoAnterior";
            this.calculatedFieldPagadoAnterior.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.calculatedFieldPagadoAnterior_GetValue);
            // 
            // DetailReportOtrasDeducciones
            // 
            this.DetailReportOtrasDeducciones.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailOtrasDeducciones,
            this.ReportHeaderOtrasDeducciones,
            this.ReportFooterOtrasDeducciones});
            this.DetailReportOtrasDeducciones.DataMember = "Estimacion.OtrasDeducciones";
            this.DetailReportOtrasDeducciones.DataSource = this.bindingSource;
            this.DetailReportOtrasDeducciones.Dpi = 254F;
            this.DetailReportOtrasDeducciones.Expanded = false;
            this.DetailReportOtrasDeducciones.Level = 1;
            this.DetailReportOtrasDeducciones.Name = "DetailReportOtrasDeducciones";
            this.DetailReportOtrasDeducciones.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // DetailOtrasDeducciones
            // 
            this.DetailOtrasDeducciones.Dpi = 254F;
            this.DetailOtrasDeducciones.HeightF = 7.9375F;
            this.DetailOtrasDeducciones.HierarchyPrintOptions.Indent = 50.8F;
            this.DetailOtrasDeducciones.Name = "DetailOtrasDeducciones";
            // 
            // ReportHeaderOtrasDeducciones
            // 
            this.ReportHeaderOtrasDeducciones.Dpi = 254F;
            this.ReportHeaderOtrasDeducciones.HeightF = 2.645833F;
            this.ReportHeaderOtrasDeducciones.Name = "ReportHeaderOtrasDeducciones";
            // 
            // ReportFooterOtrasDeducciones
            // 
            this.ReportFooterOtrasDeducciones.Dpi = 254F;
            this.ReportFooterOtrasDeducciones.HeightF = 0F;
            this.ReportFooterOtrasDeducciones.Name = "ReportFooterOtrasDeducciones";
            // 
            // DetailReportPieAvances
            // 
            this.DetailReportPieAvances.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailPieAvances,
            this.ReportFooterPieAvances});
            this.DetailReportPieAvances.Dpi = 254F;
            this.DetailReportPieAvances.Level = 2;
            this.DetailReportPieAvances.Name = "DetailReportPieAvances";
            // 
            // DetailPieAvances
            // 
            this.DetailPieAvances.Dpi = 254F;
            this.DetailPieAvances.HeightF = 7.562523F;
            this.DetailPieAvances.HierarchyPrintOptions.Indent = 50.8F;
            this.DetailPieAvances.Name = "DetailPieAvances";
            // 
            // ReportFooterPieAvances
            // 
            this.ReportFooterPieAvances.Dpi = 254F;
            this.ReportFooterPieAvances.HeightF = 2.270856F;
            this.ReportFooterPieAvances.Name = "ReportFooterPieAvances";

            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport,
            this.DetailReportOtrasDeducciones,
            this.DetailReportPieAvances});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedFieldImporteEjercidoNeto, 
            this.calculatedFieldPagadoAnterior});
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 64, 61);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Contrato,
            this.Estimacion,
            this.ParamAmbito});
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.DetailReportPieAvances, 0);
            this.Controls.SetChildIndex(this.DetailReportOtrasDeducciones, 0);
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

        /// <summary>
        /// Both calculated fields are computed by the GetValue handlers above, and each evaluation
        /// opens a new session.
        /// </summary>
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldImporteEjercidoNeto;

        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldPagadoAnterior;

        protected DevExpress.XtraReports.UI.DetailReportBand DetailReportOtrasDeducciones;

        protected DevExpress.XtraReports.UI.DetailBand DetailOtrasDeducciones;

        protected DevExpress.XtraReports.UI.ReportHeaderBand ReportHeaderOtrasDeducciones;

        protected DevExpress.XtraReports.UI.ReportFooterBand ReportFooterOtrasDeducciones;
        #endregion
        /// <summary>
        /// Bound to datosReporte.Avance; this is the band the WBS service processes in
        /// PreparaReporte.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Analisis;
        private DevExpress.XtraReports.Parameters.Parameter Contrato;
        /// <summary>
        /// Holds an AmbitoEstimacion value that PreparaReporte casts and uses to filter the
        /// advances.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ParamAmbito;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooterAvances;
        /// <summary>
        /// The designer sets no DataMember or DataSource on this band.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand DetailReportPieAvances;
        private DevExpress.XtraReports.UI.DetailBand DetailPieAvances;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooterPieAvances;
        /// <summary>
        /// Groups on ClaveEstimacion and repeats on every page; PreparaReporte overrides its
        /// designer Level of 1 with 100.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAvance;
        private DevExpress.XtraReports.Parameters.Parameter Estimacion;
    }
}
