using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Domain;
using Opus.Control.Domain.EstructuraDeCostos;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using JalreRex.Domain;

namespace Opus.Control.AdministradorReportes.Reportes
{
    [System.ComponentModel.DisplayName("Reporte de estructura de costos")]
    [ReportePublico]
    public class ReporteEDC : ReporteModulo2Base
    {
        public ReporteEDC()
        {
            InitializeComponent();
        }

        public ReporteEDC(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Campos
        private IList<VistaTotalesCuentaEdc> ListaAgrupadores;
        #endregion Campos

        #region Codigo Generado
        private System.ComponentModel.IContainer components;

        #region Componentes
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        #endregion Componentes
                #region Arrastre de control

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DatosReporteEDC);
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.HeightF = 19.79167F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.HeightF = 19.79167F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // ReporteEDC
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.DataMember = "CuentaEDC";

            this.Version = "13.2";
            this.Controls.SetChildIndex(this.PieDeAgrupador, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeAgrupador, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion Arrastre de control
        #endregion Codigo Generado

        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            var datos = new DatosReporteEDC();
            CargaDatosProyecto(datos);
            IList<VistaTotalesCuentaEdc> edc;
            using (var session = ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                edc = session.CreateCriteria(typeof(VistaTotalesCuentaEdc)).List<VistaTotalesCuentaEdc>();
            }

            var repWbs =
            new ServicioReportesWBS<VistaTotalesCuentaEdc, int, TipoRenglon>(this, "", "", "RenglonPadre", "Agrupador", edc, c => c.LeftIndex, TipoRenglon.Cuenta, false);
            repWbs.ProcesaReporteConWBS();

            edc = edc.OrderBy(c => c.WBS).ToList();

            this.ActualizaTipos(edc);
            this.Recalula(edc);
            
            datos.CuentaEDC = edc;
            bindingSource.DataSource = datos;
            return true;
        }

        private void ActualizaTipos(IList<VistaTotalesCuentaEdc> cuentas)
        {
            cuentas.ToList().ForEach(cuenta =>
            {
                if (cuentas.FirstOrDefault(x => x.PadreId == cuenta.Id) == null)
                {
                    cuenta.Tipo = TipoRenglon.Renglon;
                }
            });
        }

        public void Recalula(IList<VistaTotalesCuentaEdc> edc)
        {
            if (edc == null || edc.Count == 0)
            {
                return;
            }
            var maxNivel = edc.Max(e => e.Nivel);
            for (var nivel = maxNivel; nivel >= 0; nivel--)
            {
                edc.ToList().FindAll(t => t.Nivel == nivel).ForEach(cuenta =>
                {
                    var hijos = edc.ToList().FindAll(h => h.LeftIndex > cuenta.LeftIndex && h.LeftIndex < cuenta.RightIndex && h.Nivel == cuenta.Nivel + 1);
                    if (hijos.Count > 0)
                    {
                        cuenta.TotalContratado = hijos.ToList().Sum(c => c.TotalContratado);
                        cuenta.TotalAvanzado = hijos.ToList().Sum(c => c.TotalAvanzado);
                        cuenta.TotalCostoDirecto = hijos.ToList().Sum(c => c.TotalCostoDirecto);
                        cuenta.TotalPresupuestado = hijos.ToList().Sum(c => c.TotalPresupuestado);
                    }
                });
            }
        }
    }
}
