/*
 * Keeps a project explorer tree in step with the application controller's project and view
 * windows, and opens views when tree nodes are double-clicked. When a project window is added, its
 * project type is resolved through the IoC container. A flat list of elements is then built
 * (project, view categories, visible views and subviews, each linked to its parent), cached under
 * the project name and bound to the tree. Selecting another project swaps in its cached list, and
 * removing the current project unbinds it. Opening a view node either reselects the view window
 * already linked to it, or runs the command named by its key and links the node to the view that
 * became selected.
 */
namespace JalreRex.Windows.Application
{
    using JalreRex.Commons.Utils;
    using JalreRex.Commons.Services;
    using System.Collections.Generic;
    using Core.EventArguments;
    using UserInterfaceControls.ProjectExplorer;
    using UserInterfaceModel;
    using DevExpress.XtraTreeList.Nodes;
    using ProjectSchema;
    using System.IO;
    using System;
    using System.Linq;
    using Jalrerex.Container;
    using JalreRex.Windows.ProjectSchema.Interfaces;
    using ProjectContext;
    using Commands;

    public class ProjectExplorerController
    {
        private readonly OpusApplicationController applicationController;

        private readonly ProjectExplorer projectExplorer;

        /// <summary>
        /// Name of the project whose list is bound to the tree; it is compared with window names to
        /// decide whether to rebind or unbind.
        /// </summary>
        private string currentProject;

        /// <summary>
        /// Element lists cached by project window name, so switching projects reuses them instead
        /// of rebuilding.
        /// </summary>
        private Dictionary<string, List<ProjectExplorerElement>> projectExplorerElements;

        public ProjectExplorerController(OpusApplicationController applicationController, ProjectExplorer projectExplorer)
        {
            this.currentProject = string.Empty;
            this.projectExplorerElements = new Dictionary<string, List<ProjectExplorerElement>>();
            this.applicationController = applicationController;
            this.applicationController.ProjectSelectedChanged += new DataEventHandler<ProjectWindow>(applicationController_ProjectSelectedChanged);
            this.applicationController.ProjectSelectedViewChanged += new DataEventHandler<ProjectWindow>(this.ApplicationControllerProjectSelectedViewChanged);
            this.applicationController.ProjectWindowAdded += new DataEventHandler<ProjectWindow>(applicationController_ProjectWindowAdded);

            this.applicationController.ProjectWindowRemoved += new DataEventHandler<ProjectWindow>(this.ApplicationControllerProjectWindowRemoved);

            this.applicationController.ViewWindowRemoving += ApplicationControllerViewWindowRemoving;
            this.applicationController.ViewWindowAdded += new DataEventHandler<ViewWindow>(applicationController_ViewWindowAdded);
            this.projectExplorer = projectExplorer;
            this.projectExplorer.ElementDoubleClick += new EventHandler<ElementEventArgs>(ProjectExplorerElementDoubleClick);
        }

        /// <summary>
        /// Finds the node by command key and sends it through the same double-click handler, so
        /// opening follows ProcessElementOpen exactly.
        /// </summary>
        public void OpenDefaultView(string projectName, string viewName)
        {
            ProjectExplorerElement viewExplorerElement = projectExplorer.FindByCommandKey(viewName);
            projectExplorer.Select();
            ProjectExplorerElementDoubleClick(this, new ElementEventArgs(viewExplorerElement));
            projectExplorer.Refresh();
        }

        private void applicationController_ProjectWindowAdded(object sender, DataEventArgs<ProjectWindow> e)
        {
            // Any list cached under the same name is replaced, and the new project becomes both
            // bound and current.
            projectExplorerElements[e.Data.Name] = AddProjectWindowElement(e.Data);
            projectExplorer.SetDataSource(projectExplorerElements[e.Data.Name]);
            projectExplorer.ExpandAll();
            currentProject = e.Data.Name;
        }

        private List<ProjectExplorerElement> AddProjectWindowElement(ProjectWindow projectWindow)
        {

            // The cast throws if the window's UI interface does not implement IProjectContext.
            IProjectContext projectContext = (IProjectContext)projectWindow.UIInterface;
            var projectSchemaService = IocContainer.Instance.GetContainer().Resolve<IProjectSchemaService>("projectSchemaService");
            // The schema service reads project types from the common application path, so the path
            // is set before the lookup.
            projectSchemaService.FilePath = IocContainer.Instance.GetContainer().Resolve<PathProviderService>().CommonApplicationPath;
            var projectType = projectSchemaService.GetProjectType(projectContext.ProjectTypeId);
            // With no project type no loader is made and BuildProjectSchema returns null, so null
            // is cached and bound for that project.
            ResourcesLoader loader = projectType != null ? new ResourcesLoader(projectType.ResourcesAssemblyName) : null;
            return BuildProjectSchema(projectType, projectWindow, projectContext, loader);
        }

        /// <summary>
        /// Returns a flat list in depth-first order; the tree hierarchy comes from each element's
        /// parent argument, not from list nesting. For example, one category with two visible
        /// views, one of them with two subviews, gives 1 + 1 + 2 + 2 = 6 elements.
        /// </summary>
        private List<ProjectExplorerElement> BuildProjectSchema(IProjectType projectType, ProjectWindow projectWindow, IProjectContext projectContext, ResourcesLoader loader)
        {
            if (projectType == null)
            {
                return null;
            }

            List<ProjectExplorerElement> elements = new List<ProjectExplorerElement>();

            // Only the file name without extension is shown, so a title of Plan.prj shows as Plan.
            string projectName = Path.GetFileNameWithoutExtension(projectContext.ProjectTitle);
            
            // Proyecto
            ProjectExplorerElement projectElement = new ProjectExplorerElement(
                null,
                projectName,
                projectType.ImageResourceName,
                loader)
            {
                ReferenceElement = projectWindow,
                Tag = ProjectExplorerElementType.ProjectWindow
            };
            // The root's ReferenceElement is the ProjectWindow itself, and GetProjectWindow reads
            // it back from there whenever a node is opened.
            elements.Add(projectElement);

            // Categorias
            foreach (var viewCategory in projectType.GetViewCategories())
            {
                // Category nodes get no Tag, so ProcessElementOpen ignores them when
                // double-clicked.
                ProjectExplorerElement viewCategoryElement = new ProjectExplorerElement(projectElement,
                                                                                         viewCategory.Text,
                                                                                         viewCategory.ImageResourceName,
                                                                                         loader);
                elements.Add(viewCategoryElement);

                // Vistas
                foreach (var viewDescriptor in viewCategory.GetViews())
                {
                    // A hidden view is skipped together with all of its subviews.
                    if (viewDescriptor.Visible)
                    {
                        ProjectExplorerElement viewElement = new ProjectExplorerElement(viewCategoryElement,
                                                                                        viewDescriptor.Text,
                                                                                        viewDescriptor.ImageResourceName,
                                                                                        loader)
                        {
                            Tag = new ProjectExplorerElementInfo(ProjectExplorerElementType.ViewWindow, viewDescriptor.CommandKey)
                        };
                        elements.Add(viewElement);

                        // Subvistas ...
                        var subViews = viewDescriptor.GetSubviews();
                        // A null result means the view has no subviews.
                        if (subViews != null)
                        {
                            foreach (var viewDescriptorSubView in subViews)
                            {
                                // Subviews carry their own ViewWindow tag and command key, so they
                                // open exactly like views.
                                ProjectExplorerElement subViewsElement = new ProjectExplorerElement(
                                    viewElement,
                                    viewDescriptorSubView.Text,
                                    viewDescriptorSubView.ImageResourceName,
                                    loader)
                                {
                                    Tag = new ProjectExplorerElementInfo(
                                        ProjectExplorerElementType.ViewWindow,
                                        viewDescriptorSubView.CommandKey)
                                };
                                elements.Add(subViewsElement);
                            }
                        }
                    }
                }
            }
            return elements;
        }

        private void ApplicationControllerProjectWindowRemoved(object sender, DataEventArgs<ProjectWindow> e)
        {
            // Only the current project is unbound; a removed project that is not current keeps its
            // cached list. Setting currentProject to null makes the next selection of any cached
            // project rebind.
            if (currentProject == e.Data.Name)
            {
                projectExplorer.SetDataSource(null);
                projectExplorerElements.Remove(e.Data.Name);
                currentProject = null;
            }
        }

        private void applicationController_ProjectSelectedChanged(object sender, DataEventArgs<ProjectWindow> e)
        {
            // Rebinding happens only when selection moves to a different project with a cached
            // list; an unknown name leaves the tree and currentProject unchanged.
            if (currentProject!=e.Data.Name)
            {
                if (projectExplorerElements.ContainsKey(e.Data.Name))
                {
                    projectExplorer.SetDataSource(projectExplorerElements[e.Data.Name]);
                    projectExplorer.ExpandAll();
                    currentProject = e.Data.Name;
                }
            }
        }

        private static void applicationController_ViewWindowAdded(object sender, DataEventArgs<ViewWindow> e)
        {
        }

        private void ApplicationControllerViewWindowRemoving(object sender, DataEventArgs<ViewWindow> e)
        {
            RemoveViewWindowElement(e.Data);
        }

        private void RemoveViewWindowElement(ViewWindow viewWindow)
        {
            // Nodes are matched by the name of their linked view. Clearing the link makes the next
            // open run the command again rather than select a closed window.
            ProjectExplorerElement element = projectExplorer.FindByReferenceElement(viewWindow.Name);
            if (element != null)
            {
                element.ReferenceElement = null;
            }
        }

        private void ProjectExplorerElementDoubleClick(object sender, ElementEventArgs e)
        {
            ProcessElementOpen(e.Element);
        }

        private void ProcessElementOpen(ProjectExplorerElement element)
        {
            // The project window is taken from the tree's root node, not from the element, so a
            // node opens in the project currently bound; with no root nothing happens.
            ProjectWindow projectWindow = GetProjectWindow();
            if (projectWindow != null)
            {
                projectWindow.Select();
                // Only nodes tagged with ProjectExplorerElementInfo of type ViewWindow open. The
                // root carries a bare enum value and categories have no tag, so both fall through.
                if (element.Tag is ProjectExplorerElementInfo)
                {
                    ProjectExplorerElementInfo elementInfo = (ProjectExplorerElementInfo)element.Tag;
                    if (elementInfo.ElementType == ProjectExplorerElementType.ViewWindow)
                    {
                        // For this key the link is dropped first, so the command runs on every
                        // open instead of reselecting an existing view.
                        if (elementInfo.CommandKey == "MostrarExplosionRecursos")
                            element.ReferenceElement = null;

                        ProcessViewWindowElementOpen(element, elementInfo, projectWindow);
                    }
                }
            }
        }

        private ProjectWindow GetProjectWindow()
        {
            TreeListNode rootNode = projectExplorer.GetRootNode();
            if (rootNode != null)
            {
                // The root's data record is the project element, whose ReferenceElement holds the
                // ProjectWindow.
                return (ProjectWindow)((ProjectExplorerElement)rootNode.TreeList.GetDataRecordByNode(rootNode)).ReferenceElement;
            }
            return null;
        }

        private void ProcessViewWindowElementOpen(ProjectExplorerElement element, ProjectExplorerElementInfo elementInfo, ProjectWindow projectWindow)
        {
            // A node already linked to a selectable element just reselects it and skips the
            // command.
            if (element.ReferenceElement is ISelectableUIElement)
            {
                ((ISelectableUIElement)(element.ReferenceElement)).Select();
                return;
            }

            projectWindow.Select();
            // The selected view's name before the command is kept, to detect whether the command
            // selected a different view.
            string currentViewName = string.Empty;
            if (projectWindow.SelectedView != null)
            {
                currentViewName = projectWindow.SelectedView.Name;
            }
            CommandManager cm = IocContainer.Instance.GetContainer().Resolve<CommandManager>();
            // If there is no CommandManager or no command for the key, nothing runs, the selected
            // view stays the same and the node stays unlinked.
            if (cm != null)
            {
                if(cm.Commands.Contains(elementInfo.CommandKey))
                    cm.Commands[elementInfo.CommandKey].DoExecute();
            }
            // The node is linked only when the command changed the selection, e.g. from no view to
            // a new one. If the same view is still selected, the link stays empty.
            if (projectWindow.SelectedView != null && projectWindow.SelectedView.Name != currentViewName)
            {
                projectExplorer.SelectedExplorerElement = element;
                element.ReferenceElement = projectWindow.SelectedView;
            }
        }

        private void ApplicationControllerProjectSelectedViewChanged(object sender, DataEventArgs<ProjectWindow> e)
        {
            if (e.Data.SelectedView != null)
            {
                // Keeps the tree selection in step when a view is selected elsewhere, matching
                // nodes by the view's name.
                ProjectExplorerElement el = projectExplorer.FindByReferenceElement(e.Data.SelectedView.Name);
                projectExplorer.SelectedExplorerElement = el;
            }
        }
    }

    /// <summary>
    /// Tag value for view nodes, pairing the element type with the command key that opens the view.
    /// Being a struct, it is copied when unboxed from Tag, so setting properties on that copy
    /// leaves the tag unchanged.
    /// </summary>
    struct ProjectExplorerElementInfo
    {
        ProjectExplorerElementType elementType;

        string commandKey;

        public ProjectExplorerElementInfo(ProjectExplorerElementType elementType, string commandKey)
        {
            this.elementType = elementType;
            this.commandKey = commandKey;
        }

        public ProjectExplorerElementType ElementType
        {
            get { return elementType; }
            set { elementType = value; }
        }

        public string CommandKey
        {
            get { return commandKey; }
            set { commandKey = value; }
        }
    }
}
