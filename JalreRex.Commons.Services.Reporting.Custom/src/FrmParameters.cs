using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Utils;
using Jalrerex.Commons.Core;
using DevExpress.XtraEditors;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Es el form que implementa los defaultDialog de XtraReports
    /// </summary>
    public class FrmParameters : XtraForm
    {
        private ReportTelrovikBase report;

        /// <summary>
        /// Componentes del form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Este contructor y el dispose son generados automaticamente por el Windows.Forms Designer.
        /// No se recomienda modificarlo
        /// </summary>
        public FrmParameters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Crea la instancia de la clase FrmParameters
        /// </summary>
        /// <param name="report">Contiene el reporte cuyos parámetros se van a editar</param>
        public FrmParameters(ReportTelrovikBase report)
            : this()
        {
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }
            this.report = report;

            //Extraigo los parametros del reporte
            List<Parameter> parameters = new List<Parameter>();
            // Collects every parameter of the report, with no filter.
            report.CollectParameters(parameters, p => true);

            //Hago que si no están vacíos, el programa considere necesario ingresar valores en ellos
            ReportPrintTool pt = new ReportPrintTool(report); //Creo un ReportPrintTool en vano, porque en realidaduno puede acceder al parametersInformation del report directamente (e.Report.ParametersInformation); ya que TODOS tienen sus parametersInfo inicializados (es una variable auxiliar varPI) (GetPrintDocument()); y NINGUNO (menos un print tool del xtrareports podrá recuperarlo
            //El print tool hace que los Call.Expression (de los parámetros del reporte, que son programados en base al usuario que accede, no estén vacíos...)
            pt.ApproveParameters(parameters.ToArray(), false);
            List<ParameterInfo> parametersInfo = (List<ParameterInfo>)ReflectionHelper.GetFieldValue(pt, "parametersInfo");

            //Abstraigo un control que contiene los editores de los parámetros. Era Internal, pero lo cambié.
            CtrlParameters ctrlParameters = new CtrlParameters(true);
            // No print control is passed because the editors live in this dialog instead of a
            // preview.
            ctrlParameters.Update(report, (PrintControl)null, parametersInfo);
             
            //Se cambia el size del form que los contiene
            this.ClientSize = ctrlParameters.BestSize;

            //Se Agregan los botones Acceptar y Cancelar
            this.AcceptButton = (IButtonControl) ctrlParameters.SubmitButton;
            this.CancelButton = (IButtonControl) ctrlParameters.CancelButton;

            //se agrega el control
            this.Controls.Add(ctrlParameters);

            // Runs after the control is added so that the editors created inside it are reached by
            // the recursion.
            RevisaContainerControls(this);
        }

        /// <summary>
        /// Forza los Editors a ser ScrollableControls, porque el XtraReport los deja como Controls y eso hace que el Validate no funcione. Eso hacía que los datos incorrectos en los Editors no fueran detectados por Validate
        /// </summary>
        /// <param name="control">Es el control que se revisa (en una recursión) el esté o no en la lista de condiciones.</param>
        private void RevisaContainerControls(Control control)
        {
            foreach (Control controlTemporal in control.Controls)
            {
                if (controlTemporal.GetType() == typeof(DevExpress.XtraEditors.MultiSelectLookUpEdit) || controlTemporal.GetType() == typeof(DevExpress.XtraEditors.LookUpEdit))
                {
                    // SetStyle is protected, so it is called by reflection; exact type checks mean
                    // subclasses of these editors are not changed.
                    controlTemporal.GetType().GetMethod("SetStyle", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(controlTemporal, new Object[] { ControlStyles.ContainerControl, true });
                }
                RevisaContainerControls(controlTemporal);
            }
        }

        /// <summary>
        /// Al cerrar: una vez que el usuario marcó Aceptar, se valida que los datos sean correctos.
        /// </summary>
        /// <param name="e">Es el evento de cerrar el form.</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            //Esta comparación es para devolver el tema de la validación sólo cuando el usuario cierra con Accept. Si cierra con Cancela, sigue normalmente.
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }

            //Valida que esté todo Ok en los parámetros ingresados.
            if (!Validate(false) || !ValidateChildren())
            {
                //Cancela el cerrado del form
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Libera los recursos que está usando el contenedor.
        /// </summary>
        /// <param name="disposing">
        /// Es true si se deben liberar los recursos administrados además de los no administrados.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {         
            this.components = new System.ComponentModel.Container();  
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();           
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(516, 525);
            this.ControlBox = false;
            this.Name = "FrmParameters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parámetros del reporte";
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion                   

        /// <summary>
        /// El error provider de la ventana.
        /// </summary>       
        public DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
    }
}
