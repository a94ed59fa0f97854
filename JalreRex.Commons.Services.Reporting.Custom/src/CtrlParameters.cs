using DevExpress.XtraEditors;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Utils;
using Jalrerex.Commons.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Representa un control que contiene los Editores del ingreso de parámetros de acuerdo a lo definido en cada reporte
    /// </summary>
    public class CtrlParameters : ParametersControl
    {
        /// <summary>
        /// Es el Botón Nuevos (Reset) pero que de oficio se reconverte en el Aceptar
        /// </summary>
        private SimpleButton resetButton1;

        /// <summary>
        /// Es el botón de cancelar.
        /// </summary>
        private SimpleButton cancelButton1;

        /// <summary>
        /// Determina si tuvo lugar el InitializeComponent.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Componentes de la clase.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Crea la instancia de la clase CtrlParameters
        /// </summary>
        /// <param name="showCancelButton">Debe mostrarse el botón Cancel</param>
        public CtrlParameters(bool showCancelButton) : base(showCancelButton)
        {
            InitializeComponent();
            // The reset and cancel buttons are private fields of the base control, so they are
            // read by reflection; the field names must match the DevExpress version in use.
            this.resetButton1 = (SimpleButton)ReflectionHelper.GetFieldValue(this, "resetButton");
            this.cancelButton1 = (SimpleButton)ReflectionHelper.GetFieldValue(this, "cancelButton");
            // The reset button is hidden and its place is taken by the submit button, which acts
            // as Accept.
            this.resetButton1.Visible = false;
            this.submitButton.Text = "Aceptar";    
            // The flag is set last because the base constructor and InitializeComponent can
            // trigger layout before the private buttons are fetched.
            this.initialized = true;
        }

        /// <summary>
        /// Es el botón de generar el reporte e intentar cerrar el diálogo.
        /// </summary>
        public SimpleButton SubmitButton
        {
            get { return this.submitButton; }
        }

        /// <summary>
        /// Es el botón de cerrar el diálogo sin generar reporte.
        /// </summary>
        public SimpleButton CancelButton
        {
            get { return this.cancelButton1; }
        }

        /// <summary>
        /// Inicializa el estado del control.
        /// </summary>
        /// <param name="e">Los datos del evento del Load</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.UpdateLayoutButtons();
        }

        /// <summary>
        /// Refresca el estado del control en caso de modificación de tamaño.
        /// </summary>
        /// <param name="e">Los datos del evento de Resize</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdateLayoutButtons();
        }

        /// <summary>
        /// Se organizan los botones del layout del diálogo.
        /// </summary>
        private void UpdateLayoutButtons()
        {
            // Resize can fire before the constructor has finished, when resetButton1 is still
            // null.
            if (this.initialized)
            {
                // The submit button is moved to where the hidden reset button sits each time the
                // layout may have changed.
                this.submitButton.Location = this.resetButton1.Location;
            }
        }

        /// <summary>
        /// Libera los recursos que está usando el control
        /// </summary>
        /// <param name="disposing">Es true si se deben liberar los recursos administrados además de los no administrados</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(543, 15);
            this.submitButton.Size = new System.Drawing.Size(61, 23);
            // 
            // CtrlParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtrlParameters";
            this.Size = new System.Drawing.Size(1083, 901);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
