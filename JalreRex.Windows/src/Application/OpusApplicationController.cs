namespace JalreRex.Windows.Application
{
    using System;
    using System.Windows.Forms;
    using JalreRex.Commons;
    using JalreRex.Windows.Core;
    using JalreRex.Windows.Core.EventArguments;
    using JalreRex.Windows.UserInterfaceControls;
    using JalreRex.Windows.UserInterfaceControls.ViewControls;
    using JalreRex.Windows.UserInterfaceModel;

    /// <summary>
    /// Controlador de la aplicación del tipo <i>Estación de trabajo</i>.
    /// </summary>
    public class OpusApplicationController : BaseApplicationController
    {
        #region Fields
        private Form mainForm;
        private bool quitandoVista;
        #endregion

        #region Constructors
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="OpusApplicationController"/> con los parámetros especificados.
        /// </summary>
        /// <param name="application">La aplicación asociada a este controlador.</param>
        /// <param name="parentForm">La ventana padre de este manejador de aplicación.</param>
        /// <mpublic-attribute components="frame" nature="controller" since="2.0" />
        public OpusApplicationController(ApplicationModel application, Form parentForm)
            : base(application)
        {
            this.mainForm = parentForm;
            this.mainForm.MdiChildActivate += new EventHandler(this._parentForm_MdiChildActivate);
            this.Application.ProjectWindows.SelectedIndexChanged += new DataEventHandler<ProjectWindow>(ProjectWindows_SelectedIndexChanged);
        }
        #endregion

        #region Application events
        /// <summary>
        /// Evento que indica que el proyecto seleccionado ha cambiado.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event DataEventHandler<ProjectWindow> ProjectSelectedChanged;

        /// <summary>
        /// Evento que indica que la vista seleccionada del proyecto puede haber cambiado.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event DataEventHandler<ProjectWindow> ProjectSelectedViewChanged;

        /// <summary>
        /// Evento que indica que la vista seleccionada ha cambiado.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event DataEventHandler<ViewWindow> FocusedViewChanged;

        /// <summary>
        /// Evento que indica que se ha agregado un proyecto a la aplicación.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event DataEventHandler<ProjectWindow> ProjectWindowAdded;

        /// <summary>
        /// Evento que indica que se ha removido un proyecto a la aplicación.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event DataEventHandler<ProjectWindow> ProjectWindowRemoved;

        /// <summary>
        /// Evento que indica que está por removerse un proyecto a la aplicación.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event DataEventHandler<ProjectWindow> ProjectWindowRemoving;

        /// <summary>
        /// Evento que indica que se ha agregado una vista.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event DataEventHandler<ViewWindow> ViewWindowAdded;

        /// <summary>
        /// Evento que indica que se ha removido una vista.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event EventHandler ViewWindowRemoved;

        /// <summary>
        /// Evento que indica que está por removerse una vista.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event DataEventHandler<ViewWindow> ViewWindowRemoving;

        /// <summary>
        /// Evento que se usa para actualizar la barra de estado de la aplicación.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="event" since="2.0" />
        public event DataEventHandler<string> UpdateStatus;
        #endregion
      
        #region Handler methods (implementation)
        /// <summary>
        /// Cierra la aplicación actual.
        /// </summary>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        public void CloseApplication()
        {
        }

        /// <summary>
        /// Adiciona la ventana det ipo documento especificada a la aplicación.
        /// </summary>
        /// <param name="index">El índice de la colección de ventanas en la aplicación.</param>
        /// <param name="window">La ventana a agregar.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected override void AddDocumentWindow(int index, DocumentWindow window)
        {
            if (window is ProjectWindow)
            {
                AddProjectWindow(index, (ProjectWindow)window);
                // The added event is raised only after the child form exists and is tiled, so
                // handlers can already find the project's MDI child by name.
                OnProjectWindowAdded(new DataEventArgs<ProjectWindow>((ProjectWindow)window));
            }
            else if (window is ViewWindow)
            {
                AddViewWindow(index, (ViewWindow)window);
                // Raised after AddViewWindow has run. A view with no parent, or whose project has
                // no child form, still raises this event even though no page was created for it.
                OnViewWindowAdded(new DataEventArgs<ViewWindow>((ViewWindow)window));
            }
        }

        /// <summary>
        /// Adiciona la ventana tipo proyecto especificada a la aplicación.
        /// </summary>
        /// <param name="index">El índice de la colección de ventanas en la aplicación.</param>
        /// <param name="window">La ventana a agregar.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void AddProjectWindow(int index, ProjectWindow window)
        {
            // iniciamos el manejador de eventos de la ventana tipo proyecto
            window.SelectedViewChanged += new EventHandler(projectWindow_SelectedViewChanged);

            FrmProjectWindow frmMDIChild = CreateChildForm(window);
            frmMDIChild.Show();

            // si hay más de una ventana organizamos que sea tipo mosaico
            if (mainForm.MdiChildren.Length > 1)
            {
                mainForm.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
            }
        }
        
        /// <summary>
        /// Adiciona la ventana de la vista especificada a la aplicación.
        /// </summary>
        /// <param name="index">El índice de la colección de vistas en la aplicación.</param>
        /// <param name="window">La vista a agregar.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void AddViewWindow(int index, ViewWindow window)
        {
            // Views without a parent are not placed anywhere: no page, no container and no
            // PropertyChanged subscription. This means later Status changes of such a view never
            // reach the status bar.
            if (window.Parent != null)
            {
                // se asegura del activar la ventana padre
                window.Parent.Select();

                // se asocia al evento de cambio de propiedad de la ventana de vista especificada
                window.PropertyChanged += new PropertyChangedEventHandler(viewWindow_PropertyChanged);
                // The project window's Name is the key for its MDI child, because CreateChildForm
                // copies it into Form.Name.
                string projectName = window.GetParentProjectWindow().Name;

                FrmProjectWindow frmChild = GetChildForm(projectName);
                if (frmChild != null)
                {
                    NestedViewContainer container;

                    // There are three placements. A parent view whose UI is an IViewContainer
                    // hosts the child itself. Any other parent view gets a nested container on its
                    // root's page. A view directly under the project gets a new main page at
                    // index.
                    if (window.Parent is ViewWindow)
                    {
                        // When the parent UI is itself a container, the view is handed to it and
                        // the method returns early. SetViewPage is never called, so no
                        // NestedViewContainer is created for this view. It is also made the
                        // application's selected view right away.
                        if (window.Parent.UIInterface is IViewContainer)
                        {
                            (window.Parent.UIInterface as IViewContainer).AddView(window);
                            window.Select();
                            this.Application.SelectedViewWindow = window;
                            return;
                        } 
                        else
                        {
                            // esto crea un contenedor para ubicar a la vista como descendiente de ella, la idea es
                            // que todos los contenedores hijos de un contenedor raíz, sean parte de la misma página que
                            // identifica al contenedor raíz de la vista
                            string rootViewName = window.GetRootViewWindow().Name;
                            // All descendants of one root view share the page named after that
                            // root. The container is identified by root name, parent name and view
                            // name.
                            container = frmChild.AddChildViewContainer(rootViewName, window.Parent.Name, window.Name, window.Title);
                        }
                    }
                    else
                    {
                        // creamos el contenedor principal de la vista en la ventana del proyecto
                        container = frmChild.AddMainViewContainer(index, window.Name, window.Title);
                    }
                    
                    // The UI control is attached to the container before Select, so selecting the
                    // view finds its page already populated.
                    SetViewPage(window, container);
                    window.Select();
                }
            }
        }

        /// <summary>
        /// Remueve la ventana del tipo documento especificada de la aplicación.
        /// </summary>
        /// <param name="window">La ventana a remover.</param>
        /// <param name="removedIndex">El índice removido de la colección de ventanas en la aplicación.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected override void RemoveDocumentWindow(DocumentWindow window, int removedIndex)
        {
            if (window is ProjectWindow)
            {
                RemoveProjectWindow((ProjectWindow)window);
                OnProjectWindowRemoved(new DataEventArgs<ProjectWindow>((ProjectWindow)window));
            }
            else if (window is ViewWindow)
            {
                ((IMainForm)mainForm).RemueveVentanaDeLlave(window.Name);

                // Order matters here. ViewWindowRemoving fires while the view is still attached to
                // its UI and page. ViewWindowRemoved fires only after RemoveViewWindow has
                // detached it, and carries no view.
                OnViewWindowRemoving(new DataEventArgs<ViewWindow>((ViewWindow)window));
                RemoveViewWindow((ViewWindow)window, removedIndex);
                OnViewWindowRemoved(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Remueve la ventana del tipo proyecto especificada de la aplicación.
        /// </summary>
        /// <param name="window">La ventana a agregar.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void RemoveProjectWindow(ProjectWindow window)
        {
            // Unsubscribing with a new delegate works because delegates compare by target and
            // method. It must run before the form is destroyed so the model stops driving a
            // disposed form.
            window.SelectedViewChanged -= new EventHandler(projectWindow_SelectedViewChanged);
            DestroyChildForm(window.Name);

            // With no projects left the selection is cleared. Otherwise the remaining children are
            // retiled and the active one is activated again so the model follows the visible form.
            if (this.Application.ProjectWindows.Count == 0)
            {
                this.Application.ProjectWindows.Selected = null;
            } else
            {
            mainForm.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);

            (mainForm.ActiveMdiChild as FrmProjectWindow).Activar();
            }
       
        }

        /// <summary>
        /// Remueve la vista especificada de la aplicación.
        /// </summary>
        /// <param name="window">La vista a remover.</param>
        /// <param name="removedIndex">El índice removido de la colección de vista en la aplicación.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void RemoveViewWindow(ViewWindow window, int removedIndex)
        {
            // se desasocia del evento de cambio de propiedad de la ventana de vista especificada
            window.PropertyChanged -= new PropertyChangedEventHandler(viewWindow_PropertyChanged);

            ProjectWindow projectWindow = window.GetParentProjectWindow();
            if (projectWindow != null)
            {
                FrmProjectWindow frmChild = GetChildForm(projectWindow.Name);
                if (frmChild != null)
                {
                    // Only views directly under the project own a page and take part in the
                    // project's selected-view rotation. Nested views are removed from their parent
                    // container or their nested container.
                    if (window.Parent == projectWindow)
                    {
                        // removedIndex refers to the list after the view was taken out, so the
                        // view that followed it now sits at that index. For example, with three
                        // views, removing index 1 leaves Count 2 and selects Views[1], the former
                        // third view. Removing index 2 leaves Count 2, so 1 >= 2 fails and
                        // Views[1] is selected. Removing the only view leaves Count 0 and selects
                        // null.
                        if (projectWindow.Views.Count - 1 >= removedIndex)
                        {
                            projectWindow.SelectedView = projectWindow.Views[removedIndex];
                        } 
                        else if (projectWindow.Views.Count > 0)
                        {
                            projectWindow.SelectedView = projectWindow.Views[removedIndex - 1];
                        } 
                        else
                        {
                            projectWindow.SelectedView = null;
                        }
                        // The selection is moved before the page is closed, so the page close
                        // never lands on the removed view as the current one.
                        frmChild.CloseViewPage(window.Name);
                    }
                    else
                    {
                        if (window.Parent.UIInterface is IViewContainer)
                        {
                            (window.Parent.UIInterface as IViewContainer).RemoveView(window);
                            window.UIInterface = null;
                        }
                        else
                        {
                            frmChild.CloseViewContainer(window.GetRootViewWindow().Name, window.Name);
                        }
                    }

                    // desasocia la interfaz con el modelo de la ventana
                    window.UIInterface = null;
                }
            }            
        }

        /// <summary>
        /// Adiciona la ventana tipo herramienta a la aplicación.
        /// </summary>
        /// <param name="index">El índice de la colección de ventanas en la aplicación.</param>
        /// <param name="window">La ventana a agregar.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected override void AddToolWindow(int index, ToolWindow window)
        {

        }

        /// <summary>
        /// Remueve la ventana tipo herramienta a la aplicación.
        /// </summary>
        /// <param name="window">La ventana a agregar.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected override void RemoveToolWindow(ToolWindow window)
        {

        }
        #endregion

        /// <summary>
        /// Crea la hija del tipo asociado a la ventana especificada.
        /// </summary>
        /// <param name="window">La ventana base.</param>
        /// <returns>La interfaz asociada a ventana tipo proyecto.</returns>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        FrmProjectWindow CreateChildForm(BaseWindow window)
        {
            // Each project gets its own MDI child. Name and Tag link it back to the model window,
            // and GetChildForm and the handlers look it up by that Name.
            FrmProjectWindow frmChild = new FrmProjectWindow();
            frmChild.Text = window.Title;
            frmChild.Name = window.Name;
            frmChild.Tag = window;
            frmChild.MdiParent = mainForm;
            frmChild.WindowState = FormWindowState.Maximized;

            // Subscriptions are made here and undone only in DestroyChildForm, so every created
            // child must be destroyed through that method to release them.
            AttachToMdiChildEvents(frmChild);

            return frmChild;
        }

        /// <summary>
        /// Destruye la hija del tipo asociado al nombre especificado.
        /// </summary>
        /// <param name="name">El nombre de la ventana a destruir.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        void DestroyChildForm(string name)
        {
            FrmProjectWindow frmChild = GetChildForm(name);
            if (frmChild != null)
            {
                // The handlers are detached before Dispose, so closing events raised during
                // disposal do not re-enter the controller and remove the project a second time.
                // Clearing Tag drops the form's reference to the model window.
                DettachMdiChildEvents(frmChild);
                frmChild.Tag = null;
                frmChild.Dispose();
            }
        }

        /// <summary>
        /// Adjunta los eventos de la forma hija especificada.
        /// </summary>
        /// <param name="frmChild">El tipo de ventana form hija a asociar.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        void AttachToMdiChildEvents(FrmProjectWindow frmChild)
        {
            frmChild.ViewPageClosed    += new DataEventHandler<string>(frmChild_ViewPageClosed);
            frmChild.ViewClosed        += new EventHandler<ViewClosedEventArgs>(frmChild_ViewClosed);
            frmChild.ViewPageSelectedChanged += new DataEventHandler<string>(frmChild_ViewPageSelectedChanged);
            frmChild.ProjectWindowClosing        += new System.Windows.Forms.FormClosingEventHandler(frmChild_FormClosing);
            frmChild.FocusedViewChanged        += new DataEventHandler<string>(frmChild_FocusedViewChanged);
        }

        /// <summary>
        /// Desasocia los eventos de la forma hija especificada.
        /// </summary>
        /// <param name="frmChild">El tipo de ventana form hija a desasociar.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        void DettachMdiChildEvents(FrmProjectWindow frmChild)
        {
            frmChild.ViewPageClosed    -= new DataEventHandler<string>(frmChild_ViewPageClosed);
            frmChild.ViewClosed        -= new EventHandler<ViewClosedEventArgs>(frmChild_ViewClosed);
            frmChild.ViewPageSelectedChanged -= new DataEventHandler<string>(frmChild_ViewPageSelectedChanged);
            frmChild.ProjectWindowClosing        -= new System.Windows.Forms.FormClosingEventHandler(frmChild_FormClosing);
            frmChild.FocusedViewChanged        -= new DataEventHandler<string>(frmChild_FocusedViewChanged);
        }

        /// <summary>
        /// Devuelve la forma hija cuyo nombre sea el especificado.
        /// </summary>
        /// <param name="name">El nombre o identificador de la forma deseada.</param>
        /// <returns>la hija especificada; nulo si no se encuentra.</returns>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        FrmProjectWindow GetChildForm(string name)
        {
            // Every MDI child is cast to FrmProjectWindow, so any other form type added as a child
            // of mainForm makes this loop throw InvalidCastException. The first child whose Name
            // matches is returned.
            foreach (FrmProjectWindow frm in mainForm.MdiChildren)
            {
                if (frm.Name == name)
                {
                    return frm;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Asocia el objeto interface (UI) asociado a la vista con una página de la 
        /// vista especificada en el control tab.
        /// </summary>
        /// <param name="window">Ventana base.</param>
        /// <param name="container">El contenedor encargado de llevar a cabo la inserción.</param> 
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        void SetViewPage(BaseWindow window, NestedViewContainer container)
        {
            // The panel is named after the view so the form can find the view's panel by view
            // name.
            container.Panel1.Name = window.Name;
            Control control = GetControlReference(window.UIInterface);
            container.Panel1.Controls.Add(control);
            // Dock is set on the first child of Panel1. That is the control just added only when
            // the panel had no controls before.
            container.Panel1.Controls[0].Dock = DockStyle.Fill;

            // Controls that handle containers are given their own container, so they can add
            // nested views to it.
            if (control is IViewContainerHandler)
            {
                ((IViewContainerHandler)control).ViewContainer = container;
            }
        }
        
        #region Event firing methods
        
        /// <summary>
        /// Genera el evento <see cref="ProjectSelectedChanged"/>.
        /// </summary>
        /// <param name="e">Un <see cref="DataEventArgs{T}"/> con los argumentos del evento.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void OnProjectSelectedChanged(DataEventArgs<ProjectWindow> e)
        {
            DataEventHandler<ProjectWindow> handler = ProjectSelectedChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Genera el evento <see cref="ProjectSelectedViewChanged"/>.
        /// </summary>
        /// <param name="e">Un <see cref="DataEventArgs{T}"/> con los argumentos del evento.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void OnProjectSelectedViewChanged(DataEventArgs<ProjectWindow> e)
        {
            DataEventHandler<ProjectWindow> handler = ProjectSelectedViewChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Genera el evento <see cref="ProjectWindowAdded"/>.
        /// </summary>
        /// <param name="e">Un <see cref="DataEventArgs{T}"/> con los argumentos del evento.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void OnProjectWindowAdded(DataEventArgs<ProjectWindow> e)
        {
            DataEventHandler<ProjectWindow> handler = ProjectWindowAdded;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Genera el evento <see cref="ProjectWindowRemoved"/>.
        /// </summary>
        /// <param name="e">Un <see cref="DataEventArgs{T}"/> con los argumentos del evento.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void OnProjectWindowRemoved(DataEventArgs<ProjectWindow> e)
        {
            DataEventHandler<ProjectWindow> handler = ProjectWindowRemoved;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Genera el evento <see cref="ViewWindowAdded"/>.
        /// </summary>
        /// <param name="e">Un <see cref="DataEventArgs{T}"/> con los argumentos del evento.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void OnViewWindowAdded(DataEventArgs<ViewWindow> e)
        {
            DataEventHandler<ViewWindow> handler = ViewWindowAdded;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Genera el evento <see cref="ViewWindowRemoved"/>.
        /// </summary>
        /// <param name="e">Un <see cref="EventArgs"/> con los argumentos del evento.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void OnViewWindowRemoved(EventArgs e)
        {
            EventHandler handler = ViewWindowRemoved;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Genera el evento <see cref="ViewWindowRemoving"/>.
        /// </summary>
        /// <param name="e">Un <see cref="DataEventArgs{T}"/> con los argumentos del evento.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void OnViewWindowRemoving(DataEventArgs<ViewWindow> e)
        {
            DataEventHandler<ViewWindow> handler = ViewWindowRemoving;

            if (handler != null)
            {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Genera el evento <see cref="FocusedViewChanged"/>.
        /// </summary>
        /// <param name="e">Un <see cref="DataEventArgs{T}"/> con los argumentos del evento.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void OnFocusedViewChanged(DataEventArgs<ViewWindow> e)
        {
            DataEventHandler<ViewWindow> handler = FocusedViewChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Genera el evento <see cref="UpdateStatus"/>.
        /// </summary>
        /// <param name="e">Un <see cref="DataEventArgs{T}"/> con los argumentos del evento.</param>
        /// <mpublic-attribute components="frame" nature="method" since="2.0" />
        protected virtual void OnUpdateStatus(DataEventArgs<string> e)
        {
            DataEventHandler<string> handler = UpdateStatus;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Eventos generales del contenedor
        void _parentForm_MdiChildActivate(object sender, EventArgs e)
        {
            // This handler keeps the model in step with the UI. Activating a child form selects
            // the matching project, which in turn raises ProjectWindows_SelectedIndexChanged. That
            // handler activates the form again, but by then it is already active.
            Form frmChild = mainForm.ActiveMdiChild;
            if (frmChild != null)
            {
                this.Application.GetItem<ProjectWindow>(frmChild.Name).Select();
            }
        }
        #endregion

        #region Eventos de las formas MDI hijas
        /// <summary>
        /// Manejador del evento que se genera al cerrar uno de los controles principales de la vista.
        /// </summary>
        /// <param name="sender">El emisor del evento.</param>
        /// <param name="e">Un <see cref="EventArgs"/> que contiene los datos del evento.</param>
        void frmChild_ViewPageClosed(object sender, DataEventArgs<string> e)
        {
            FrmProjectWindow frm = (FrmProjectWindow)sender;
            ProjectWindow projectWindow = this.Application.ProjectWindows[frm.Name];
            // The indexer may return no view for a page name. In that case nothing is removed.
            ViewWindow viewWindow = projectWindow.Views[e.Data];

            if (viewWindow != null)
            {
                this.Application.RemoveItem(projectWindow, viewWindow);
            }
        }

        /// <summary>
        /// Manejador de cierre de la ventana de la vista actual.
        /// </summary>
        void frmChild_ViewClosed(object sender, ViewClosedEventArgs e)
        {
        }

        /// <summary>
        /// Manejador de cierre de la ventana de proyecto.
        /// </summary>
        void frmChild_FormClosing(object sender, FormClosingEventArgs e)
        {
            FrmProjectWindow frm = (FrmProjectWindow)sender;
            ProjectWindow projectWindow = this.Application.ProjectWindows[frm.Name];
            // Views are removed from the last one to the first so the remaining indices never
            // shift. The loop ends only because each RemoveItem call shrinks Views. The project
            // itself is removed only once it has no views left.
            while (projectWindow.Views.Count > 0)
            {
                this.Application.RemoveItem(projectWindow, projectWindow.Views[projectWindow.Views.Count - 1]);
            }

            this.Application.RemoveItem(projectWindow);
        }

        /// <summary>
        /// Manejador del evento que se genera al seleccionar una pestaña de una vista.
        /// </summary>
        /// <param name="sender">El emisor del evento.</param>
        /// <param name="e">Un <see cref="EventArgs"/> que contiene los datos del evento.</param>
        void frmChild_ViewPageSelectedChanged(object sender, DataEventArgs<string> e)
        {
            string name = e.Data;
            FrmProjectWindow frm = (FrmProjectWindow)sender;

            // A minimized project is restored when one of its tabs is selected, so the chosen page
            // is visible.
            if (frm.WindowState == FormWindowState.Minimized)
            {
                frm.WindowState = FormWindowState.Normal;
            }

            if (this.quitandoVista)
            {
                return;
            }

            ProjectWindow projectWindow = this.Application.ProjectWindows[frm.Name];
            // The model's selection follows the tab, and the selected view's control then takes
            // keyboard focus.
            projectWindow.Views.Selected = projectWindow.Views[name];

            if (projectWindow.SelectedView != null)
            {
                Control control = GetControlReference(projectWindow.SelectedView.UIInterface);
                if (control != null)
                {
                    control.Focus();
                }
            }
        }

        void frmChild_FocusedViewChanged(object sender, DataEventArgs<string> e)
        {
            ViewWindow currentViewWindow = this.Application.SelectedViewWindow;
            string name = e.Data;

            // A null or empty name means focus left all views, so the application's selected view
            // is cleared.
            if (!string.IsNullOrEmpty(name))
            {
                FrmProjectWindow frm = (FrmProjectWindow)sender;
                ProjectWindow projectWindow = this.Application.ProjectWindows[frm.Name];
                ViewWindow viewWindow = projectWindow.FindViewWindow(name);

                if (viewWindow != null)
                {
                    // seleccionamos su raíz
                    projectWindow.Views.Selected = viewWindow.GetRootViewWindow();
                    // This descends through nested containers to the innermost view that is
                    // currently shown. That view, not the one that reported focus, becomes the
                    // selected view.
                    viewWindow = GetSelectedViewWindow(projectWindow, ref viewWindow);
                }

                this.Application.SelectedViewWindow = viewWindow;
            }
            else
            {
                this.Application.SelectedViewWindow = null;
            }

            // FocusedViewChanged fires only when the selected view actually changed, so repeated
            // focus on the same view stays silent.
            if (this.Application.SelectedViewWindow != currentViewWindow)
            {
                OnFocusedViewChanged(new DataEventArgs<ViewWindow>(this.Application.SelectedViewWindow));
            }
        }

        /// <summary>
        /// This recurses while the view's UI is an IViewContainer whose current id resolves to a
        /// view in the project. It returns the deepest view found, or the given view if its
        /// container reports an unknown id.
        /// </summary>
        ViewWindow GetSelectedViewWindow(ProjectWindow projectWindow, ref ViewWindow viewWindow)
        {
            if (viewWindow.UIInterface is IViewContainer)
            {
                string selectedViewId = (viewWindow.UIInterface as IViewContainer).GetCurrentViewId();
                ViewWindow viewWindowChild = projectWindow.FindViewWindow(selectedViewId);

                if (viewWindowChild != null)
                {
                    viewWindow = GetSelectedViewWindow(projectWindow, ref viewWindowChild);
                }
            }

            return viewWindow;
        }
        #endregion
        
        #region Eventos de l proyecto
        /// <summary>
        /// Manejador del evento que se genera cuando el proyecto seleccionado es modificado.
        /// </summary>
        /// <param name="sender">El emisor del evento.</param>
        /// <param name="e">Un <see cref="EventArgs"/> que contiene los datos del evento.</param>
        void ProjectWindows_SelectedIndexChanged(object sender, DataEventArgs<ProjectWindow> e)
        {
            // A null selection, such as after the last project is removed, is ignored here. No
            // form is activated and no event is raised.
            if (e.Data != null)
            {
                GetChildForm(e.Data.Name).Activate();
                OnProjectSelectedChanged(new DataEventArgs<ProjectWindow>(e.Data));
            }
        }

        /// <summary>
        /// Manejador del evento que se genera cuando la vista seleccionada es modificada.
        /// </summary>
        /// <param name="sender">El emisor del evento.</param>
        /// <param name="e">Un <see cref="EventArgs"/> que contiene los datos del evento.</param>
        void projectWindow_SelectedViewChanged(object sender, EventArgs e)
        {
            ProjectWindow projectWindow = (ProjectWindow)sender;

            // A null selected view does not change the page or raise ProjectSelectedViewChanged.
            if (projectWindow.SelectedView != null)
            {
                FrmProjectWindow frmChild = GetChildForm(projectWindow.Name);

                if (frmChild != null)
                {
                    // The project is selected before its page is switched, so the project
                    // selection and its visible view change together.
                    projectWindow.Select();
                    frmChild.SelectViewPage(projectWindow.SelectedView.Name);

                    OnProjectSelectedViewChanged(new DataEventArgs<ProjectWindow>(projectWindow));
                }
            }
        }
        #endregion

        #region Eventos de la vista
        /// <summary>
        /// Manejador de eventos del cambio de la propiedad de la ventana de vista específica.
        /// </summary>
        /// <param name="sender">El emisor del evento.</param>
        /// <param name="e">Un <see cref="EventArgs"/> que contiene los datos del evento.</param>
        void viewWindow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // cuando cambia su estado se actualiza la barra de estado de la aplicación
            if (e.PropertyName != "Status")
            {
                return;
            }

            OnUpdateStatus(new DataEventArgs<string>(e.NewValue.ToString()));
        }
        #endregion
    }
}
