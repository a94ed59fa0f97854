/*
 * Builds the estimates report. It selects payable estimates either by a FechaFin range or by a
 * comma-separated list of contract keys, loads their progress items and the parent plan rows of
 * their tasks, and hands that task set to a WBS reporting service that shapes the detail band.
 * PreparaReporte must run before printing: it fills avancesAll and hooks the row-changed handler.
 * That handler then refills datosReporte.Avance for each estimate row, filtering by the scope
 * parameter and sorting by WBS. The parameter-panel overrides supply lookup columns and data,
 * narrow the estimate lookup to a chosen contract, and switch the date and contract editors on or
 * off from the PorFecha check box.
 */
namespace Opus.Control.AdministradorReportes.Reportes
{
    using Datos;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using Domain.Contratos;
    using Domain.PlanDeEjecucion;
    using JalreRex.Commons.Services.Reporting.Custom;
    using JalreRex.Commons.Services.Reporting.Custom.Servicios;
    using JalreRex.Domain;
    using Jalrerex.Container;
    using JalreRex.Gui;
    using NHibernate;
    using NHibernate.Criterion;
    using NHibernate.Transform;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    [ReportePublico]
    [DisplayName("Reporte estimaciones")]
    public partial class ReporteEstimaciones : ReporteModulo2Base
    {
        /// <summary>
        /// The object bound to bindingSource; Estimacion drives the master rows and Avance is
        /// rewritten for each row.
        /// </summary>
        private DatosReporteEstimaciones datosReporte;
        private Contrato contrato;
        /// <summary>
        /// Every progress item of all selected estimates, loaded once in PreparaReporte and then
        /// sliced per estimate row.
        /// </summary>
        private IList<Avance> avancesAll;

        public ReporteEstimaciones()
        {
            InitializeComponent();

            datosReporte = new DatosReporteEstimaciones();
            avancesAll = new List<Avance>();
        }

        /// <summary>
        /// Registers the report with the given container before building its bands, so the
        /// container holds it from construction onward.
        /// </summary>
        public ReporteEstimaciones(IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            datosReporte = new DatosReporteEstimaciones();
            avancesAll = new List<Avance>();
        }


        public override bool PreparaReporte()
        {
            base.PreparaReporte();

            CargaDatosProyecto(datosReporte);
            var porFecha = Convert.ToBoolean(Parameters["PorFecha"].Value);

            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                datosReporte.Estimacion = porFecha ? GetEstimacionesPorFecha() : GetEstimacionesPorContrato();
                
                // With no estimates the method returns early, so the data object is never bound,
                // the row handler is not hooked and the footer page-break setting is not applied.
                if (datosReporte.Estimacion.Count <= 0) return true;


                avancesAll = session.CreateCriteria(typeof (Avance))
                           .Add(Restrictions.In("EntidadPadre", datosReporte.Estimacion.ToArray()))
                           .List<Avance>();

                if (avancesAll.Count <= 0) return true;

                // Keeps the Tarea objects themselves; their ids feed the hierarchy query, and the
                // parent tasks are appended to this same list below.
                var oid = avancesAll.Select(i => i.Tarea).ToList();
                var oids = oid.Select(i => i.Id).ToList();
                // Only parents are returned, not the tasks passed in, so the WBS service gets the
                // leaves from the progress items and their parents from this step.
                var oidsSuperior = ObtenerIdsJerarquiaSuperior(oids).Select(i => i.Id).ToList();

                var tareasSup = session.CreateCriteria(typeof(Tarea))
                    .Add(Restrictions.In("Id", oidsSuperior.ToArray()))
                    .List<Tarea>();

                oid.AddRange(tareasSup);


                // The service receives the report, the detail band, the combined task list,
                // LeftIndex as the ordering key and TipoRenglon.Tarea as the row kind.
                var servicio = new ServicioReportesWBS<Tarea, int, TipoRenglon>(this, DetailReport,
                    "Tarea.", "Tarea.", "RenglonPadre", "Agrupador", oid, a => a.LeftIndex, TipoRenglon.Tarea, false);
                servicio.ProcesaReporteConWBS();

                bindingSource.DataSource = datosReporte;

                // Binding comes after the WBS service has run, so the report reads rows only once
                // the band setup is complete.
                DataSourceRowChanged += ReporteEstimaciones_DataSourceRowChanged;
            }

            // Each later appearance of the footer starts on a new page, while the first entry
            // stays where it falls.
            ReportFooterAvances.PageBreak = PageBreak.BeforeBandExceptFirstEntry;

            return true;
        }

        /// <summary>
        /// Walks the plan table upward with a recursive CTE. It starts at the parent of each given
        /// id and keeps following PadreId until no parent is found. Example: task 10 with parent 5,
        /// whose parent is 1, yields 5 and 1. Shared ancestors appear once because of distinct, and
        /// rows with a negative Nivel are dropped.
        /// </summary>
        public IList<TareaDto> ObtenerIdsJerarquiaSuperior(IList<int> oids)
        {
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var query = session.CreateSQLQuery(
                @"with RenglonesPadres(Id, Nivel, Tipo, PadreId) as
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
                    .AddScalar("Tipo", NHibernate.NHibernateUtil.Int32);

                // The alias-to-bean transformer maps the Id, Nivel and Tipo scalars onto TareaDto
                // properties of the same names.
                return query.SetResultTransformer(Transformers.AliasToBean<TareaDto>())
                     .SetParameterList("oids", oids)
                     .List<TareaDto>();
            }
        }

        /// <summary>
        /// Runs as the report moves to each estimate row. The row index points into
        /// datosReporte.Estimacion, which is the master data member.
        /// </summary>
        void ReporteEstimaciones_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            var row = e.CurrentRow;

            using (ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var estimacion = datosReporte.Estimacion[row];
                // The estimate is matched by key: the progress items were read in another session.
                var avances = avancesAll.Where(a => a.PadreId == estimacion.Id).ToList();

                // Example: an item with EjecutadoAnteriorAcumulado 5 and Ejecutado -5 is kept
                // under ConAvanceEnLaEstimacion, because Ejecutado is not zero. It is dropped
                // under ConAvanceAcumulado, because the sum is zero.
                var ambito = (AmbitoEstimacion)ParamAmbito.Value;
                var avancesFiltrados = avances.Where(a =>
                            ambito == AmbitoEstimacion.Todos ||
                            (ambito == AmbitoEstimacion.ConAvanceEnLaEstimacion && a.Ejecutado != 0.0m) ||
                            (ambito == AmbitoEstimacion.ConAvanceAcumulado && a.EjecutadoAnteriorAcumulado + a.Ejecutado != 0.0m)
                ).ToList();

                // The list is cleared first so the detail band shows only the current estimate's
                // items, not those left from the previous row.
                if (datosReporte.Avance != null)
                    datosReporte.Avance.Clear();

                // Items are added in WBS order of their task, which sets the order of the detail
                // rows.
                avancesFiltrados
                    .OrderBy(a => a.Tarea.WBS).ToList()
                    .ForEach(c =>
                    {
                        datosReporte.Avance.Add(c);
                    });
            }
        }

        private IList<EstimacionPorPagar> GetEstimacionesPorFecha()
        {
            // A missing parameter falls back to today for that end of the range.
            var fechaDesde = Parameters["FechaDesde"] != null ? Convert.ToDateTime(Parameters["FechaDesde"].Value) : DateTime.Today;
            var fechaHasta = Parameters["FechaHasta"] != null ? Convert.ToDateTime(Parameters["FechaHasta"].Value) : DateTime.Today;

            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // The range is inclusive on both ends, the end covering the whole day, and is
                // compared against FechaFin only.
                var estimacionesPorPagar = session.CreateCriteria(typeof(EstimacionPorPagar))
                    .Add(Restrictions.And(Restrictions.Ge("FechaFin", fechaDesde), Restrictions.Lt("FechaFin", fechaHasta.Date.AddDays(1))))
                    .List<EstimacionPorPagar>();

                return estimacionesPorPagar;
            }
        }

        /// <summary>
        /// Resolves the selected contract keys to entities first, then loads every payable estimate
        /// whose Contrato is one of them.
        /// </summary>
        private IList<EstimacionPorPagar> GetEstimacionesPorContrato()
        {
            var contratos = GetContratos();
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var estimacionesPorPagar = session.CreateCriteria(typeof(EstimacionPorPagar))
                        .Add(Restrictions.In("Contrato", contratos))
                    .List<EstimacionPorPagar>();

                return estimacionesPorPagar;
            }
        }

        /// <summary>
        /// Supplies the lookup columns shown for a parameter editor; any other parameter name gets
        /// an empty list.
        /// </summary>
        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            var list = new List<LookUpColumnInfo>();

            switch (parameterName)
            {
                case "Contrato":
                    list.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                    list.Add(new LookUpColumnInfo("Descripcion", 0, "Descripcion"));
                    list.Add(new LookUpColumnInfo("TipoContrato", 0, "Tipo"));

                    break;
                case "Estimacion":
                    list.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                    list.Add(new LookUpColumnInfo("ContratoClave", 0, "Contrato"));
                    list.Add(new LookUpColumnInfo("ContratistaNombre", 0, "ContratistaNombre"));
                    break;
            }

            return list;
        }

        protected override object GetParameterDataSource(string parameterName)
        {            
            // When no context was set, it is taken from the controller that is currently selected
            // in the IoC container; without one, no lookup data is returned.
            if (ProjectContext == null)
            {
                var container = IocContainer.Instance.GetContainer().Resolve<ControllerContainer>();
                ProjectContext = container.GetSelectedController()?.ProjectContext;
                if (ProjectContext == null) return null;
            }

            switch (parameterName)
            {
                // Only client and internal contracts are offered; other contract types are left
                // out of the lookup.
                case "Contrato":
                case "Contratos":
                    using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
                    {
                        var contratos = session.CreateCriteria(typeof(Contrato))
                            .Add(Restrictions.Or(
                                Restrictions.Eq("TipoContrato", TipoContrato.Cliente),
                                Restrictions.Eq("TipoContrato", TipoContrato.Interno)
                                ))
                            .List<Contrato>();

                        return contratos;
                    }
                case "Estimacion":
                    using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
                    {
                        var estimacionPorPagar = session.CreateCriteria(typeof(EstimacionPorPagar))
                            .List<EstimacionPorPagar>();
                        return estimacionPorPagar;
                    }
            }

            return null;
        }

        /// <summary>
        /// Once a contract is picked, the lookup in the second parameter slot is reloaded with only
        /// that contract's payable estimates. Fewer than two slots, or an empty selection, leaves
        /// it unchanged.
        /// </summary>
        protected override void LookUpEditEditValueChanged(LookUpEdit lookUpEdit, ParameterCollection parameters)
        {
            if (ListInfo.Count < 2) return;

            var parameterInfo = ListInfo[1];

            var row = lookUpEdit.EditValue != null ? lookUpEdit.GetSelectedDataRow() : null;
            if (row == null) return;
            
            var lookUpEditEstimaciones = (LookUpEdit)parameterInfo.Editor;

            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                lookUpEditEstimaciones.Properties.DataSource = session.CreateCriteria(typeof(EstimacionPorPagar))
                        .Add(Restrictions.Eq("Contrato", row))
                        .List<EstimacionPorPagar>();
            }
            
        }

        /// <summary>
        /// Relies on the editor order 0 = PorFecha check box, 1 and 2 = date editors, 3 = contracts
        /// lookup. Checking the box turns on the dates and turns off the contracts lookup, and
        /// unchecking does the reverse.
        /// </summary>
        protected override void VerificaCheck()
        {
            var fechaDesde = ListInfo[1].Editor;
            var fechaHasta = ListInfo[2].Editor;

            var lookUpEditContratos = ListInfo[3].Editor;

            var checkEdit = ListInfo[0].Editor as CheckEdit;

            fechaDesde.Enabled = checkEdit.Checked;
            fechaHasta.Enabled = checkEdit.Checked;
            lookUpEditContratos.Enabled = !checkEdit.Checked;
        }

        /// <summary>
        /// Turns the Contratos parameter text into entities. Example: "C1, C2" splits into "C1" and
        /// " C2"; each is trimmed and looked up by Clave, one query per key. A null value gives an
        /// empty list.
        /// </summary>
        private List<Contrato> GetContratos()
        {
            var contratos = new List<Contrato>();

            if (Parameters["Contratos"].Value == null)
            {
                return contratos;
            }
            var clavesContratos = Parameters["Contratos"].Value.ToString().Split(',');

            var lContratos = Parameters["Contratos"] != null ? clavesContratos.ToList() : new List<string>();
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                lContratos.ForEach(s =>
                {
                    var contrato = session.CreateCriteria(typeof(Contrato))
                        .Add(Restrictions.Eq("Clave", s.Trim()))
                        .UniqueResult<Contrato>();

                    contratos.Add(contrato);

                });
            }

            return contratos;
        }

        /// <summary>
        /// Frees the designer components before the base report releases its own resources.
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
}
