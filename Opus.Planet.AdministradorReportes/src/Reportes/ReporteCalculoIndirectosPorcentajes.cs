/*
 * Percentage variant of the indirect-cost report, with the opposite check to the annualised one.
 * PreparaReporte proceeds only when the office calculation setting is Porcentaje. Otherwise it
 * warns the user and returns false without loading report data. After the inherited preparation it
 * can move the report footer to its own page.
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
    [DisplayName("Calculo de Indirectos por porcentajes")]
    [ReportePublico]

    public class ReporteCalculoIndirectosPorcentajes : ReporteCalculoIndirectos
    {
        private System.ComponentModel.IContainer components;

        public ReporteCalculoIndirectosPorcentajes()
            : base()
        {
            InitializeComponent();
        }
        public ReporteCalculoIndirectosPorcentajes(System.ComponentModel.IContainer container)
            : base()
        {
            container.Add(this);
            InitializeComponent();
        }
        public override bool PreparaReporte()
        {
            NHProyectoPropuestaRepository repo = new NHProyectoPropuestaRepository(ProjectContext.ProjectSessionId);
            // Only Porcentaje passes; the annualised setting, or any other value, stops the report
            // here.
            if (repo.ObtenerConfiguracionIndirectos().TipoDeDeCalculoOficinaCentral != TipoDeCalculoOficinaCentral.Porcentaje)
            {
                XtraMessageBox.Show("Está intentando imprimir el reporte de Cálculo de indirectos por porcentajes, \npero el cálculo de indirectos está configurado como anualizado.\nPara imprimir correctamente cambie la configuración del cálculo de indirectos", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning false skips base.PreparaReporte, so datosReporte stays as the
                // constructor made it and the binding source keeps the designer's type.
                return false;
            }

            base.PreparaReporte();

            // A true pResultadoHojaAparte, default False, sets a page break before the
            // PieDeReporte band; the lookup depends on both names.
            if ((bool)Parameters["pResultadoHojaAparte"].Value)
            {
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
