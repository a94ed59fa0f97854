namespace JalreRex.Windows.Application
{
    using System;
    using System.Linq;
    using JalreRex.Windows.UserInterfaceModel;

    /// <summary>
    /// Modelo de ventanas de la aplicación: los proyectos abiertos con sus vistas y las ventanas de
    /// herramientas. Avisa al controlador de cada ventana que se agrega o se quita.
    /// </summary>
    public class ApplicationModel
    {
        private readonly ProjectWindowCollection projectWindows = new ProjectWindowCollection();
        private readonly ToolWindowCollection toolWindows = new ToolWindowCollection();

        /// <summary>
        /// Una ventana de documento (proyecto o vista) agregada, con su índice en su colección.
        /// </summary>
        public event Action<int, DocumentWindow> DocumentWindowAdded;

        /// <summary>
        /// Una ventana de documento quitada, con el índice que tenía en su colección.
        /// </summary>
        public event Action<DocumentWindow, int> DocumentWindowRemoved;

        public event Action<int, ToolWindow> ToolWindowAdded;

        public event Action<ToolWindow> ToolWindowRemoved;

        public ProjectWindowCollection ProjectWindows
        {
            get { return projectWindows; }
        }

        public ToolWindowCollection ToolWindows
        {
            get { return toolWindows; }
        }

        /// <summary>
        /// La vista que tiene el foco.
        /// </summary>
        public ViewWindow SelectedViewWindow { get; set; }

        /// <summary>
        /// La ventana con el nombre dado: un proyecto, una vista de un proyecto o una ventana de
        /// herramientas; null si no hay ninguna de ese tipo.
        /// </summary>
        public T GetItem<T>(string name) where T : UIElement
        {
            UIElement item = (UIElement)projectWindows[name] ?? toolWindows[name];
            if (item == null)
            {
                item = projectWindows.Select(project => project.FindViewWindow(name)).FirstOrDefault(view => view != null);
            }
            return item as T;
        }

        public void AddItem(ProjectWindow window)
        {
            projectWindows.Add(window);
            if (DocumentWindowAdded != null) { DocumentWindowAdded(projectWindows.Count - 1, window); }
        }

        public void AddItem(ToolWindow window)
        {
            toolWindows.Add(window);
            if (ToolWindowAdded != null) { ToolWindowAdded(toolWindows.Count - 1, window); }
        }

        /// <summary>
        /// Agrega una vista a un proyecto o a otra vista.
        /// </summary>
        public void AddItem(DocumentWindow parent, ViewWindow view)
        {
            ViewWindowCollection views = parent is ProjectWindow ? ((ProjectWindow)parent).Views : ((ViewWindow)parent).ChildViews;
            views.Add(view);
            if (DocumentWindowAdded != null) { DocumentWindowAdded(views.Count - 1, view); }
        }

        public void RemoveItem(ProjectWindow window)
        {
            int index = projectWindows.IndexOf(window);
            if (index < 0) { return; }
            projectWindows.RemoveAt(index);
            if (DocumentWindowRemoved != null) { DocumentWindowRemoved(window, index); }
        }

        public void RemoveItem(ToolWindow window)
        {
            if (toolWindows.Remove(window) && ToolWindowRemoved != null) { ToolWindowRemoved(window); }
        }

        /// <summary>
        /// Quita una vista de un proyecto o de otra vista.
        /// </summary>
        public void RemoveItem(DocumentWindow parent, ViewWindow view)
        {
            ViewWindowCollection views = parent is ProjectWindow ? ((ProjectWindow)parent).Views : ((ViewWindow)parent).ChildViews;
            int index = views.IndexOf(view);
            if (index < 0) { return; }
            views.RemoveAt(index);
            if (DocumentWindowRemoved != null) { DocumentWindowRemoved(view, index); }
        }
    }
}
