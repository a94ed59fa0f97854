/*
 * Base contract for every view in the application. A view raises Enter, Leave and status-text
 * events, links to its view context and its controller, and carries a topic number. InitView
 * prepares the view, and ShowLogInformation receives log lines to display.
 */
namespace JalreRex.Windows.Views
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Define el contrato que debe cumplir toda vista de la aplicación.
    /// </summary>
    public interface IView : IDisposable
    {
        event EventHandler Enter;

        event EventHandler Leave;

        event EventHandler<ViewStatusTextChangedArgs> ViewStatusTextChanged;

        IViewContext ViewContext
        {
            get;
            set;
        }

        IViewController ViewController
        {
            get;
            set;
        }

        int TopicNumber
        {
            get;
            set;
        }

        void InitView();

        bool Focus();

        void UpdateFocusedView();

        void ShowLogInformation(IList<string> logInformation);
    }
}
