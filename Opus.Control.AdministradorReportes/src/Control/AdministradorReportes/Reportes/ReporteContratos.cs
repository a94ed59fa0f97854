/*
 * Prints contracts of type Generador or Asignado, each followed by a nested band of its tasks laid
 * out as a work-breakdown hierarchy. PreparaReporte loads the contracts through CargaDataSource,
 * gathers the tasks behind their ComponenteTarea components plus every ancestor row found by
 * ObtenerIdsJerarquiaSuperior, and hands that list to ServicioReportesWBS before binding
 * datosReporte. As each contract row prints, the row-changed handler refills the shared Tarea list
 * with that contract's tasks. The parameter lookups offer the same contract types, and
 * VerificaCheck ties the second parameter editor to the first checkbox.
 */
using Opus.Control.AdministradorReportes.Datos;
using DevExpress.XtraReports.UI;
using DC = Opus.Control.Domain.Contratos;
using System.Collections.Generic;
using NHibernate.Transform;
using DevExpress.XtraEditors.Controls;
using JalreRex.Domain;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using System.ComponentModel;
using Opus.Control.Domain.Contratos;
using System.Linq;
using DevExpress.XtraEditors;
using NHibernate.Criterion;
using System;
using NHibernate;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Reporte contrato")]
    public partial class ReporteContratos : ReporteModulo2Base
    {
        /// <summary>
        /// Shared state: PreparaReporte fills Contrato and binds this object, and the row-changed
        /// handler rewrites its Tarea list for each contract as it prints.
        /// </summary>
        private DatosReporteContrato datosReporte;

        public ReporteContratos()
        {
            datosReporte = new DatosReporteContrato();
            InitializeComponent();
        }

        public ReporteContratos(System.ComponentModel.IContainer container)
        {
            datosReporte = new DatosReporteContrato();
            container.Add(this);
            InitializeComponent();
        }
        
        /// <summary>
        /// Steps run in order: load contracts, gather tasks and their ancestors, build the WBS
        /// layout, then bind. If no contract has task components it returns true early, so the
        /// binding, the row handler and the page break below are all skipped.
        /// </summary>
        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            CargaDatosProyecto(datosReporte);
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                datosReporte.Contrato = CargaDataSource();
                // Flattens the components of every selected contract and keeps only task
                // components.
                var componentesTareasTodos = datosReporte.Contrato.SelectMany(x => x.Componentes).OfType<ComponenteTarea>().ToList();
                if (componentesTareasTodos.Count <= 0)
                    return true;

                var tareas = componentesTareasTodos.Select(d => d.Tarea).ToList();
                IList<int> idRenglonesHijo = tareas.Select(d => d.Id).ToList();
                // Adds the parent rows the hierarchy needs. For example, if task 15 sits under row
                // 8, which sits under row 3, the query returns 8 and 3.
                IList<int> idRenglones = ObtenerIdsJerarquiaSuperior(idRenglonesHijo).ToList().Select(d=>d.Id).ToList();
                // The ancestors are loaded as entities and appended, so the service receives child
                // tasks and their parents in one list.
                var hijoTareas = session.CreateCriteria<Tarea>().Add(Restrictions.In("Id", idRenglones.ToArray())).List<Tarea>();
                tareas.AddRange(hijoTareas);
                
                //Creamos el servicio encargado del procedimiento de control de reportes
                var servicioReportes = new ServicioReportesWBS<Tarea, int, TipoRenglon>(this, DetailReport, "Tarea.", "Tarea.", "RenglonPadre",
                "Agrupador", tareas, d=>d.LeftIndex, TipoRenglon.Renglon, false);

                servicioReportes.ProcesaReporteConWBS();
                
                this.bindingSource.DataSource = datosReporte;
                this.DataSourceRowChanged += ReporteContrato_DataSourceRowChanged;
            }
            // The footer of the nested band prints once per contract, so each contract's task
            // section ends its page.
            this.ReportFooterTareas.PageBreak = PageBreak.AfterBand;
            return true;
        }

        private void ReporteContrato_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            int currentRow = e.CurrentRow;
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // The row index matches the Contrato list, because the report's DataMember is
                // "Contrato".
                Contrato contrato = datosReporte.Contrato[currentRow];
                // LockMode.None reattaches a contract loaded in an earlier, already closed
                // session, so its Componentes collection can load through this session.
                session.Lock(contrato,LockMode.None);
                var componentes = contrato.Componentes;
                // Clears the previous contract's tasks, so the nested band shows only the current
                // contract's tasks.
                if (datosReporte.Tarea != null)
                    datosReporte.Tarea.Clear();
                // Rows are ordered by WBS so each contract's tasks print in work-breakdown order;
                // any component that is not a ComponenteTarea is skipped here.
                componentes.OfType<ComponenteTarea>().OrderBy(c => c.Tarea.WBS).ToList().ForEach(c => { datosReporte.Tarea.Add(c); });

            }
        }

        /// <summary>
        /// A recursive query: the anchor picks the direct parents of the given ids, and each pass
        /// climbs one PadreId level until none remain. Distinct merges shared ancestors, and only
        /// rows with Nivel &gt;= 0 are returned, mapped onto TareaDto by column alias.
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
                        .AddScalar("Id", NHibernateUtil.Int32)
                        .AddScalar("Nivel", NHibernateUtil.Int32)
                        .AddScalar("Tipo", NHibernateUtil.Int32)
                        .SetResultTransformer(Transformers.AliasToBean<TareaDto>())
                        .SetParameterList("oids", oids).List<TareaDto>();
            }
        }

        private IList<Contrato> CargaDataSource()
        {
            // When true, the Clave filter below is skipped and every contract of both types is
            // loaded.
            var imprimirTodo = Convert.ToBoolean(Parameters["ImprimirTodo"].Value);
            IList<Contrato> data;

            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var contratos =
                    session.CreateCriteria<DC.Contrato>()
                        .Add(Restrictions.Or(Restrictions.Eq("TipoContrato", TipoContrato.Generador), Restrictions.Eq("TipoContrato", TipoContrato.Asignado)));

                if (!imprimirTodo)
                {
                    // A value such as "C1, C2" has its spaces removed and becomes ["C1","C2"],
                    // which is matched against Clave.
                    var contratosSeleccionados = Parameters["Contratos"] != null ? Parameters["Contratos"].Value.ToString() : String.Empty;
                    string[] cvesContrato = contratosSeleccionados.Replace(" ", string.Empty).Split(',');

                    contratos.Add(Restrictions.In("Clave", cvesContrato));
                }

                data = contratos.List<DC.Contrato>();
            }

            return data;
        }

        /// <summary>
        /// Ignores parameterName, so every parameter lookup gets the same Generador or Asignado
        /// contract list.
        /// </summary>
        protected override object GetParameterDataSource(string parameterName)
        {

            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                var data = session.CreateCriteria<DC.Contrato>().
                    Add(Restrictions.Or(Restrictions.Eq("TipoContrato", TipoContrato.Generador),
                                               Restrictions.Eq("TipoContrato", TipoContrato.Asignado))).List<DC.Contrato>();


                return data;
            }
        }

        protected override List<LookUpColumnInfo> GetParameterList(string parameterName)
        {
            var columnsInfo = new List<LookUpColumnInfo>();
            // Only these two parameter names get Clave and Descripcion columns. Any other name
            // gets an empty list.
            if (parameterName == "ClaveDesde" || parameterName == "ClaveHasta")
            {
                columnsInfo.Add(new LookUpColumnInfo("Clave", 0, "Clave"));
                columnsInfo.Add(new LookUpColumnInfo("Descripcion", 0, "Descripcion"));
            }
            return columnsInfo;
        }

        /// <summary>
        /// Keeps the second parameter editor enabled only while the first editor's checkbox is
        /// unchecked.
        /// </summary>
        protected override void VerificaCheck()
        {
            var parameter1CheckEdit = base.ListInfo[0].Editor as CheckEdit;
            base.ListInfo[1].Editor.Enabled = !parameter1CheckEdit.Checked;
        }
    }
}
