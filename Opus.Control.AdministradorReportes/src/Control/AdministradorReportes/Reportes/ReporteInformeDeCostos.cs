/*
 * Prepares the cost report. After the base preparation it fills a plan-of-execution data object
 * with project data and loads every Tarea row through a short-lived NHibernate session. It runs
 * the WBS report service over those rows, sorts them by WBS and binds the result. Designer setup
 * adds group header and footer bands and points DataMember at the Tarea list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Opus.Control.AdministradorReportes.Datos;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.Domain.PlanDeEjecucion;
using NHibernate;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [DisplayName("Informe de costos")]
    [ReportePublicoAttribute]
    public class ReporteInformeDeCostos : ReporteModulo2Base
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;

        public ReporteInformeDeCostos()
        {
            InitializeComponent();
        }


        public ReporteInformeDeCostos(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Always returns true once the data is bound; failures surface as exceptions from the
        /// session or the service.
        /// </summary>
        public override bool PreparaReporte()
        {
            base.PreparaReporte();

            DatosReportePlanDeEjecucion datosReporte = new DatosReportePlanDeEjecucion();



            CargaDatosProyecto(datosReporte);

            IList<Tarea> tareas;
         

            using (ISession session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // The criteria has no restrictions, so every Tarea is loaded, and List
                // materialises the rows before the session is disposed.
                tareas =
                 session.CreateCriteria<Tarea>()

                .List<Tarea>();

            }

            // Runs over the loaded rows before sorting, so the WBS ordering below sees whatever
            // the service leaves in place.
            new ServicioReportesWBS<Tarea, int, JalreRex.Domain.TipoRenglon>(this, "", "", "RenglonPadre", "Agrupador",
             tareas, c => c.Indice, JalreRex.Domain.TipoRenglon.SubTitulo, false).ProcesaReporteConWBS();

            tareas = tareas.OrderBy(t => t.WBS).ToList();
            datosReporte.Tarea = tareas;
            bindingSource.DataSource = datosReporte;
                      
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DataMember "Tarea" must match the Tarea property set in PreparaReporte for the detail
        /// band to bind rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DatosReportePlanDeEjecucion);
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.HeightF = 19.79167F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.HeightF = 19.79167F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // ReporteInformeDeCostos
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.DataMember = "Tarea";
            this.Version = "13.2";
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
