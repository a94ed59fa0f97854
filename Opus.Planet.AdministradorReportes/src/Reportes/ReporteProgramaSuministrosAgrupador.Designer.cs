using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [DisplayName("Programa de suministros por agrupador")]
    [JalreRex.Commons.Services.Reporting.Custom.ReportePublicoAttribute()]
    public class ReporteProgramaSuministrosAgrupador : ReporteProgramaSuministrosAgrupadorBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public ReporteProgramaSuministrosAgrupador()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ReporteProgramaSuministrosAgrupador(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        protected override void OnSetProjectContext()
        {
            base.OnSetProjectContext();
            this.ImprimirGuias.Value = false;
        }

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
        }

        #endregion
    }
}
