/*
 * Estimation report that adds a dropdown for choosing which estimation to print. When the
 * parameter prompt is about to show, CustomOnParametersRequestBeforeShow loads the project's
 * estimations. It swaps the editor of ParamEstimacion for a LookUpEdit built by
 * GetLookUpEditEstimacion and bound to that list. The lookup displays each estimation's Numero and
 * stores its Oid as the parameter value. Its Validating handler refuses an empty or zero choice.
 */
using System;
using System.Collections.Generic;
using Opus.Planet.AdministradorReportes.Datos;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessComponents.Repositories;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraEditors;

namespace Opus.Planet.AdministradorReportes.Reportes
{
   [DisplayName("Estimacion")]
    [ReportePublico]

   public class ReporteEstimacion : ReporteEstimacionDetalle
    {
        private System.ComponentModel.IContainer components;

        public ReporteEstimacion()
        : base()
        { 
            InitializeComponent();
        }
        public ReporteEstimacion(System.ComponentModel.IContainer container)
            : base(container)
        {
            // The container is passed to the base constructor before being added here as well.
            container.Add(this);
            InitializeComponent();
        }
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
            // Loaded once per prompt and shared by every matching parameter.
            List<Estimacion> listaEstimaciones = ObtenerDatosProyeccionEstimaciones();

            foreach (ParameterInfo info in e.ParametersInformation)
            {
                // Matched by name, so only the ParamEstimacion entry gets the lookup; other
                // parameters keep the editors the base assigned.
                if (info.Parameter.Name == ParamEstimacion.Name)
                {
                    LookUpEdit LookUpEditOid = GetLookUpEditEstimacion();
                    LookUpEditOid.Properties.DataSource = listaEstimaciones;
                    info.Editor = LookUpEditOid;
                }
            }
        }

        public DevExpress.XtraEditors.LookUpEdit GetLookUpEditEstimacion()
        {
            DevExpress.XtraEditors.LookUpEdit LookUpEditOid = new DevExpress.XtraEditors.LookUpEdit();
            //Asignando atributos al LookUpEditor
            LookUpEditOid.Properties.DisplayMember = "Numero";
            // Oid becomes the parameter value, and Validating later casts it to int.
            LookUpEditOid.Properties.ValueMember = "Oid";
            LookUpEditOid.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Numero", 0, "Estimación"));
            LookUpEditOid.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Clave", 0, "Clave"));
            LookUpEditOid.Properties.NullText = "<Seleccione la estimación>";
            LookUpEditOid.Validating += new CancelEventHandler(LookUpEditOid_Validating);
            return LookUpEditOid;
        }




        void LookUpEditOid_Validating(object sender, CancelEventArgs e)
        {
            // A null or 0 value shows the error and sets Cancel, which keeps focus in the editor;
            // the int cast requires EditValue to hold an int.
            if ((sender as LookUpEdit).EditValue == null || (int)(sender as LookUpEdit).EditValue == 0)
            {
                (sender as LookUpEdit).ErrorText = "Debe proporcionar una estimación.";
                e.Cancel = true;
            }
            else
                (sender as LookUpEdit).ErrorText = "";
        }

        public virtual List<Estimacion> ObtenerDatosProyeccionEstimaciones()
        {
            NHEstimacionesRepository repo = new NHEstimacionesRepository(ProjectContext.ProjectSessionId);
            // The cast through object succeeds only if the repository returns an actual
            // List<Estimacion>; any other collection type throws InvalidCastException. Being
            // virtual, a subclass can override which estimations appear.
            return (List<Estimacion>)(object)repo.GetBusinessObjectList();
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
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // Detalle
            //
            this.Detalle.HeightF = 17.70833F;
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ParamEstimacion,
            this.ParamAmbito});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
