/*
 * Base for estimation explosion reports. It owns a DatosReporteEstimacionExplosion, and
 * PreparaReporte opens a workspace session, runs the inherited preparation and loads project data
 * into it. It then copies the project's Contrato and Convenio onto it. The designer points the
 * binding source at that type with Explosion as the data member.
 */
using System;
using Opus.BusinessComponents.Repositories;
using Opus.Planet.AdministradorReportes.Datos;


namespace Opus.Planet.AdministradorReportes.Reportes
{
	public class ReporteEstimacionExplosionBase : ReporteModulo1Base
	{
		public DatosReporteEstimacionExplosion DatosReporte;
		private System.ComponentModel.IContainer components;

		public ReporteEstimacionExplosionBase()
        : base()
        { 
			DatosReporte = new DatosReporteEstimacionExplosion();
            InitializeComponent();
        }
		
		public ReporteEstimacionExplosionBase(System.ComponentModel.IContainer container)
            : base()
        {
			DatosReporte = new DatosReporteEstimacionExplosion();
            container.Add(this);
            InitializeComponent();
        }
		

		public override bool PreparaReporte()
        {
			using (ProjectContext.WorkSpaceDataSession.OpenSession())
			{
				base.PreparaReporte();
				CargaDatosProyecto(DatosReporte);

				// Reads Proyecto after CargaDatosProyecto, still inside the open session.
				DatosReporte.Contrato = DatosReporte.Proyecto.Contrato;
				DatosReporte.Convenio = DatosReporte.Proyecto.Convenio;

			}
			// Returns true on every path that does not throw.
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // bindingSource 
            //
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteEstimacionExplosion); 
            //
            // ReporteEstimacionExplosionBase
            //
            this.DataMember = "Explosion";
			this.ReportPrintOptions.PrintOnEmptyDataSource = false;
			this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
