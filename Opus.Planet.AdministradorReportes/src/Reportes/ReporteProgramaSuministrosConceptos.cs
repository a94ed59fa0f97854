/*
 * Public per-concept supplies-program report that takes its layout and data from its base class
 * and turns the inherited ImprimirGuias value off when the project context is set.
 */
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [ReportePublico]
    [System.ComponentModel.DisplayName("Programa de suministros por concepto")]
    public class ReporteProgramaSuministrosConceptos : ReporteProgramaSuministrosConceptosBase
    {
        private System.ComponentModel.IContainer components;

        public ReporteProgramaSuministrosConceptos()
        {
            InitializeComponent();
        }

        public ReporteProgramaSuministrosConceptos(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        protected override void OnSetProjectContext()
        {
            base.OnSetProjectContext();

            // Assigned after the base call, so it replaces any value that call set.
            ImprimirGuias.Value = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only wraps the inherited binding source and the report in an empty begin/end
        /// initialization; nothing is added here.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
