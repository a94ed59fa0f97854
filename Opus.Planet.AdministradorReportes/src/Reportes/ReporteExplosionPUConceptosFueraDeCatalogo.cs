/*
 * Narrows the unit-price explosion report to out-of-catalog concepts by overriding three data
 * hooks of ReporteExplosionPrecioUnitario, while keeping its preparation flow and row handler. The
 * parent's PreparaReporte calls ProcesarServicioExplosion, and this override fills
 * conceptoParaExplosion with concepts filtered by FiltroOrigenRenglon.FueraDeCatalogo, which the
 * parent's row handler later searches by Oid. The two row queries come from the hoja de
 * presupuesto repository and from a criteria query that drops material rows. Each data method
 * opens its own session or repository and returns fully listed results.
 */
using System;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain.Presupuesto;
using NHibernate.Criterion;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte de explosion de precio unitario o insumos
    /// </summary>
    [DisplayName("Explosión de precios unitarios")]
    [ReportePublico]
    public class ReporteExplosionPUConceptosFueraDeCatalogo : ReporteExplosionPrecioUnitario
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ReporteExplosionPUConceptosFueraDeCatalogo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor con container
        /// </summary>
        /// <param name="container"></param>
        public ReporteExplosionPUConceptosFueraDeCatalogo(IContainer container)
        {
            // Registering with the container before building the bands lets the container dispose
            // this report when the container itself is disposed.
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Obtiene las propiedades del renglon
        /// </summary>
        /// <returns></returns>
        protected override IList<RenglonDePresupuestoViewReport> ObtenerRenglonesDePresupuestoViewReport()
        {
            // Builds the view-report rows from the repository's out-of-catalog query, bound to the
            // current project session id.
            var repo = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);
            return repo.ObtenerConceptosFueraDeCatalogoViewReport(false);
        }

        /// <summary>
        /// Consulta los renglones de opus de acuerdo al filtro aplicado
        /// </summary>
        /// <returns></returns>
        protected override IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuesto()
        {
            // List reads the rows before the using block closes the session, so callers get a
            // filled list of entities that are no longer attached to any session and must be
            // reattached before their lazy collections are read.
            using (var question = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // Keeps every row whose Tipo is not Material; "Tipo" must match the mapped
                // property name or the query fails at run time.
                return question.CreateCriteria(typeof(RenglonDePresupuesto)).Add(
                        Restrictions.Not(Restrictions.Eq("Tipo", TipoDeRenglonPresupuesto.Material))).List<RenglonDePresupuesto>();
            }
        }

        /// <summary>
        /// Procesa el servicio de explosion
        /// </summary>
        protected override void ProcesarServicioExplosion()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // Same explosion level as the parent, FinalAlMaterial with a null second argument;
                // only the origin filter below differs.
                ParametrosDeExplosionArgs parametro =
                    new ParametrosDeExplosionArgs(NivelDeExplosion.FinalAlMaterial, null);

                ServicioExplosionPorConcepto servicioExplosion =
                    new ServicioExplosionPorConcepto(
                    ProjectContext.ProjectSessionId, parametro);
                // An empty id list and the FueraDeCatalogo filter choose the concepts. The result
                // replaces conceptoParaExplosion, which must be set before the parent's row
                // handler runs, or its FirstOrDefault lookup receives null.
                this.conceptoParaExplosion =
                    servicioExplosion.ExplotarConceptosConOrigen(
                    new List<int>(), true, true, FiltroOrigenRenglon.FueraDeCatalogo);
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the parent releases its own resources on
            // both paths.
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            this.Detail.Name = "Detail";
            // 
            // ReporteExplosionPUConceptosFueraDeCatalogo
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.BottomMargin,
            this.Detail});
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
