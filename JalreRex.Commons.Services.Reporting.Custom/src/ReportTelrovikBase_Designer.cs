/*
 * Builds the default layout every report inherits: seven bands (detail, report and page headers
 * and footers, top and bottom margins) at 254 DPI with tenths-of-a-millimeter units. The page is
 * 2159 by 2794 with margins of 254 left and right, 64 top and 61 bottom, and parameter prompting
 * is off. The constructor runs InitializeComponent, and subclasses reach the content bands through
 * the protected fields.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Native.Data;
using DevExpress.XtraReports.UI;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    public partial class ReportTelrovikBase
    {
        #region código de componentes

        /// <summary>Componentes.</summary>
        private IContainer components;

        /// <summary>La banda de detalle.</summary>
        protected DetailBand Detalle;

        /// <summary>La banda de reporte de encabezado.</summary>
        protected ReportHeaderBand EncabezadoDeReporte;

        /// <summary>La banda de encabezado de página.</summary>
        protected PageHeaderBand EncabezadoDePagina;

        /// <summary>La banda de pie de reporte.</summary>
        protected ReportFooterBand PieDeReporte;

        /// <summary>La banda de pie de página.</summary>
        protected PageFooterBand PieDePagina;

        /// <summary>La banda de margen superior de la página del reporte.</summary>
        private TopMarginBand topMarginBand1;

        /// <summary>La banda de margen inferior de la página del reporte.</summary>
        private BottomMarginBand bottomMarginBand1;

        /// <summary>
        /// Contenedor de los datos del reporte. Usado por DevExpress.
        /// </summary>
        public ReportDataContext DataContext
        {
            // Publicly exposes the inherited fDataContext field, read-only.
            get { return fDataContext; }
        }

        /// <summary>Limpia los recursos que se estén usando.</summary>
        /// <param name="disposing">true para liberar recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only when disposing and only if one exists.
            if(disposing && components != null)
                components.Dispose();
            // The base always runs, whether disposing or finalizing.
            base.Dispose(disposing);
        }

        /// <summary>Método necesario para admitir el Diseñador. 
        /// No se puede modificar el contenido del método con el editor de código.</summary>
        private void InitializeComponent()
        {
            Detalle = new DetailBand();
            EncabezadoDeReporte = new ReportHeaderBand();
            EncabezadoDePagina = new PageHeaderBand();
            PieDeReporte = new ReportFooterBand();
            PieDePagina = new PageFooterBand();
            topMarginBand1 = new TopMarginBand();
            bottomMarginBand1 = new BottomMarginBand();
            ((ISupportInitialize) (this)).BeginInit();
            // 
            // Detalle
            // 
            Detalle.Dpi = 254F;
            Detalle.HeightF = 48F;
            Detalle.Name = "Detalle";
            Detalle.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            Detalle.TextAlignment = TextAlignment.TopLeft;
            // 
            // EncabezadoDeReporte
            // 
            EncabezadoDeReporte.Dpi = 254F;
            EncabezadoDeReporte.HeightF = 56F;
            EncabezadoDeReporte.Name = "EncabezadoDeReporte";
            // 
            // EncabezadoDePagina
            // 
            EncabezadoDePagina.Dpi = 254F;
            EncabezadoDePagina.HeightF = 48F;
            EncabezadoDePagina.Name = "EncabezadoDePagina";
            // 
            // PieDeReporte
            // 
            PieDeReporte.Dpi = 254F;
            PieDeReporte.HeightF = 48F;
            PieDeReporte.Name = "PieDeReporte";
            // 
            // PieDePagina
            // 
            PieDePagina.Dpi = 254F;
            PieDePagina.HeightF = 64F;
            PieDePagina.Name = "PieDePagina";
            // 
            // topMarginBand1
            // 
            topMarginBand1.Dpi = 254F;
            topMarginBand1.HeightF = 64F;
            topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            bottomMarginBand1.Dpi = 254F;
            bottomMarginBand1.HeightF = 61F;
            bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // ReportTelrovikBase
            // 
            Bands.AddRange(new Band[] {Detalle, EncabezadoDeReporte, EncabezadoDePagina, PieDeReporte, PieDePagina, topMarginBand1, bottomMarginBand1});
            Dpi = 254F;
            Margins = new Margins(254, 254, 64, 61);
            PageHeight = 2794;
            PageWidth = 2159;
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            RequestParameters = false;
            SnapGridSize = 25F;
            Version = "18.1";
            ((ISupportInitialize) (this)).EndInit();
        }

        #endregion código de componentes
    }
}
