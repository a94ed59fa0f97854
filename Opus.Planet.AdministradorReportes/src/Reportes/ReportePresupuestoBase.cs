/*
 * Builds the budget report from budget rows. PreparaReporte loads project data into a fresh
 * DatosReportePresupuesto and gets two row lists: the full list with parents, and the root rows.
 * The full list is processed first by a WBS service that groups on Agrupador rows, and then by
 * ServicioReportesPresupuesto, which also receives the grouper total and price column lists. Only
 * the root rows, ordered by WBS, are bound to the report as its "Concepto" data member. Virtual
 * hooks let subclasses replace row loading, either service step and post-processing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using NHibernate;
using Opus.Commons.Services;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Presupuesto;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    public class ReportePresupuestoBase : ReporteModulo1Base
    {
        /// <summary>
        /// Maps report field names to row property paths, e.g. "TotalMn" to "TotalMonedaNacional"
        /// and "DescripcionDeMatriz" to "Concepto.Descripcion"; it is exposed through
        /// EquivalenciasFieldName.
        /// </summary>
        readonly Dictionary<string, string> EquivalenciasPresupuesto = new Dictionary<string, string>()
        {
            {"PrecioUnitarioMn", "PrecioUnitarioMonedaNacional"},
            {"PrecioUnitarioMe", "PrecioUnitarioMonedaExtranjera"},
            {"TotalMn", "TotalMonedaNacional"},
            {"TotalMe", "TotalMonedaExtranjera"},
            {"FormulaCantidad", "Cantidad" },
            {"FormulaCantidadExtra","CantidadExtra" },
            {"DescripcionDeMatriz", "Concepto.Descripcion" },
            {"Documento","TotalAdjuntos" },
            {"TipoDePiePersonalizado","cfPieDePreciosPersonalizado" }
        };

        /// <summary>
        /// Total columns passed to ServicioReportesPresupuesto for grouper rows; because the list
        /// is static, every instance and subclass shares it.
        /// </summary>
        public static List<string> columnasTotalesAgrupador = new List<string>
        {
            "TotalCostoDirecto",
            "TotalCostoDirectoMn",
            "TotalCostoDirectoMe",
            "Total",
            "TotalMonedaNacional",
            "TotalMonedaExtranjera",
            "TotalDeAuxiliares",
            "TotalDeAuxiliaresMn",
            "TotalDeAuxiliaresMe",
            "TotalDeContratos",
            "TotalDeContratosMn",
            "TotalDeContratosMe",
            "TotalDeEquipo",
            "TotalDeEquipoMn",
            "TotalDeEquipoMe",
            "TotalDeFletes",
            "TotalDeFletesMn",
            "TotalDeFletesMe",
            "TotalDeHerramienta",
            "TotalDeHerramientaMn",
            "TotalDeHerramientaMe",
            "TotalDeManoDeObra",
            "TotalDeManoDeObraMn",
            "TotalDeManoDeObraMe",
            "TotalDeMaterial",
            "TotalDeMaterialMn",
            "TotalDeMaterialMe",
            "TotalDeMatrices",
            "TotalDeMatricesMn",
            "TotalDeMatricesMe",
            "TotalExtra",
            "TotalExtraMn",
            "TotalExtraMe"
        };

        /// <summary>
        /// Price columns passed to ServicioReportesPresupuesto as a separate list, after the totals
        /// list.
        /// </summary>
        public static List<string> columnasPreciosAgrupador = new List<string>
        {
            "CostoBase",
            "CostoBaseMn",
            "CostoBaseMe",
            "PrecioUnitario",
            "PrecioUnitarioMonedaNacional",
            "PrecioUnitarioMonedaExtranjera",
            "PrecioUnitarioExtra",
            "PrecioUnitarioExtraMn",
            "PrecioUnitarioExtraMe",
        };

        public override Dictionary<string, string> EquivalenciasFieldName { get => EquivalenciasPresupuesto; } 
        public override string viewDescriptorName
        {
            get { return Modulo1Const.ViewDescriptorVistaHojaPresupuesto; }
        }

        /// <summary>
        /// Replaced with a new instance on each PreparaReporte call and then assigned to
        /// bindingSource; it is null before the first call.
        /// </summary>
        public DatosReportePresupuesto datosReporte;
        protected ServicioReportesPresupuesto servicioReportesPresupuesto;

        private IContainer components = null;
        protected global::DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        protected global::DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;

        public ReportePresupuestoBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The report is added to the container before its bands are built.
        /// </summary>
        public ReportePresupuestoBase(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // The base preparation runs first, before any budget data is loaded.
            base.PreparaReporte();
            using (ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // With FlushMode.Never, NHibernate does not write pending changes to the database
                // automatically while this session is open.
                session.FlushMode = FlushMode.Never;
                datosReporte = new DatosReportePresupuesto();
                CargaDatosProyecto(datosReporte);
                var (renglonesRaiz, renglonesConPadres) = ObtenerRenglonesParaReporte();

                // The WBS service gets the full list with parents, linked through "RenglonPadre"
                // and grouped on "Agrupador". Rows are keyed by Indice, and the grouping rows
                // (Agrupador) are the ones whose headers and totals the group bands print.
                ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto> servicioWBS =
                    new ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>(
                    this, "", "", "RenglonPadre", "Agrupador", renglonesConPadres, r => r.Indice, TipoDeRenglonPresupuesto.Agrupador, false);
                // The WBS pass runs on the full list before the budget service receives that same
                // list.
                ProcesarWBS(servicioWBS);

                // This runs after datosReporte has been assigned, so the service is built with the
                // current data object.
                servicioReportesPresupuesto = CreaServicioReportesPresupuesto();
                servicioReportesPresupuesto.ProcesaReportePresupuestoConWbs(renglonesConPadres);

                // Only root rows become Concepto, the report's DataMember; the hook sees the
                // sorted list before it is bound.
                datosReporte.Concepto = renglonesRaiz.OrderBy(r=> r.WBS).ToList();
                OnAfterProcesaDatosreporte(datosReporte.Concepto);
                bindingSource.DataSource = datosReporte;
            }
            return true;
        }

        protected virtual (IList<RenglonDePresupuesto> renglonesRaiz, IList<RenglonDePresupuesto> renglonesConPadres)
            ObtenerRenglonesParaReporte()
        {
            using(ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                List<RenglonDePresupuesto> renglonesConPadres = ObtenerRenglonesIncluyendoPadres();
                // A PrecioUnitario row counts as a root only if it has no children, while a
                // ConceptoExtra row always counts; rows of any other type, such as Agrupador,
                // appear only in the full list.
                return (renglonesRaiz: renglonesConPadres.Where(r=> r.Tipo == TipoDeRenglonPresupuesto.ConceptoExtra ||
                        (r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario && !ServicioReportesPresupuesto.ConceptoTieneHijos(renglonesConPadres, r))).ToList(),
                    renglonesConPadres: renglonesConPadres);
            }
        }

        /// <summary>
        /// Override point that supplies the full row list used both for root selection and for both
        /// service passes.
        /// </summary>
        protected virtual List<RenglonDePresupuesto> ObtenerRenglonesIncluyendoPadres()
        {
            return new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId)
                       .ObtenerRenglonesDePresupuestoConSobrecostos()
                       .ToList();
        }

        /// <summary>
        /// Empty by default; it is called with the WBS-sorted root rows just before they are bound.
        /// </summary>
        protected virtual void OnAfterProcesaDatosreporte(IList<RenglonDePresupuesto> renglones)
        {
        }

        /// <summary>
        /// Override point for swapping the service that processes totals and prices.
        /// </summary>
        protected virtual ServicioReportesPresupuesto CreaServicioReportesPresupuesto()
        {
            return new ServicioReportesPresupuesto(this, datosReporte, DecInfo, columnasTotalesAgrupador, columnasPreciosAgrupador);
        }

        /// <summary>
        /// Override point; by default it runs the WBS pass once on the service built in
        /// PreparaReporte.
        /// </summary>
        protected virtual void ProcesarWBS(ServicioReportesWBS<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto> servicioWBS)
        {
            servicioWBS.ProcesaReporteConWBS();
        }


        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only base disposal runs unless a
            // subclass sets it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// With Dpi 254 the band heights are in tenths of a millimetre, so 50F is 5 mm.
        /// PrintOnEmptyDataSource false means nothing prints when Concepto is empty.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ReportePresupuestoBase));
            this.EncabezadoDeAgrupador = new global::DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupador = new global::DevExpress.XtraReports.UI.GroupFooterBand();
            ((global::System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            bindingSource.DataSource = typeof(DatosReportePresupuesto);
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.Dpi = 254F;
            this.EncabezadoDeAgrupador.HeightF = 50F;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.Dpi = 254F;
            this.PieDeAgrupador.HeightF = 50F;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // ReportePresupuestoBase
            // 
            this.Bands.AddRange(new global::DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupador,
            this.PieDeAgrupador});
            this.DataMember = "Concepto";
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.1";
            this.Controls.SetChildIndex(this.PieDeAgrupador, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeAgrupador, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

    }
}
