/*
 * Builds the work program report. It loads every task of the project, sums the programmed total of
 * leaf tasks and builds a schedule from the project calendar. A WBS service then lays out the
 * title grouping, and a program service creates period columns whose values come from one
 * TareaProgramableAdapter per task. Only leaf tasks, sorted by WBS, are bound as data. Before the
 * parameter dialog shows, the date parameters are prefilled with the project's execution plan
 * range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using NHibernate;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.AdministradorReportes.Servicios;
using Opus.Control.Domain.Implementation;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Gantt;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;

namespace Opus.Control.AdministradorReportes.Reportes {

    [ReportePublico]
    [DisplayName("Programa de obra")]
    public partial class ReporteProgramaObra : ReporteModulo2Base {

        public ReporteProgramaObra() {
            this.EncuentraPermiso();
            InitializeComponent();
        }

        public ReporteProgramaObra(IContainer container) {
            this.EncuentraPermiso();
            container.Add(this);            
            InitializeComponent();
        }

        public override bool PreparaReporte() {
            base.PreparaReporte();
            var datos = new DatosReporteProgramaObra();
            this.CargaDatosProyecto(datos);
            IList<Tarea> actividades;
            // Sum of TotalProgramado over leaf (Hoja) tasks only; for example, two leaves of 100
            // and 50 under one title give 150. The adapter factory below captures this value as
            // the base for percentages over the whole program.
            decimal importeReporte = 0;
            using (var session = this.ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                // Titles stay in this list because it feeds the WBS service below; it is filtered
                // to leaves only when bound at the end.
                actividades = session.CreateCriteria(typeof (Tarea)).List<Tarea>();
                importeReporte = actividades.Where(t => t.Tipo == JalreRex.Domain.TipoRenglon.Hoja)
                                            .Sum(t => t.TotalProgramado);
            }
            var repositorioCalendario = new RepositorioCalendario(this.ProjectContext.ProjectDataContext);
            Calendario calendario = repositorioCalendario.GetCalendario();

            // Built from the project calendar and shared by every task adapter the factory
            // creates.
            Schedule schedule = ScheduleService.CreateScheduleWithCalendar(calendario);
            
            // Groups the full task list by parent row, ordered by Indice, with SubtituloOTitulo as
            // the grouping row type.
            new ServicioReportesWBS<Tarea, int, JalreRex.Domain.TipoRenglon>(
                this,
                "",
                "",
                "RenglonPadre",
                "Agrupador",
                actividades,
                c => c.Indice,
                JalreRex.Domain.TipoRenglon.SubtituloOTitulo,
                false).ProcesaReporteConWBS();

            // Parameter values are unboxed directly, so FechaInicial, FechaFinal, Escala,
            // FormatoEncabezados and ImprimirGuias must hold values of the cast types when the
            // report is prepared.
            new ServicioReportesPrograma(
                this,
                this.ReportTarget,
                (DateTime)this.FechaInicial.Value,
                (DateTime)this.FechaFinal.Value,
                (JalreRex.Commons.Data.Programacion.Periodicidad)this.Escala.Value,
                Opus.Planet.AdministradorReportes.Reportes.TipoPorcentajes.AcumuladoSobreImporteTotalDeObra,
                (Opus.Planet.AdministradorReportes.Reportes.FormatoEncabezados)this.FormatoEncabezados.Value,
                (bool)this.ImprimirGuias.Value,
                o => {
                    // Every bound row must be a Tarea; any other object ends report preparation
                    // with an exception.
                    if (o is Tarea) return new TareaProgramableAdapter(schedule, (Tarea)o, (Periodicidad)this.Escala.Value, this.DecInfo, importeReporte);
                    throw new Exception("El reporte de Programa de obra no soporta IProgramableReportable para otros tipos además de Tarea");
                }
            ).ProcesaBandasConBindingsPeriodos();


            datos.Actividad = actividades.Where(t => t.Tipo == JalreRex.Domain.TipoRenglon.Hoja).OrderBy(t => t.WBS).ToList();
            this.bindingSource.DataSource = datos;
            return true;
        }

        protected override void CustomOnParametersRequestBeforeShow(DevExpress.XtraReports.Parameters.ParametersRequestEventArgs e) {
            base.CustomOnParametersRequestBeforeShow(e);

            // Prefills only the two date parameters with the plan range; the other parameters keep
            // their values.
            var fechaExtremos = this.ObtenerRangoDeFechaDelProgramaDeObra();
            
            foreach (var param in e.ParametersInformation) {
                if (param.Parameter.Name == "FechaInicial"){
                    param.Parameter.Value = fechaExtremos.Inferior;
                }                    
                if (param.Parameter.Name == "FechaFinal"){                        
                    param.Parameter.Value = fechaExtremos.Superior;
                }
            }
        }

        /// <summary>
        /// Reads the execution plan start and end from the first project row only. With no rows, or
        /// a row not returned as an object array, the range comes back as newly constructed. A null
        /// date in the row throws on the DateTime cast.
        /// </summary>
        public Rango<DateTime> ObtenerRangoDeFechaDelProgramaDeObra(){
            Rango<DateTime> rango = new Rango<DateTime>();
            using (var session = this.ProjectContext.ProjectDataContext.SessionProvider.OpenSession()) {
                var list = session.CreateQuery("select p.InicioPlanDeEjecucion, p.TerminoPlanDeEjecucion from CProyecto p")                    
                                  .List();
                if(list.Count > 0) {                    
                    var values = list[0] as object[];
                    
                    if (values != null) {
                        rango.Inferior = (DateTime)values[0];
                        rango.Superior = (DateTime)values[1];
                    }
                }
            }
            return rango;
        }

    }
}
