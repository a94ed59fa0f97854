/*
 * Public variant of the indirect-staff schedule report. It binds the report to the
 * DatosReportePersonalIndirectos type and turns off guide printing once a project context is set;
 * all other behaviour comes from ReportePersonalIndirectosBase.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Planet.AdministradorReportes.Datos;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Programa de personal en indirectos")]
    public class ReportePersonalIndirectos : ReportePersonalIndirectosBase
    {
        private System.ComponentModel.IContainer components;

        public ReportePersonalIndirectos()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registering with the container lets the container dispose this report along with its
        /// other components.
        /// </summary>
        public ReportePersonalIndirectos(IContainer container)
            :  base()
        {
            container.Add(this);
            this.InitializeComponent();
        }


        /// <summary>
        /// The base runs first so that this override of ImprimirGuias is the value that remains,
        /// whatever the base assigned.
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

            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReportePersonalIndirectos);
            // 
            // ReportePersonalIndirectos
            // 
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
