using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using JalreRex.Commons;
using JalreRex.Commons.Utils;
using JalreRex.Data;
using JalreRex.Presentation;
using System.Drawing.Printing;
using System;

namespace JalreRex.Gui {
    /// <summary>
    /// Form hosting one screen; the controller set here is the presenter for the hosted control.
    /// </summary>
    public class ViewContainer : XtraForm {

        #region Properties

        #region Presenter

        private IController controller;

        public IController Controller {
            get { return controller; }
            set { controller = value; }
        }


        #endregion
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Obligatorio para la compatibilidad con el Diseñador.
        /// </summary>
        private IContainer components;

        #region Methods

        public ViewContainer() {
        }

        public void SetComponent(UserControl control) {
        }

        private void ControllerDisposing(object sender, DisposingControllerEventsArg e) {
        }

        protected override void OnClosed(EventArgs e) {
        }

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing) {
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar  
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
        }

        #endregion

        #endregion

        #endregion
    }
}
