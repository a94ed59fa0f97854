namespace JalreRex.Windows.Application
{
    using System.Windows.Forms;
    using JalreRex.Windows.UserInterfaceModel;

    /// <summary>
    /// Controlador de la aplicación: sigue al modelo de ventanas y crea o destruye la interfaz de
    /// cada ventana que se agrega o se quita.
    /// </summary>
    public abstract class BaseApplicationController
    {
        private readonly ApplicationModel application;

        protected BaseApplicationController(ApplicationModel application)
        {
            this.application = application;
            application.DocumentWindowAdded += AddDocumentWindow;
            application.DocumentWindowRemoved += RemoveDocumentWindow;
            application.ToolWindowAdded += AddToolWindow;
            application.ToolWindowRemoved += RemoveToolWindow;
        }

        public ApplicationModel Application
        {
            get { return application; }
        }

        protected abstract void AddDocumentWindow(int index, DocumentWindow window);

        protected abstract void RemoveDocumentWindow(DocumentWindow window, int removedIndex);

        protected abstract void AddToolWindow(int index, ToolWindow window);

        protected abstract void RemoveToolWindow(ToolWindow window);

        /// <summary>
        /// El control que muestra el objeto de interfaz de una ventana.
        /// </summary>
        protected Control GetControlReference(object uiInterface)
        {
            return uiInterface as Control;
        }
    }
}
