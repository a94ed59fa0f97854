/*
 * Annualised variant of the indirect-cost report. PreparaReporte first checks that the proposal's
 * indirect configuration uses the Anualizado office calculation. If it does not, it shows a
 * warning and returns false before any data is loaded. Otherwise it runs the inherited preparation
 * and, when pResultadoHojaAparte is true, starts the report footer band on a new page.
 */
using System.Windows.Forms;
using Opus.Planet.AdministradorReportes.Datos;
using DevExpress.XtraReports.UI;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Indirectos;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using JalreRex.Commons.Services.Reporting.Custom;
using DevExpress.XtraEditors;
using System.ComponentModel;
namespace Opus.Planet.AdministradorReportes.Reportes
{
    [DisplayName("Calculo de Indirectos Anualizado")]
    [ReportePublico]

   public class ReporteCalculoIndirectosAnualizado : ReporteCalculoIndirectos
    {
        private System.ComponentModel.IContainer components;

        public ReporteCalculoIndirectosAnualizado()
            : base()
        {
            InitializeComponent();
        }
        public ReporteCalculoIndirectosAnualizado(System.ComponentModel.IContainer container)
            : base()
        {
            container.Add(this);
            InitializeComponent();
        }
        public override bool PreparaReporte()
        {
            NHProyectoPropuestaRepository repo = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId);
            // The configuration is read here, outside the session that the inherited
            // PreparaReporte opens.
            if (repo.ObtenerConfiguracionIndirectos().TipoDeDeCalculoOficinaCentral != TipoDeCalculoOficinaCentral.Anualizado)
            {
                XtraMessageBox.Show("Está intentando imprimir el reporte de Cálculo de indirectos anualizado, \npero el cálculo de indirectos está configurado como un porcentaje del gasto total.\nPara imprimir correctamente cambie la configuración del cálculo de indirectos", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Its result is not checked; the inherited method returns true on every path.
            base.PreparaReporte();
            // The parameter is looked up by name, so it must stay named pResultadoHojaAparte in
            // the base designer; its default is False.
            if ((bool)Parameters["pResultadoHojaAparte"].Value)
            {
                // PageBreak.BeforeBand pushes the band named PieDeReporte onto a fresh page.
                Bands["PieDeReporte"].PageBreak = PageBreak.BeforeBand;
            }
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
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
