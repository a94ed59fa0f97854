/*
 * Prints the budget grouped by grouping rows down to a user-chosen depth. Before the parameter
 * dialog, a SQL query finds the deepest grouping level and offers levels 0 through that maximum in
 * a combo box. PreparaReporte asks PresupuestoService for two row lists at the chosen level. It
 * lays out the report's group structure from the design list using ServicioReportesWBS, applies
 * the total and price columns through ServicioReportesPresupuesto, and binds the other list,
 * sorted by WBS, as "AgrDetalle".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.DbAccess;
using JalreRex.Data;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using JalreRex.Windows;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services;
using Opus.BusinessDomain.Presupuesto;
using Opus.Commons.Services;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Presupuesto por agrupadores")]
    public class ReportePresupuestoAgrupador: ReporteModulo1Base
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each access builds a new dictionary pairing the short field names used by this report
        /// with the longer property names, for example "TotalMn" with "TotalMonedaNacional".
        /// </summary>
        public override Dictionary<string, string> EquivalenciasFieldName => new Dictionary<string, string> {
            { "PrecioUnitarioMn", "PrecioUnitarioMonedaNacional"},
            { "PrecioUnitarioMe", "PrecioUnitarioMonedaExtranjera"},
            { "TotalMn", "TotalMonedaNacional"},
            { "TotalMe", "TotalMonedaExtranjera"},
            { "FormulaCantidad", "Cantidad"},
            { "DescripcionDeMatriz", "Descripcion"},
            { "Documento", "TotalAdjuntos"},
            { "TipoDePiePersonalizado", "cfPieDePreciosPersonalizado" }

        };
        public override string viewDescriptorName => Modulo1Const.ViewDescriptorVistaHojaPresupuesto;

        public ReportePresupuestoAgrupador()
            : base()
        {
            InitializeComponent();
        }

        public ReportePresupuestoAgrupador(IContainer container)
            : base()
        {
            container.Add(this);
            this.InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();

                DatosReportePresupuestoAgrupador datosReporte = new DatosReportePresupuestoAgrupador();
                this.CargaDatosProyecto(datosReporte);

                // Item1 holds the rows bound as report data; Item2 holds the rows used only to
                // build the group layout.
                var renglones = ObtenerRenglonesParaReporte();
                var renglonesPresupuesto = renglones.Item1;
                var renglonesParaDiseno = renglones.Item2;

                // The WBS service gets the design rows keyed by Indice, with "RenglonPadre" and
                // "Agrupador" as the names passed in, and TipoDeRenglonPresupuesto.Agrupador as
                // the row type. It must run before the budget service processes the same rows.
                ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto> servicioWbs = new ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>(
                    this, "", "", "RenglonPadre", "Agrupador", renglonesParaDiseno, c => c.Indice, TipoDeRenglonPresupuesto.Agrupador, false);
                servicioWbs.ProcesaReporteConWBS();
                
                ServicioReportesPresupuesto servicioReporte = new ServicioReportesPresupuesto(this,
                    datosReporte, DecInfo, ReportePresupuestoBase.columnasTotalesAgrupador, ReportePresupuestoBase.columnasPreciosAgrupador);
                servicioReporte.ProcesaReportePresupuestoConWbs(renglonesParaDiseno);
                // Sorting by WBS makes the detail rows print in hierarchy order rather than in the
                // order the service returned them.
                datosReporte.AgrDetalle = renglonesPresupuesto.OrderBy(a => a.WBS).ToList();
                bindingSource.DataSource = datosReporte;
            }

            return true;
        }

        public virtual (IList<RenglonDePresupuesto> renglones, IList<RenglonDePresupuesto> renglonesParaDiseno) ObtenerRenglonesParaReporte()
        {
            // The unboxing cast requires an int value, which the combo box supplies because its
            // items are ints.
            int nivel = (int)ParamNivel.Value;
            return PresupuestoService.ObtenAgrupadoresPorNivel(ProjectContext.ProjectSessionId, nivel);
        }

        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
            // ISNULL turns an empty result into 0. Example: a deepest grouping level of 3 yields
            // items 0, 1, 2 and 3, while a budget with no grouping rows offers only 0.
            var j = DbHelper.GetScalar<int>(new System.Data.SqlClient.SqlConnection(ProjectContext.WorkSpaceDataSession.GetConnectionString()), @"SELECT Nivel = ISNULL(MAX(Nivel),0) FROM RenglonDePresupuesto WHERE TipoRenglonPresupuesto = 1");
            foreach (ParameterInfo pInfo in e.ParametersInformation)
            {
                if(pInfo.Parameter.Name == "ParamNivel")
                {
                    ComboBoxEdit cb = new ComboBoxEdit();
                    for (int i = 0; i <= j; i++)
                    {
                        cb.Properties.Items.Add(i);
                    }
                    pInfo.Editor = cb;
                    // Resets the level to 0 every time the dialog opens, overriding the designer
                    // default of "1".
                    pInfo.Parameter.Value = 0;
                }
            }
           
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
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.ParamNivel = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            this.bindingSource.DataSource = typeof(DatosReportePresupuestoAgrupador);
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.Dpi = 254F;
            this.EncabezadoDeAgrupador.HeightF = 47.625F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.Dpi = 254F;
            this.PieDeAgrupador.HeightF = 47.625F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";

            // 
            // ParamNivel
            // 
            this.ParamNivel.Description = "Nivel de agrupadores";
            this.ParamNivel.Name = "ParamNivel";
            this.ParamNivel.Type = typeof(int);
            this.ParamNivel.ValueInfo = "1";
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.DataMember = "AgrDetalle";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ParamNivel});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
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

        private GroupHeaderBand EncabezadoDeAgrupador;
        private GroupFooterBand PieDeAgrupador;
        /// <summary>
        /// Public so that ObtenerRenglonesParaReporte and any derived report can read the chosen
        /// level.
        /// </summary>
        public Parameter ParamNivel;
        #endregion
    }
}
