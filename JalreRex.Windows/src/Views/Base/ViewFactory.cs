/*
 * Builds view controllers from the IoC container and shows them as windows of a project session. A
 * controller is resolved by key, optionally with extra resolution arguments, then given the
 * session's project context and the view descriptor information read from the project schema, and
 * initialised and set up. The ShowView overloads funnel into one that wraps the view in a
 * ViewWindow added to the application model, under the project window or a named parent view,
 * before the controller's ShowView and AfterShowView run.
 */
namespace JalreRex.Windows.Views.Base
{
	using System.Collections;
	using JalreRex.Windows.ProjectContext;
	using Jalrerex.Container;
	using JalreRex.Windows.ProjectSchema.Interfaces;
	using JalreRex.Windows.Application;
	using JalreRex.Windows.UserInterfaceModel;

	#region ViewFactory
    public class ViewFactory : IViewFactory
    {
        /// <summary>
        /// Being virtual, a subclass can supply the project context another way; this one asks the
        /// factory registered under the name "projectContextFactory".
        /// </summary>
        protected virtual IProjectContext GetProjectContext(string projectSessionId)
        {
            ProjectContextFactory factory = IocContainer.Instance.GetContainer().Resolve<ProjectContextFactory>("projectContextFactory");
            return factory.GetProjectContext(projectSessionId);
        }

        #region IViewFactory Members
        public virtual IViewController CreateViewController(string viewControllerKey, string projectSessionId, string projectTypeId, string viewDescriptorName)
        {
			ViewDescriptorInfoStruct viewDescriptorInfo = GetViewDescriptorInfo(projectTypeId, viewDescriptorName);
			return CreateViewController(viewControllerKey, projectSessionId, viewDescriptorInfo);
        }
		public virtual IViewController CreateViewController(string commandKey, string projectSessionId, ViewDescriptorInfoStruct viewDescriptorInfo)
		{
			IocContainer iocContainer = IocContainer.Instance;
			// Project context and descriptor are assigned before InitController and SetupView, so
			// both are already set when those run.
			IViewController viewController = iocContainer.GetContainer().Resolve<IViewController>(commandKey);
			viewController.ProjectContext = GetProjectContext(projectSessionId);
			viewController.View.ViewContext.ViewDescriptorInfo = viewDescriptorInfo;
			viewController.InitController();
			viewController.SetupView();
			return viewController;
		}
		public virtual IViewController CreateViewController(string commandKey, string projectSessionId, ViewDescriptorInfoStruct viewDescriptorInfo, IDictionary controllerArguments)
		{
			IocContainer iocContainer = IocContainer.Instance;
			// Each dictionary entry becomes a named argument for resolving the controller; a null
			// dictionary resolves it with no extra arguments.
			Castle.MicroKernel.Arguments arguments = new Castle.MicroKernel.Arguments();
			if (controllerArguments != null)
				foreach (DictionaryEntry entry in controllerArguments)
					arguments[entry.Key] = entry.Value;
			IViewController viewController = iocContainer.GetContainer().Resolve<IViewController>(commandKey, arguments);
			viewController.ProjectContext = GetProjectContext(projectSessionId);
			viewController.View.ViewContext.ViewDescriptorInfo = viewDescriptorInfo;
			viewController.InitController();
			viewController.SetupView();
			return viewController;
		}
		/// <summary>
		/// Unlike ShowView, this shows the controller directly and focuses its view without adding
		/// a ViewWindow to the application model; a null argument dictionary picks the plain
		/// CreateViewController overload.
		/// </summary>
		public virtual IViewController ShowViewSobrecostos(string viewControllerKey, string projectSessionId, string projectTypeId, string viewDescriptorName, IDictionary controllerArguments)
		{
			ViewDescriptorInfoStruct viewDescriptorInfo = GetViewDescriptorInfo(projectTypeId, viewDescriptorName);
			IViewController viewController = null;
			if (controllerArguments == null)
			{
				viewController = CreateViewController(viewControllerKey, projectSessionId, viewDescriptorInfo);
			}
			else
			{
				viewController = CreateViewController(viewControllerKey, projectSessionId, viewDescriptorInfo, controllerArguments);
			}
			viewController.ShowView();
			viewController.View.Focus();
			viewController.AfterShowView();
			return viewController;
		}

        public virtual IViewController ShowView(string viewControllerKey, string projectSessionId, string projectTypeId, string viewDescriptorName)
        {
			ViewDescriptorInfoStruct viewDescriptorInfo = GetViewDescriptorInfo(projectTypeId, viewDescriptorName);
            IViewController viewController = CreateViewController(viewControllerKey, projectSessionId, viewDescriptorInfo);
			return ShowView(projectSessionId, viewController);
        }

		public IViewController ShowView(string viewControllerKey, string projectSessionId, string projectTypeId, string viewDescriptorName, IDictionary controllerArguments)
		{
			ViewDescriptorInfoStruct viewDescriptorInfo = GetViewDescriptorInfo(projectTypeId, viewDescriptorName);
			IViewController viewController = CreateViewController(viewControllerKey, projectSessionId, viewDescriptorInfo, controllerArguments);
			 return ShowView(projectSessionId, viewController);
		}

        public virtual IViewController ShowView(string projectSessionId, IViewController viewController)
        {
			return ShowView(projectSessionId,viewController,null);
        }

		/// <summary>
		/// Every other ShowView overload ends here. The view becomes a view window of the session's
		/// project window (or of the view window named parentView), named after its descriptor;
		/// the application controller puts it on a page of the project's window.
		/// </summary>
		public virtual IViewController ShowView(string projectSessionId, IViewController viewController,string parentView)
		{
			ApplicationModel model = IocContainer.Instance.GetContainer().Resolve<ApplicationModel>();
			ProjectWindow projectWindow = model.ProjectWindows[projectSessionId];
			// With a parentView name the window is nested under that view window, found in the
			// project window and cast to DocumentWindow; otherwise the project window itself is
			// the parent.
			DocumentWindow parent = parentView == null ? projectWindow : (DocumentWindow)projectWindow.FindViewWindow(parentView);
			IViewContext viewContext = viewController.View.ViewContext;
			// The window id is the descriptor name, so two views from the same descriptor share
			// the same window id.
			viewContext.ViewWindowId = viewContext.ViewDescriptorInfo.ViewDescriptorName;
			model.AddItem(parent, new ViewWindow(viewContext.ViewWindowId, viewContext.ViewDescriptorInfo.ViewDescriptorText, viewController.View, parent));
			viewController.ShowView();
			viewController.AfterShowView();
			return viewController;
		}

		/// <summary>
		/// Intentionally empty here; subclasses may override it.
		/// </summary>
		public virtual void CloseView(string projectWindowName, string viewWindow, string parentViewName)
		{
		}
		#endregion
		public ViewDescriptorInfoStruct GetViewDescriptorInfo(string projectTypeId, string viewDescriptorName)
		{
			IocContainer iocContainer = IocContainer.Instance;
			IProjectSchemaService projectSchemaService = iocContainer.GetContainer().Resolve<IProjectSchemaService>();
			IProjectType projectType = projectSchemaService.GetProjectType(projectTypeId);
			IViewDescriptor viewDescriptor = projectType.GetView(viewDescriptorName);
			// An unknown descriptor name yields this struct with every field left unset, rather
			// than an exception.
			ViewDescriptorInfoStruct viewDescriptorInfo = new ViewDescriptorInfoStruct();
			if (viewDescriptor != null)
			{
				viewDescriptorInfo.ViewDescriptorName = viewDescriptorName;
				viewDescriptorInfo.ViewDescriptorText = viewDescriptor.Text;
				viewDescriptorInfo.SupportsCustomProperties = viewDescriptor.CanSupportCustomFields;
				viewDescriptorInfo.ViewDescriptorEntity = viewDescriptor.DataTableName;
				viewDescriptorInfo.ViewDescriptorEntityView = viewDescriptor.DataViewName;
				viewDescriptorInfo.ViewType = viewDescriptor.ViewType;
				viewDescriptorInfo.SecurityObjectId = viewDescriptor.SecurityObjectId;
			}
			return viewDescriptorInfo;
		}
	}
	#endregion
}
