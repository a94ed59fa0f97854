/*
 * Lists estimations and adds a totals row to the report footer when the report is printed. The
 * constructor sets up the field-name equivalences, TipoPeriodo to TipoDePeriodo and
 * NumeroDeEscalatoria to Escalatoria.Clave, and EquivalenciasFieldName exposes them.
 * PreprocesaReporte appends one row to the footer table. For each specially tagged control in the
 * Detail band, it adds a label, a SUMA total or a blank cell, chosen from the last segment of the
 * control's binding.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Jalrerex.Commons.Services.VisualReporting;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Reportes;
using System;
using System.Linq;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    public class ReporteListadoEstimacionesSistema : ReporteListadoEstimaciones, IReporteSistema
    {
        /// <summary>
        /// The field is public and the getter returns this same instance, so changes made through
        /// either one are seen by the other.
        /// </summary>
        public Dictionary<string, string> EquivalenciasListadoEstimaciones;
        private IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;

        public ReporteListadoEstimacionesSistema()
        {
            this.EquivalenciasListadoEstimaciones = new Dictionary<string, string>()
            {
                {"TipoPeriodo","TipoDePeriodo"},
                {"NumeroDeEscalatoria","Escalatoria.Clave"}
            };

            InitializeComponent();
        }

        public Dictionary<string, string> EquivalenciasFieldName
        {
            get { return this.EquivalenciasListadoEstimaciones; }
        }

        public void InicializarParametros(int OidEstimacion)
        {
            paramEstimacion.Value = OidEstimacion;
        }


        /// <summary>
        /// Método que se ejecuta después de asignar los datos concretos del reporte 
        /// al DataSource del reporte a través del objeto bindingSource. Este método
        /// se ejecuta en la fase de imprimir
        /// </summary>
        public void PreprocesaReporte()
        {
            #region Construir dinámicamente detalle

            #region Agregar un row a la tabla detalle
            var service = new ServicioManejoDeTags<ReporteModulo1Base>(this);
            // The table that receives the new row is the container found in the report-footer
            // band.
            var tbDetalle = service.ObtenerContenedor(Bands[BandKind.ReportFooter]);
            
            
            // Each call appends another row, so calling this method twice leaves two rows with the
            // same name.
            var tbRow = new XRTableRow();
            tbDetalle.Rows.Add(tbRow);
            
            tbRow.Name = "tbRow" + Bands[BandKind.ReportFooter].Name;
            #endregion

            #region Agregar cell a la fila
            tbDetalle.BeginInit();
            try
            {
                ProcesaTagsEspeciales(Bands[BandKind.Detail], (control, binding) =>
                {
                    // Only the text after the last dot is kept, so "Escalatoria.Clave" becomes
                    // "Clave"; with no dot, LastIndexOf returns -1 and the whole DataMember is
                    // kept.
                    var att = binding.DataMember.LastIndexOf('.');
                    var atributo = binding.DataMember.Substring(att + 1);                        
                    
                    if (atributo == "Numero")
                    {
                        // The cell under the Numero column carries the "Total" label.
                        service.CreaCeldaEnRow(tbRow, control, "Total", null, true);
                    }
                    else if (atributo.Contains("Importe") || atributo.Contains("Total"))
                    {
                        // The match is a case-sensitive substring test, so "ImporteNeto" or
                        // "SubTotal" gets a SUMA total; "Numero" is checked first and never
                        // becomes a total.
                        service.CreaTotalEnRow(tbRow, control, binding, null, "SUMA");
                    }
                    else
                    {
                        // Any other column gets an empty cell, which gives the row one cell per
                        // tagged control.
                        service.CreaCeldaEnRow(tbRow, control, "");
                    }
                });
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block resizes and ends initialization of the table even when cell
                // creation throws, and the catch rethrows the exception unchanged.
                tbDetalle.AdjustSize();
                tbDetalle.EndInit();
            }

            #endregion
            #endregion
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Name = "Detail";
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 0F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // ReporteListadoEstimacionesSistema
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
