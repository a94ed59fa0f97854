/*
 * Prints budget rows, each followed by its exploded components and its printable overcosts.
 * PreparaReporte prepares the base report inside a workspace session, hooks the row-change
 * handler, runs the explosion service to fill conceptoParaExplosion, and finally binds
 * datosReporte to the binding source. For each row, the handler clears the Componente and
 * Sobrecosto lists of datosReporte. It then refills them from the explosion entry whose Oid
 * matches the row and from the row's Sobrecostos that have SeImprime set. Subclasses change which
 * concepts are exploded by overriding ProcesarServicioExplosion.
 */
using System;
using Opus.BusinessDomain;
using System.Data;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using System.Collections.Generic;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using JalreRex.Commons.Services.Reporting.Custom;
using DevExpress.XtraEditors;
using Opus.BusinessComponents.Repositories;
using System.Linq;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using NHibernate;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte de explosion de precio unitario o insumos
    /// </summary>
    [DisplayName("Explosión de precios unitarios")]
    [ReportePublico]
    public class ReporteExplosionPrecioUnitario : ReporteExplosionPrecioUnitarioBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Lista de conceptos para el reporte
        /// </summary>
        protected IList<ConceptoParaExplosion> conceptoParaExplosion { get; set; }
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ReporteExplosionPrecioUnitario()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor con container
        /// </summary>
        /// <param name="container"></param>
        public ReporteExplosionPrecioUnitario(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Public virtual methods

        /// <summary>
        /// Prepara reporte
        /// </summary>
        /// <returns></returns>
        public override bool PreparaReporte()
        {
            // A workspace session is held open while the base preparation and the explosion
            // service run; it is closed before the data source is bound.
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // The base result is ignored; this method always returns true.
                base.PreparaReporte();

                // The handler reads conceptoParaExplosion, so the explosion below must finish
                // before any row is printed.
                this.DataSourceRowChanged += ReporteAnalisisPrecioUnitario_DataSourceRowChanged;

                // Virtual call: ReporteExplosionPUConceptosFueraDeCatalogo replaces it with an
                // out-of-catalog explosion.
                this.ProcesarServicioExplosion();

                // Breaks the page after each PieDeDetalle band, so every row's detail ends its own
                // page.
                this.PieDeDetalle.PageBreak = PageBreak.AfterBand;
            }

            // Replaces the design-time type set in InitializeComponent with the actual data
            // object.
            this.bindingSource.DataSource = this.datosReporte;
            return true;
        }

        /// <summary>
        /// Procesa el servicio de explosion
        /// </summary>
        protected virtual void ProcesarServicioExplosion()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                ParametrosDeExplosionArgs parametro =
                    new ParametrosDeExplosionArgs(NivelDeExplosion.FinalAlMaterial, null);

                ServicioExplosionPorConcepto servicioExplosion =
                    new ServicioExplosionPorConcepto(
                    ProjectContext.ProjectSessionId, parametro);
                // An empty id list with both flags true; the result is the list that the row
                // handler searches by Oid.
                this.conceptoParaExplosion =
                    servicioExplosion.ExplotarConceptos(
                    new List<int>(), true, true);
            }
        }

        /// <summary>
        /// Construye el reporte que se manda por parámetro
        /// </summary>
        /// <returns></returns>
        protected override DatosReporteAnalisisPrecioUnitarioBase BuildDatosReporte()
        {
            // The row handler casts datosReporte to DatosReporteExplosionPrecioUnitario to reach
            // Componente, so the report data must be of this type or those casts throw
            // InvalidCastException.
            return new DatosReporteExplosionPrecioUnitario();
        }


        #endregion

        #region Private methods

        private void ReporteAnalisisPrecioUnitario_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            // A direct cast: a current row of another type throws InvalidCastException, while a
            // null row is allowed and skipped below.
            var ren = (RenglonDePresupuesto)GetCurrentRow();

            using (var session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                // Both lists are cleared first, so a row with no concept or no matching explosion
                // prints empty lists instead of the previous row's data.
                this.datosReporte.Sobrecosto.Clear();
                ((DatosReporteExplosionPrecioUnitario)this.datosReporte).Componente.Clear();

                if(ren != null && ren.Concepto != null)
                {
                    // LockMode.None reattaches the detached row and its concept to this new
                    // session without a database lock or version check, which lets the lazy
                    // Sobrecostos collection be initialized here.
                    session.Lock(ren, LockMode.None);
                    session.Lock(ren.Concepto, LockMode.None);
                    NHibernateUtil.Initialize(ren.Sobrecostos);                    

                    // Uses the first explosion entry whose Oid equals the row Oid, so later
                    // duplicates are ignored; a null conceptoParaExplosion would throw
                    // ArgumentNullException.
                    var reporteExplosion = conceptoParaExplosion.FirstOrDefault(c => c.Oid == ren.Oid);
                    // A row with no explosion entry keeps an empty component list but still gets
                    // its overcosts.
                    if(reporteExplosion != null)
                    {
                        //Agrego los componentes a mostrar en el informe
                        ((DatosReporteExplosionPrecioUnitario)this.datosReporte).Componente.AddRange(
                            reporteExplosion.DetallesExplosionables);
                    }

                    //Agrego los sobrecostos del renglon
                    this.datosReporte.Sobrecosto.AddRange(ren.Sobrecostos.Cast<Sobrecosto>().Where(s => s.SeImprime).ToList());                    
                }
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
            // Runs on both paths, so the base report always releases its resources.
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
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // DetailReport
            // 
            this.DetailReport.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteExplosionPrecioUnitario);
            // 
            // ReporteExplosionPrecioUnitario
            // 
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
