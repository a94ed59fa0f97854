/*
 * Contract of the application's main window, which lets views and controllers reach its ribbon,
 * panels, status bar and hosted documents without depending on the form class. Ribbon actions such
 * as saving, sheet handling, font styles and date navigation reach listeners through the declared
 * events. Controls, panels and documents are addressed by name strings, so callers must use the
 * same names that the implementing form gives them.
 */
namespace JalreRex.Windows
{
    using System;
    using System.Windows.Forms;
    using JalreRex.Commons.Services.Reporting.Custom;
    using JalreRex.Windows.EventsArgs;
    using JalreRex.Windows.Views;
    using Opus.Planet.AdministradorReportes.Reportes;

    /// <summary>
    /// Define el contrato que debe cumplir la ventana principal de la aplicación.
    /// </summary>
    public interface IMainForm
    {
        event EventHandler<EdicionGanttEventArgs> EdicionGantt;

        event EventHandler<VisualizacionEventArgs> MostrarHolguras;

        event EventHandler<EventArgs> CambioPestanaRibbon;

        event EventHandler<EventArgs> IrFechaInicio;

        event EventHandler<EventArgs> IrFechaTermino;

        event EventHandler<EventArgs> AbrirMatrizParametrica;

        event EventHandler<EventArgs> CerrarCad;

        event EventHandler<EventArgs> CerrarOleSpreadSheet;

        event EventHandler<EventArgs> CerrarConfiguracionFSR;

        event EventHandler<EventArgs> CerrarFSR;

        event EventHandler<EventArgs> CambiarFuenteFinanciamiento;

        event EventHandler<EventArgs> CambiarFondoFinanciamiento;

        event EventHandler<EventArgs> EliminarHoja;

        event EventHandler<EventArgs> CopiarHoja;

        event EventHandler<EventArgs> NuevaHoja;

        event EventHandler<EventArgs> Guardar;

        event EventHandler<EventArgs> GuardarComo;

        event EventHandler<EventArgs> Negrita;

        event EventHandler<EventArgs> Cursiva;

        event EventHandler<EventArgs> Subrayado;

        string DropDownSortControlString
        {
            get;
        }

        string CheckSortControlString
        {
            get;
        }

        void HabilitaControl(bool enabled, string nameControl);

        void MuestraControl(bool enabled, string nameControl);

        object ObtenerControl(string controlName);

        bool ObtenerPanelActivo(string panelName);

        /// <summary>
        /// Stores a document under a control name. ObtenerDocumento and LimpiarDocumento fetch or
        /// clear it using that same name.
        /// </summary>
        void AgregaDocumento(IDocumentoWindows documento, string nameControl);

        IDocumentoWindows ObtenerDocumento(string nameControl);

        void LimpiarDocumento(string nameControl);

        void HabilitarSubMenuOpusOle(bool activar);

        void CerrarOle();

        void CerrarWord();

        void HabilitarMenuRibbonVistaActual();

        void MostrarView(string commandViewName, string projectSessionId);

        IViewController ObtenerViewController();

        void PushCheckButton(bool pushed, string nameControl);

        /// <summary>
        /// Shows or hides the status bar progress bar with the given maximum.
        /// StatusBarProgressIncrement advances that same bar.
        /// </summary>
        void SetStatusBarProgress(bool visible, int maximum);

        void StatusBarProgressIncrement(int progress);

        void SetCursor(Cursor cursor);

        void CerrarPanelesHabilitados();

        /// <summary>
        /// Exposes the open project's context to views. ObtenerProjectSessionId returns a session
        /// id string, the same kind of value that MostrarView takes.
        /// </summary>
        JalreRex.Windows.ProjectContext.IProjectContext GetProjectContext();

        string ObtenerProjectSessionId();

        void BringToFrontPanel(string panelName);

        void ActualizarListaDeSubvistas(IView view);

        void HabilitarMenuRibbon(string viewName);

        void MostrarConfiguracionOpus();

        void CambiarTextoComando(string comando, string texto);

        bool FeatureHaspExists(int featureId);

        int NivelExpansionSolicitado
        {
            get;
        }

        void ClickButton(string nameControl);

        void RemueveVentanaDeLlave(string windowId);

        void ValidaLogoutM2(string windowId);

        /// <summary>
        /// Links a view window id to a view controller key. RemueveVentanaDeLlave and
        /// ValidaLogoutM2 also take a window id.
        /// </summary>
        void AddVistaALlave(string viewControllerKey, string viewWindowId);

        void HabilitarPropertySkin();

        TipoPorcentajes ObtenerTipoPorcentajes();

        void SetOptionAjuste(int sistema, string ppNum, string seleccion);

        bool DebeRecalcular(int value);
    }
}
