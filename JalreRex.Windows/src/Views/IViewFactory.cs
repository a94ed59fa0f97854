/*
 * Creates view controllers and shows views for a project session. A controller is located by its
 * key together with either a prepared descriptor structure or a project type id plus descriptor
 * name, and the overloads that take an IDictionary pass extra arguments to the controller.
 * ShowView can also display an existing controller, optionally under a parent view. CloseView
 * closes a view identified by its project window, view window and parent view names.
 */
namespace JalreRex.Windows.Views
{
    using System.Collections;

    /// <summary>
    /// Define el contrato de la fábrica que crea y muestra las vistas.
    /// </summary>
    public interface IViewFactory
    {
        IViewController CreateViewController(string viewControllerKey, string projectSessionId, ViewDescriptorInfoStruct viewDescriptorInfo);

        IViewController CreateViewController(string viewControllerKey, string projectSessionId, ViewDescriptorInfoStruct viewDescriptorInfo, IDictionary controllerArguments);

        IViewController CreateViewController(string viewControllerKey, string projectSessionId, string projectTypeId, string viewDescriptorName);

        IViewController ShowView(string viewControllerKey, string projectSessionId, string projectTypeId, string viewDescriptorName);

        IViewController ShowView(string viewControllerKey, string projectSessionId, string projectTypeId, string viewDescriptorName, IDictionary controllerArguments);

        IViewController ShowView(string projectSessionId, IViewController viewController);

        IViewController ShowView(string projectSessionId, IViewController viewController, string parentView);

        IViewController ShowViewSobrecostos(string viewControllerKey, string projectSessionId, string projectTypeId, string viewDescriptorName, IDictionary controllerArguments);

        void CloseView(string projectWindowName, string viewWindow, string parentViewName);
    }
}
