/*
 * Lists a project's estimations, optionally cut off at one the user picks. Before the parameter
 * dialog opens, the hook swaps the editor of paramEstimacion for a lookup built by
 * GetLookUpEditEstimacion and filled by ObtenerDatosProyeccionEstimaciones. That lookup writes the
 * chosen Oid into the parameter. PreparaReporte then loads project, contract and agreement data,
 * reloads the estimations, keeps only those whose Oid is at or below the chosen value, and binds
 * the result to the "Estimacion" list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Windows;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Estimaciones;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Lista de estimaciones")]
    public class ReporteListadoEstimaciones : ReporteModulo1Base
    {
        public DatosReporteListadoEstimaciones DatosReporte;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Integer parameter whose designer default is 0; a null or 0 value means no cut-off.
        /// </summary>
        protected Parameter paramEstimacion;

        public ReporteListadoEstimaciones()
            : base()
        {
            DatosReporte = new DatosReporteListadoEstimaciones();
            InitializeComponent();
        }

        #region INICIALIZACIONES
        /// <summary>
        /// The estimation list is queried once per dialog and handed to the lookup as its data
        /// source.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
            List<Estimacion> estimaciones = ObtenerDatosProyeccionEstimaciones();


            foreach (ParameterInfo pInfo in e.ParametersInformation)
            {
                // Only the parameter whose name matches paramEstimacion gets the custom editor;
                // every other parameter keeps its default one.
                if (pInfo.Parameter.Name == paramEstimacion.Name)
                {
                    LookUpEdit lookupEditEstimacion = GetLookUpEditEstimacion();
                    lookupEditEstimacion.Properties.DataSource = estimaciones;
                    pInfo.Editor = lookupEditEstimacion;
                }
            }
        }

        /// <summary>
        /// The list shows Numero and Clave, but ValueMember is Oid, so the parameter stores the Oid
        /// that PreparaReporte compares against, not the displayed number.
        /// </summary>
        public LookUpEdit GetLookUpEditEstimacion()
        {
            LookUpEdit lookup = new LookUpEdit();
            lookup.Properties.DisplayMember = nameof(Estimacion.Numero);
            lookup.Properties.ValueMember = nameof(Estimacion.Oid);
            lookup.Properties.Columns.Add(new LookUpColumnInfo(nameof(Estimacion.Numero), 0, "Estimación"));
            lookup.Properties.Columns.Add(new LookUpColumnInfo(nameof(Estimacion.Clave), 0, "Clave"));
            lookup.Properties.NullText = "<Seleccione la estimación>";
            return lookup;
        }
        #endregion

        /// <summary>
        /// Virtual so a derived report can supply its own list; the cast throws
        /// InvalidCastException if the repository does not return a List&lt;Estimacion&gt;.
        /// </summary>
        public virtual List<Estimacion> ObtenerDatosProyeccionEstimaciones() => 
            (List<Estimacion>)new NHEstimacionesRepository(ProjectContext.ProjectSessionId).GetBusinessObjectList();

        public override bool PreparaReporte()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();

                CargaDatosProyecto(DatosReporte);
                // Contract and agreement come from the project that CargaDatosProyecto just
                // loaded, so these lines must follow it.
                DatosReporte.Contrato = DatosReporte.Proyecto.Contrato;
                DatosReporte.Convenio = DatosReporte.Proyecto.Convenio;
                DatosReporte.Estimacion = ObtenerDatosProyeccionEstimaciones();
                // The unboxing cast requires the value to be a boxed int, which matches the
                // parameter type. Example: a value of 5 keeps the estimations with Oid 1 to 5 and
                // drops Oid 6 and up.
                if(paramEstimacion.Value != null && (int)paramEstimacion.Value > 0)
                {
                    DatosReporte.Estimacion = DatosReporte.Estimacion.Where(e => e.Oid <= (int)paramEstimacion.Value).ToList();

                }
                bindingSource.DataSource = DatosReporte;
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.paramEstimacion = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteListadoEstimaciones);
            // 
            // paramEstimacion
            // 
            this.paramEstimacion.Description = "Hasta la estimación";
            this.paramEstimacion.Name = "paramEstimacion";
            this.paramEstimacion.Type = typeof(int);
            this.paramEstimacion.ValueInfo = "0";
            // 
            // ReporteListadoEstimaciones
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.DataMember = "Estimacion";
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 64, 61);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.paramEstimacion});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
