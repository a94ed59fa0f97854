/*
 * Builds the indirect-cost calculation report that the annualised and percentage variants extend.
 * PreparaReporte opens a workspace session and lets the base class prepare. It then loads project
 * data into datosReporte, reads every Indirecto through the repository and runs the WBS service
 * over that list. Next it filters and sorts the list into datosReporte.Indirecto, the member named
 * by DataMember, using pIncluirPersonal and the project's personal-amount setting. Finally it
 * binds datosReporte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Propuesta;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using Opus.BusinessDomain.Indirectos;
using JalreRex.Commons;
using DevExpress.XtraEditors;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    public class ReporteCalculoIndirectos : ReporteModulo1Base
    {

        /// <summary>
        /// Data object given to the binding source; its Indirecto list supplies the rows of the
        /// detail band.
        /// </summary>
        public DatosReporteCalculoIndirectos datosReporte;
        public IList<Opus.BusinessDomain.Indirectos.Indirecto> listaGastosIndirectos;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        private DevExpress.XtraReports.Parameters.Parameter pIncluirPersonal;
        /// <summary>
        /// Not read in this class; the subclasses look it up by this name to decide on a page
        /// break.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter pResultadoHojaAparte;

        public ReporteCalculoIndirectos() : base()
        {
            datosReporte = new DatosReporteCalculoIndirectos();
            InitializeComponent();
        }
        public ReporteCalculoIndirectos(System.ComponentModel.IContainer container)
            : base()
        {
            datosReporte = new DatosReporteCalculoIndirectos();
            container.Add(this);
            InitializeComponent();
        }
        public override bool PreparaReporte()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();
                CargaDatosProyecto(datosReporte);
                NHIndirectoRepository repo = new NHIndirectoRepository(ProjectContext.ProjectSessionId);
                listaGastosIndirectos = repo.ObtenerListaIndirectos<Indirecto>();
                // Groups the rows into a WBS tree by Posicion through RenglonPadre and Agrupador,
                // with TipoDeIndirecto.AgrupadorIndirecto passed in as the grouping type.
                new ServicioReportesWBS<Indirecto, int, TipoDeIndirecto>(this, "", "", "RenglonPadre", "Agrupador", listaGastosIndirectos, w => w.Posicion, TipoDeIndirecto.AgrupadorIndirecto, false).ProcesaReporteConWBS();

                // With personal included, rows whose exact type is GastoIndirecto pass, and so do
                // PersonalIndirecto rows with at least one person in field or office, so one with
                // 0 and 0 is dropped. A GastoIndirecto is then kept only if the setting is
                // NoAplicar or its Tipo is OficinaCentral. Without personal, only exact
                // GastoIndirecto rows pass, under the same OficinaCentral rule. GetType
                // comparisons exclude subclasses, and both branches sort by WBS after the WBS
                // service has run.
                if ((bool)pIncluirPersonal.Value)
                    datosReporte.Indirecto = listaGastosIndirectos.Where(r => (r.GetType() == typeof(GastoIndirecto) || r.GetType() == typeof(PersonalIndirecto) && (((PersonalIndirecto)r).PersonasEnCampo > 0 || ((PersonalIndirecto)r).PersonasEnOficina > 0)) && (datosReporte.Proyecto.ConfiguracionDeGastosIndirectos.TipoDeAplicacionImportePersonal == TipoDeAplicacionImportePersonal.NoAplicar || !(r is GastoIndirecto) || (((GastoIndirecto)r).Tipo == TipoDeAplicacion.OficinaCentral))).OrderBy(r => r.WBS).ToList();
                else
                    datosReporte.Indirecto = listaGastosIndirectos.Where(r => r.GetType() == typeof(GastoIndirecto) && (datosReporte.Proyecto.ConfiguracionDeGastosIndirectos.TipoDeAplicacionImportePersonal == TipoDeAplicacionImportePersonal.NoAplicar || ((GastoIndirecto)r).Tipo == TipoDeAplicacion.OficinaCentral)).OrderBy(r=>r.WBS).ToList();
            }
            // Runs after the session closes, once ToList has built the filtered rows; the instance
            // replaces the type the designer assigned.
            bindingSource.DataSource = datosReporte;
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
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.pIncluirPersonal = new DevExpress.XtraReports.Parameters.Parameter();
            this.pResultadoHojaAparte = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            //
            // bindingSource 
            //
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteCalculoIndirectos);

            //
            // EncabezadoDeAgrupador
            //
            this.EncabezadoDeAgrupador.HeightF = 20.83333F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            //
            // PieDeAgrupador
            //
            this.PieDeAgrupador.HeightF = 21.87500F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            //
            // pIncluirPersonal
            // 
            this.pIncluirPersonal.Description = "Incluir personal";
            this.pIncluirPersonal.Name = "pIncluirPersonal";
            this.pIncluirPersonal.Type = typeof(bool);
            this.pIncluirPersonal.ValueInfo = "True";
            //
            // pResultadoHojaAparte
            // 
            this.pResultadoHojaAparte.Description = "Resultado en hoja aparte";
            this.pResultadoHojaAparte.Name = "pResultadoHojaAparte";
            this.pResultadoHojaAparte.Type = typeof(bool);
            this.pResultadoHojaAparte.ValueInfo = "False";

            //
            // ReporteCalculoIndirectos
            //
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			this.Detalle,
			this.EncabezadoDeReporte,
			this.EncabezadoDePagina,
			this.PieDeReporte,
			this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.DataMember = "Indirecto";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.pIncluirPersonal, this.pResultadoHojaAparte});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.1";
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

        #endregion
    }
}
