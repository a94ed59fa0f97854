/*
 * Builds a detail report for a single escalatoria that the user picks in the parameter dialog.
 * Before the dialog opens, CustomOnParametersRequestBeforeShow loads all escalatorias, binds them
 * to a lookup editor built by GetLookUpEditEscalatoria and preselects the first one. The editor's
 * Validating handler rejects an empty or zero selection. PreparaReporte then applies the grouping
 * and ordering from the Agrupacion and Orden parameters and loads the chosen escalatoria inside a
 * workspace session, stopping with a message when it is not found.
 */
#region Using directives

using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Escalatorias;
using Opus.Planet.AdministradorReportes.Services;
using System.Collections.Generic;


#endregion

namespace Opus.Planet.AdministradorReportes.Reportes
{
    public class ReporteEscalatoriaDetalle : ReporteEscalatoriaDetalleBase
    {
        private System.ComponentModel.IContainer components;

        protected DevExpress.XtraReports.UI.DetailBand Detail;
        protected DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        protected DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// Holds the Oid of the chosen escalatoria as an int; its default of 0 is the value the
        /// validator treats as no selection.
        /// </summary>
        public Parameter ParamEscalatoria;
        protected CalculatedField NombreAgrupacion;
        public Parameter Agrupacion;
        public Parameter Orden;
        public GroupHeaderBand EncabezadoDeAgrupacion;
        public GroupFooterBand PieDeAgrupacion;

        #region Constructores, destructores, overrides y eventos

        public ReporteEscalatoriaDetalle() : base()
        {

            this.InitializeComponent();
        }
        public ReporteEscalatoriaDetalle(System.ComponentModel.IContainer container)
            : base(container)
        {
            container.Add(this);

            this.InitializeComponent();
        }
        #endregion

        #region Implementacion

        /// <summary>
        /// Grouping and ordering are applied before any data is loaded. base.PreparaReporte runs
        /// once inside the open session and again after it closes, and the second call's result is
        /// what this method returns, unless the lookup yields null, in which case it returns false.
        /// </summary>
        public override bool PreparaReporte()
        {
            //Aplica el agrupamiento y el ordenamiento   
            ServicioReportesRecursos.ProcesaAgrupacionYFiltroReportesEscalatoriaRecursos(this, (EscalatoriaRecursosAgrupacion)Agrupacion.Value, (EscalatoriaRecursosOrden)Orden.Value);

            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();
                NHEscalatoriaRepository repo = new NHEscalatoriaRepository(ProjectContext.ProjectSessionId);
                // The parameter value is the Oid supplied by the lookup editor's ValueMember,
                // unboxed as int.
                DatosReporte.Escalatoria = repo.GetBusinessObject((int)ParamEscalatoria.Value);
                if (DatosReporte.Escalatoria == null)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("No se encontro la escalatoria con la clave proporcionada.", "OPUS", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }
            }

            return base.PreparaReporte();
        }

        /// <summary>
        /// Swaps the default editor of the escalatoria parameter for a lookup filled with every
        /// escalatoria; other parameters keep the editors the base class assigns.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);

            List<Escalatoria> lstEscalatorias = ObtenerDatosEscalatorias();

            //Crea un DevExpress.XtraEditors.LookUpEdit para el parámetro de escalatoria.
            foreach (DevExpress.XtraReports.Parameters.ParameterInfo pi in e.ParametersInformation)
            {
                if (pi.Parameter.Name == this.ParamEscalatoria.Name)
                {
                    DevExpress.XtraEditors.LookUpEdit lookUpEditEscalatoria = GetLookUpEditEscalatoria();
                    lookUpEditEscalatoria.Properties.DataSource = lstEscalatorias;
                    pi.Editor = lookUpEditEscalatoria;
                    // With an empty list the parameter keeps its current value, 0 by default, so
                    // validation blocks the dialog until a value exists.
                    if (lstEscalatorias.Count > 0)
                    {
                        pi.Parameter.Value = lstEscalatorias[0].Oid;
                    }
                }
            }
        }

        /// <summary>
        /// Virtual so a subclass can supply a different list. Enumerable.Cast throws
        /// InvalidCastException if the repository returns an item that is not an Escalatoria.
        /// </summary>
        public virtual List<Escalatoria> ObtenerDatosEscalatorias()
        {
            NHEscalatoriaRepository repo = new NHEscalatoriaRepository(ProjectContext.ProjectSessionId);
            return repo.GetBusinessObjectList().Cast<Escalatoria>().ToList();
        }

        /// <summary>
        /// Oid is the hidden value column. The user sees Clave and Descripcion in the dropdown, and
        /// Clave appears in the edit box once a row is chosen.
        /// </summary>
        public DevExpress.XtraEditors.LookUpEdit GetLookUpEditEscalatoria()
        {
            DevExpress.XtraEditors.LookUpEdit luEditEscalatoria = new DevExpress.XtraEditors.LookUpEdit();
            luEditEscalatoria.Properties.DisplayMember = "Clave";
            luEditEscalatoria.Properties.ValueMember = "Oid";
            luEditEscalatoria.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Oid", 0, "Escalatoria"));
            luEditEscalatoria.Properties.Columns["Oid"].Visible = false;
            luEditEscalatoria.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Clave", 0, "Clave"));
            luEditEscalatoria.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Descripcion", 0, "Descripción"));
            luEditEscalatoria.Properties.NullText = "<Seleccione la escalatoria>";
            luEditEscalatoria.Validating += new System.ComponentModel.CancelEventHandler(this.LookUpEditOid_Validating);

            return luEditEscalatoria;
        }

        /// <summary>
        /// Example: an EditValue of null or 0 sets the error text and cancels, which keeps focus on
        /// the editor; any other Oid clears the error.
        /// </summary>
        private void LookUpEditOid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            object valor = (sender as DevExpress.XtraEditors.LookUpEdit).EditValue;
            if (valor == null || (int)valor == 0)
            {
                (sender as DevExpress.XtraEditors.LookUpEdit).ErrorText = "Debe proporcionar una escalatoria.";
                e.Cancel = true;
            }
            else
            {
                (sender as DevExpress.XtraEditors.LookUpEdit).ErrorText = "";
            }
        }

        #endregion

        #region Métodos generados por el Asistente para crear formularios de OPUS

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Detalle, the other header and footer bands and bindingSource are inherited.
        /// NombreAgrupacion maps an Agrupacion value of 1, 2 or 3 to 'Tipo', 'Familia' or 'Familia
        /// de ajuste', and any other value to an empty string. Each band is moved to child index 0
        /// in turn, so the last one moved, Detalle, ends up first. The report is not printed when
        /// its data source is empty.
        /// </summary>
        private void InitializeComponent()
        {

            this.ParamEscalatoria = new DevExpress.XtraReports.Parameters.Parameter();
            this.Agrupacion = new DevExpress.XtraReports.Parameters.Parameter();
            this.Orden = new DevExpress.XtraReports.Parameters.Parameter();
            this.EncabezadoDeAgrupacion = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeAgrupacion = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.NombreAgrupacion = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            // 
            // ParamEscalatoria
            // 
            this.ParamEscalatoria.Description = "Ajuste de costos";
            this.ParamEscalatoria.Name = "ParamEscalatoria";
            this.ParamEscalatoria.Type = ((System.Type)(typeof(int)));
            this.ParamEscalatoria.ValueInfo = "0";
            // 
            // Agrupacion
            // 
            this.Agrupacion.Description = "Agrupar por";
            this.Agrupacion.Name = "Agrupacion";
            this.Agrupacion.Type = typeof(EscalatoriaRecursosAgrupacion);
            this.Agrupacion.ValueInfo = "SinAgrupar";
            // 
            // Orden
            // 
            this.Orden.Description = "Ordenar por";
            this.Orden.Name = "Orden";
            this.Orden.Type = ((System.Type)(typeof(EscalatoriaRecursosOrden)));
            this.Orden.ValueInfo = "PorClave";
            // 
            // EncabezadoDeAgrupacion
            // 
            this.EncabezadoDeAgrupacion.Dpi = 254F;
            this.EncabezadoDeAgrupacion.HeightF = 55.5625F;
            this.EncabezadoDeAgrupacion.Name = "EncabezadoDeAgrupacion";
            // 
            // PieDeAgrupacion
            // 
            this.PieDeAgrupacion.Dpi = 254F;
            this.PieDeAgrupacion.HeightF = 63.5F;
            this.PieDeAgrupacion.Name = "PieDeAgrupacion";
            // 
            // NombreAgrupacion
            // 
            this.NombreAgrupacion.Expression = "iif(ToInt([Parameters.Agrupacion])==1, \'Tipo\', iif(ToInt([Parameters.Agrupacion" +
    "])==2, \'Familia\',iif(ToInt([Parameters.Agrupacion])==3, \'Familia de ajuste\', \'" +
    "\')))\r\n" +
    "";
            this.NombreAgrupacion.Name = "NombreAgrupacion";
            // 
            // Bands
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeAgrupacion,
            this.PieDeAgrupacion});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.NombreAgrupacion});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ParamEscalatoria,
            this.Agrupacion,
            this.Orden});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.PieDeAgrupacion, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeAgrupacion, 0);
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
