/*
 * Public variant of the work-schedule-by-grouping report. It binds the report to the
 * DatosReporteProgramaObraAgrupador type and switches guide printing off when the project context
 * is set; loading and layout stay in ReporteProgramaObraAgrupadorBase.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Windows;
using Opus.Planet.AdministradorReportes.Datos;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [DisplayName("Programa de obra por agrupador")]
    [ReportePublico]
    public class ReporteProgramaObraAgrupador : ReporteProgramaObraAgrupadorBase
    {
        private System.ComponentModel.IContainer components;

        public ReporteProgramaObraAgrupador()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the supplied container ties this report's disposal to that container.
        /// </summary>
        public ReporteProgramaObraAgrupador(IContainer container)
            : base()
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// The base method runs first so the false written here is the final value of
        /// ImprimirGuias, even if the base sets it.
        /// </summary>
        protected override void OnSetProjectContext()
        {
            base.OnSetProjectContext();
            this.ImprimirGuias.Value = false;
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

            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteProgramaObraAgrupador);
            // 
            // ReporteProgramaObraAgrupador
            // 
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
