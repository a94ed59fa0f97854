/*
 * Shows the saved project sessions and lets the user pick one to open, while a controller fills
 * the list and carries out search and delete. The embedded information control raises focus,
 * double-click and delete events. A focus change asks the controller for a summary and enables
 * Abrir only for a valid session. A double-click goes through the Abrir button, and Buscar and
 * delete go to the controller, which rebinds the list. On an OK close the selected session is
 * stored, or the close is cancelled with a warning when none is selected or it is not valid.
 * ObtenerSesionSeleccionada returns what that closing handler stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

using JalreRex.Data;
using DevExpress.XtraEditors.Controls;

namespace Opus.Control.Aplicacion.Services.Dialog
{
    public class AbrirProyectoDialog : XtraForm, IAbrirProyectoDialogo
    {
        private readonly string MensajeProyectoNoEncontrado;

        /// <summary>
        /// Set only by the constructor that takes a controller, and used by the focus, Buscar and
        /// delete handlers.
        /// </summary>
        private AbrirProyectoController controlador;
        /// <summary>
        /// Written by the closing handler and by the delete handler, and read through
        /// ObtenerSesionSeleccionada. It is null after an OK close that was refused.
        /// </summary>
        private DataRepositoryInfo selectedSessionInfo;

        private System.ComponentModel.IContainer components = null;
        private SimpleButton simpleButtonBuscar;
        private SimpleButton simpleButtonAbrir;
        private SimpleButton simpleButtonCancelar;
        private SimpleButton simpleButtonAyuda;
        private InformacionDeProyectoUserControl informacionDeProyectoUserControl;

        public AbrirProyectoDialog()
        {
            InitializeComponent();
            // Every close, whether through Abrir, Cancelar, Escape or the window box, passes
            // through this handler.
            this.FormClosing += new FormClosingEventHandler(this.AbrirProyectoDialogFormClosing);

            this.informacionDeProyectoUserControl.DoubleClickSelected += new EventHandler(this.ProyectosUserControlDoubleClickSelected);
            this.informacionDeProyectoUserControl.FocusedSessionChanged += new FocusedRowObjectChangedEventHandler(this.ProyectosUserControlFocusedSessionChanged);
            this.simpleButtonBuscar.Click += new EventHandler(this.SimpleButtonBuscarClick);
            // Setting DialogResult on Abrir makes a click close the dialog with OK, and the
            // closing handler can still refuse that close.
            this.simpleButtonAbrir.DialogResult = DialogResult.OK;
            this.informacionDeProyectoUserControl.EliminarItem += this.BorrarRegistroItemClick;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the controls and event wiring exist before
        /// the controller is stored.
        /// </summary>
        public AbrirProyectoDialog(AbrirProyectoController unControlador) : this()
        {
            controlador = unControlador;
        }
        
        /// <summary>
        /// Enlaza la lista de DataRepositoryInfo a la interfaz grafica.
        /// </summary>
        public void EnlazarListaDeSesiones(List<DataRepositoryInfo> listaDeSesiones)
        {
            // The controller calls this after loading, deleting and searching, so the grid always
            // shows the current list.
            informacionDeProyectoUserControl.PopulateList(listaDeSesiones);
        }
        
        /// <summary>
        /// Regisra los datos para establecer el focus en el item apropiado.
        /// </summary>
        /// <param name="dataRepositoryInfo">DRI del record que debera tener el focus</param>
        public void SetItemFocused(DataRepositoryInfo dataRepositoryInfo)
        {
            // The value goes to the control's FocusedItemMustBe property. The controller sets it
            // right after binding the list and before showing the dialog.
            informacionDeProyectoUserControl.FocusedItemMustBe = dataRepositoryInfo;
        }
        
        /// <summary>
        /// Este es el método llamado para presentar el dialogo y regresar la interacción grafica del usuario.
        /// </summary>
        /// <returns>es one of the Dialog results optained with the DialogResult object using the constants AbortRetryIgnore, Cancel, No, OK, OKCancel, Retry, RetryCancel, Yes, YesNo, YesNoCancel, and None.</returns>
        public DialogResult Mostrar()
        {
            // Blocks until the form really closes. A close cancelled in the closing handler keeps
            // the dialog open.
            return ShowDialog();
        }
        /// <summary>
        /// Obtiene la session seleccionada por el usuario.
        /// </summary>
        /// <returns>DRI del registro en la lista seleccinado.</returns>
        public DataRepositoryInfo ObtenerSesionSeleccionada()
        {
            // Only meaningful once Mostrar has returned or a delete has run, because those are the
            // only writers.
            return selectedSessionInfo;
        }

        private void AbrirProyectoDialogFormClosing(object sender, FormClosingEventArgs e)
        {
            // DialogResult already holds the value of whatever started the close, so OK here means
            // Abrir or Enter through AcceptButton.
            DialogResult resultado = this.DialogResult;

            // se aviso, que es mejor poner un aviso en lugar de abortar el abrir proyecto
            if (resultado == DialogResult.OK && (this.informacionDeProyectoUserControl.SelectedSession == null || !this.informacionDeProyectoUserControl.SelectedSession.IsValid))
            {
                e.Cancel = true;

                MessageBox.Show(this, MensajeProyectoNoEncontrado, "Abrir Proyecto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                // Cleared so that a caller cannot read a session left over from an earlier attempt
                // or from a delete.
                selectedSessionInfo = null;
            }
            else
            {
                // Any other close, Cancel included, stores the current selection. The controller
                // reads it only when the result is OK.
                selectedSessionInfo = this.informacionDeProyectoUserControl.SelectedSession;
            }
        }

        private void MostrarResumen(ProjectSessionExtract resumen)
        {
        }

        private void ProyectosUserControlDoubleClickSelected(object sender, EventArgs e)
        {
            // Going through the Abrir button gives a double-click the same OK result and the same
            // closing check as a click.
            this.simpleButtonAbrir.PerformClick();
        }

        private void ProyectosUserControlFocusedSessionChanged(object sender, FocusedRowObjectChangedEventArgs e)
        {
            // A null focused object leaves the Abrir button as it was.
            if (e.FocusedRowObject != null)
            {
                if (simpleButtonAbrir.Enabled)
                {
                    // Disabling first keeps Abrir off while the summary is fetched, and also if
                    // that call throws.
                    simpleButtonAbrir.Enabled = false;
                }
               
                DataRepositoryInfo dataSessionInfo = (DataRepositoryInfo)e.FocusedRowObject;
                var resumen = this.controlador.ObtenerResumenDeProyecto(dataSessionInfo);
                this.MostrarResumen(resumen);

                // Abrir ends up enabled only when IsValid is true, the same test the closing
                // handler applies.
                if (dataSessionInfo.IsValid)
                {
                    simpleButtonAbrir.Enabled = true;
                }
                else
                {
                    simpleButtonAbrir.Enabled = false;
                }
            }
        }

        private void SimpleButtonBuscarClick(object sender, EventArgs e)
        {
            // Buscar adds the works it finds to the list; the dialog stays open to choose one.
            this.controlador.BuscarProyectos(this);
        }

        private void BorrarRegistroItemClick(object sender, EventArgs e)
        {
            // The selection is captured before removal, so this field then holds the removed
            // session.
            this.selectedSessionInfo = this.informacionDeProyectoUserControl.SelectedSession;
            // The controller ignores null and entries no longer in the list, and only otherwise
            // saves the list and rebinds the dialog.
            this.controlador.EliminarProyectoDelRepositorio(this, this.selectedSessionInfo);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The information control fills the top and stretches with the form, and the four buttons
        /// sit on the bottom row. Abrir is the AcceptButton and Cancelar, whose DialogResult is
        /// Cancel, is the CancelButton, so Enter and Escape map to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.informacionDeProyectoUserControl = new InformacionDeProyectoUserControl();
            this.simpleButtonBuscar = new SimpleButton();
            this.simpleButtonAbrir = new SimpleButton();
            this.simpleButtonCancelar = new SimpleButton();
            this.simpleButtonAyuda = new SimpleButton();
            this.SuspendLayout();
            // 
            // informacionDeProyectoUserControl
            // 
            this.informacionDeProyectoUserControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.informacionDeProyectoUserControl.Location = new System.Drawing.Point(12, 12);
            this.informacionDeProyectoUserControl.Name = "informacionDeProyectoUserControl";
            this.informacionDeProyectoUserControl.Size = new System.Drawing.Size(660, 380);
            this.informacionDeProyectoUserControl.TabIndex = 0;
            // 
            // simpleButtonAyuda
            // 
            this.simpleButtonAyuda.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.simpleButtonAyuda.Location = new System.Drawing.Point(12, 404);
            this.simpleButtonAyuda.Name = "simpleButtonAyuda";
            this.simpleButtonAyuda.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonAyuda.TabIndex = 1;
            this.simpleButtonAyuda.Text = "Ayuda";
            // 
            // simpleButtonBuscar
            // 
            this.simpleButtonBuscar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButtonBuscar.Location = new System.Drawing.Point(435, 404);
            this.simpleButtonBuscar.Name = "simpleButtonBuscar";
            this.simpleButtonBuscar.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonBuscar.TabIndex = 2;
            this.simpleButtonBuscar.Text = "Buscar...";
            // 
            // simpleButtonAbrir
            // 
            this.simpleButtonAbrir.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButtonAbrir.Location = new System.Drawing.Point(516, 404);
            this.simpleButtonAbrir.Name = "simpleButtonAbrir";
            this.simpleButtonAbrir.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonAbrir.TabIndex = 3;
            this.simpleButtonAbrir.Text = "Abrir";
            // 
            // simpleButtonCancelar
            // 
            this.simpleButtonCancelar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButtonCancelar.DialogResult = DialogResult.Cancel;
            this.simpleButtonCancelar.Location = new System.Drawing.Point(597, 404);
            this.simpleButtonCancelar.Name = "simpleButtonCancelar";
            this.simpleButtonCancelar.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancelar.TabIndex = 4;
            this.simpleButtonCancelar.Text = "Cancelar";
            // 
            // AbrirProyectoDialog
            // 
            this.AcceptButton = this.simpleButtonAbrir;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancelar;
            this.ClientSize = new System.Drawing.Size(684, 439);
            this.Controls.Add(this.simpleButtonCancelar);
            this.Controls.Add(this.simpleButtonAbrir);
            this.Controls.Add(this.simpleButtonBuscar);
            this.Controls.Add(this.simpleButtonAyuda);
            this.Controls.Add(this.informacionDeProyectoUserControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AbrirProyectoDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Abrir Proyecto";
            this.ResumeLayout(false);
        }
    }
}
