namespace Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Jalrerex.Windows.ProjectSession;

    /// <summary>
    /// ventana con la lista de repositorios locales/remotos
    /// </summary>
    public class BuscarProyectoDialogo : XtraForm
    {
        /// <summary>
        /// Message text shown when the repository cannot be accessed.
        /// </summary>
        private string errorAcceso;
        /// <summary>
        /// Message text shown when the server cannot be reached.
        /// </summary>
        private string errorServer;
        /// <summary>
        /// Backing delegate for AfterInicializeDialogEvent, raised once the dialog has been set up.
        /// </summary>
        private EventHandler afterInicializeDialogEvent;
        /// <summary>
        /// Backing delegate for BeforeClosingDialogEvent, raised before the dialog closes.
        /// </summary>
        private EventHandler beforeClosingDialogEvent;
        /// <summary>
        /// Backing delegate for GetProjectTypeEvent.
        /// </summary>
        private EventHandler getProjectTypeEvent;
        /// <summary>
        /// Guards the default search so it runs at most once per dialog.
        /// </summary>
        private bool defaultSearchedExecuted;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Controller that supplies the data for this dialog.
        /// </summary>
        public BuscarProyectoController controlador;

        public JalreRex.Windows.ProjectSession.ProjectSessionInfo projectSeleccionado;

        protected InformacionDeProyectoUserControl informacionDeProyectoUserControl;

        protected DevExpress.XtraEditors.SimpleButton simpleButtonAceptar;

        protected DevExpress.XtraEditors.SimpleButton simpleButtonCancelar;

        protected DevExpress.XtraEditors.SimpleButton simpleButtonAyuda;

        protected BindingSource bindingSource;

        protected DevExpress.XtraGrid.GridControl gridControlProyectos;

        protected DevExpress.XtraGrid.Views.Grid.GridView gridViewProyectos;

        protected GridColumn gridColumnTitulo;

        protected GridColumn gridColumnModulo;

        protected GridColumn gridColumnDataBaseVersion;

        protected ImageList imageList;

        protected DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;

        protected GridColumn gridColumnIsFolder;

        protected GridColumn gridColumnImage;

        protected DevExpress.XtraBars.PopupMenu popupMenu;

        protected DevExpress.XtraBars.BarManager barManager1;

        protected DevExpress.XtraBars.BarDockControl barDockControlTop;

        protected DevExpress.XtraBars.BarDockControl barDockControlBottom;

        protected DevExpress.XtraBars.BarDockControl barDockControlLeft;

        protected DevExpress.XtraBars.BarDockControl barDockControlRight;

        protected DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditSeleccion;

        protected DevExpress.XtraEditors.SimpleButton simpleButtonBuscarRemoto;

        protected DevExpress.XtraEditors.SimpleButton simpleButtonBuscarLocal;

        protected DevExpress.XtraEditors.LabelControl labelControl1;

        protected DevExpress.XtraEditors.PanelControl panelControl1;

        protected DevExpress.XtraEditors.LabelControl labelPath;

        protected DevExpress.XtraEditors.SimpleButton simpleButtonCarpetaSubir;

        protected DevExpress.XtraEditors.RadioGroup radioGroupFiltroObras;

        /// <summary>
        /// Explicit accessors store subscribers in the private delegate field.
        /// </summary>
        public event EventHandler AfterInicializeDialogEvent
        {
            add
            {
            }

            remove
            {
            }
        }

        public event EventHandler BeforeClosingDialogEvent
        {
            add
            {
            }

            remove
            {
            }
        }

        public event EventHandler GetProjectTypeEvent
        {
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// The flag decides whether the grid lets the user check more than one project.
        /// </summary>
        public BuscarProyectoDialogo(bool permitirSeleccionMultiple)
        {
        }

        /// <summary>
        /// Establece el texto que se mostrara en el RadioButton que filtra por un modulo especifico
        /// </summary>
        /// <param name="texto">Texto a mostrar</param>
        /// <remarks>
        /// Este evento debe llamarse despues de inicializar el dialogo y antes de mandar a mostrar el dialogo
        /// </remarks>
        public void SetTextoRadioButtonModuloEspecifico(string texto)
        {
        }

        /// <summary>
        /// Establece el texto que se mostrara en boton local(Modulo Especifico)
        /// </summary>
        /// <param name="texto">Texto a mostrar</param>
        /// <remarks>
        /// Este evento debe llamarse despues de inicializar el dialogo y antes de mandar a mostrar el dialogo
        /// </remarks>
        public void SetTextoBotonRepositorioPredeterminado(string texto)
        {
        }

        /// <summary>
        /// To this Dialog only local searchs
        /// </summary>
        public bool SoloLocales
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// To this Dialog only catalogos
        /// </summary>
        public bool SoloCatalogos
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Write-only: sets the server used by the default search.
        /// </summary>
        public string ServidorPredeterminado
        {
            set
            {
            }
        }

        /// <summary>
        /// True when every row that can be selected is already selected, used to keep the
        /// select-all state consistent.
        /// </summary>
        private bool AreAllPossibleRowsSelected()
        {
            return true;
        }

        /// <summary>
        /// Folder rows and rows that fail validation are not meant to be selectable.
        /// </summary>
        private bool IsRowSelectable(int rowHandle)
        {
            return true;
        }

        public List<ProjectSessionInfoBase> ObtenerPropuestaSeleccionada()
        {
            return null;
        }

        public void CargarPropuestasPredeterminado()
        {
        }

        private void SimpleButtonBuscarPredeterminadoClick(object sender, EventArgs e)
        {
        }

        private void SimpleButtonBuscarRemotoClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Llena la lista de propuestas
        /// </summary>
        private void Buscar(InfoConexion infoConexion)
        {
        }

        /// <summary>
        /// Replaces the grid contents with the given sessions.
        /// </summary>
        private void CambiarListaDeSesiones(List<ProjectSessionInfoBase> sesiones)
        {
        }

        private void SimpleButtonAyudaClick(object sender, EventArgs e)
        {
        }

        private void MostrarAyuda()
        {
        }

        private void BuscarPropuestaDialogHelpRequested(object sender, HelpEventArgs hlpevent)
        {
        }

        /// <summary>
        /// Raises BeforeClosingDialogEvent before the form goes away.
        /// </summary>
        private void BuscarPropuestaDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void gridViewProyectos_DoubleClick(object sender, EventArgs e)
        {
        }

        private void gridViewProyectos_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
        }

        private void MostrarResumen(ProjectSessionExtract resumen)
        {
        }

        /// <summary>
        /// Devuelve true si la posicion del Mouse se encuentra dentro del row
        /// </summary>
        /// <param name="gridHitInfo"></param>
        /// <returns></returns>
        public virtual bool IsValidAreaForViewPopup(GridHitInfo gridHitInfo)
        {
            return true;
        }

        /// <summary>
        /// Moves the listing one folder up.
        /// </summary>
        private void simpleButtonCarpetaSubir_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills unbound columns such as the row image from the bound session object.
        /// </summary>
        private void gridViewProyectos_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
        }

        private void gridViewProyectos_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
        }

        /// <summary>
        /// The default search runs here, after the form is visible, so errors are shown over the
        /// dialog.
        /// </summary>
        private void BuscarProyectoDialogo_Shown(object sender, EventArgs e)
        {
        }

        private void gridViewProyectos_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void gridViewProyectos_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Se ejecuta al cerrar el dialog (Dispose)
        /// </summary>
        /// <param name="disposing"></param>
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
        }

        #endregion
    }
}
