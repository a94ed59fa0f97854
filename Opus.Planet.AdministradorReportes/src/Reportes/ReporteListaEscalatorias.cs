/*
 * Loads every cost-adjustment record for the current project and binds them to a report that
 * prints one detail row per record. PreparaReporte opens a workspace data session, lets the base
 * class prepare, fills the shared project data, queries the repository and then binds the filled
 * data object. The designer code points the report at the "Escalatoria" list and suppresses
 * printing when that list is empty.
 */
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Windows;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Escalatorias;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Listado de ajustes de costos")]
    public class ReporteListaEscalatorias : ReporteModulo1Base
    {
        public DatosReporteEscalatorias DatosReporte;
        private System.ComponentModel.IContainer components;

        public ReporteListaEscalatorias()
        {
            // The data object is created before InitializeComponent, but the designer only binds
            // its type; the instance itself is bound later in PreparaReporte.
            this.DatosReporte = new DatosReporteEscalatorias();
            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // The base preparation, the project load and the repository query all run inside this
            // one session, and ToList materializes the records before it closes.
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();

                this.CargaDatosProyecto(this.DatosReporte);

                NHEscalatoriaRepository repoEscalatoria = new NHEscalatoriaRepository(ProjectContext.ProjectSessionId);
                DatosReporte.Escalatoria = repoEscalatoria.GetBusinessObjectList().Cast<Escalatoria>().ToList();

                // Replaces the design-time type binding with the filled instance; DataMember
                // "Escalatoria" then selects the list property.
                this.bindingSource.DataSource = this.DatosReporte;
            }

            // Always reports success; failures surface only as exceptions.
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteEscalatorias);

            PieDePagina.HeightF = 16.66667F;

            // 
            // ReporteListaEscalatorias
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.DataMember = "Escalatoria";
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 0, 0);
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
