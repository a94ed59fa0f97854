namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using JalreRex.Windows.Commands;
    using JalreRex.Windows.Views;

    /// <summary>
    /// User control class that implements IView interface, a View in MVC architecture
    /// The most common form for views are <c>XtraTabControl< /c>
    /// </summary>
    /// 
    [ToolboxItem(true)]
    public partial class BaseTabView : XtraUserControl, IView
    {
        /// <summary>
        /// Set only by SetCommandProvider; stays null until InitView runs with a ViewContext whose
        /// command manager is not null.
        /// </summary>
        protected CommandProvider commandProvider;

        /// <summary>
        /// Constructor, a new <c>BaseTabView< /c>
        /// </summary>
        public BaseTabView()
        {
            this.InitializeComponent();
        }

        #region IView Members

        /// <summary>
        /// Defines the event handler sent to controllers in order to edit the upper left text
        /// </summary>
        public event EventHandler<ViewStatusTextChangedArgs> ViewStatusTextChanged;

        /// <summary>
        /// Gets or sets the View Context
        /// </summary>
        public IViewContext ViewContext { get; set; }

        /// <summary>
        /// Gets or sets the View Controller
        /// </summary>
        public IViewController ViewController { get; set; }

        /// <summary>
        /// Gets or sets the topic number
        /// </summary>
        public int TopicNumber { get; set; }

        /// <summary>
        /// Initializes the View
        /// </summary>
        public void InitView()
        {
            // Order matters: derived InitViewLayout and InitViewPresentation overrides can count
            // on commandProvider having been created, when the context supplies a command manager.
            this.SetCommandProvider();
            this.InitViewLayout();
            this.InitViewPresentation();
        }

        /// <summary>
        /// Update the focused View
        /// </summary>
        public void UpdateFocusedView()
        {
        }

        /// <summary>
        /// Shows the log for an exception
        /// </summary>
        /// <param name="logInformation"> a string showing error information</param>
        public void ShowLogInformation(IList<string> logInformation)
        {
        }
        #endregion

        /// <summary>
        /// Overrides that register commands should call this base first; it throws if no provider
        /// was created.
        /// </summary>
        protected virtual void InitCommandProvider()
        {
            if (this.commandProvider == null)
            {
                throw new ArgumentException("CommandProvider not created yet");
            }
        }

        /// <summary>
        /// Without a ViewContext or a command manager this returns quietly and commandProvider
        /// stays null.
        /// </summary>
        protected void SetCommandProvider()
        {
            if (this.ViewContext != null)
            {
                CommandManager commandManager = ViewContext.GetCommandManager();

                if (commandManager != null)
                {
                    this.commandProvider = new CommandProvider(commandManager);
                    this.InitCommandProvider();
                }
            }
        }

        /// <summary>
        /// Reads ViewContext on every access, so it throws a NullReferenceException if ViewContext
        /// is not set.
        /// </summary>
        protected IViewCommandHandler viewCommandHandler
        {
            get { return this.ViewContext.CommandHandler; }
        }

        public virtual void InitViewLayout() { }

        public virtual void InitViewPresentation() { }

        #region IView Publico Members

        /// <summary>
        /// Forwards to the control's own Enter event, so IView subscribers are raised by normal
        /// focus changes.
        /// </summary>
        event EventHandler IView.Enter
        {
            add
            {
                this.Enter += value;
            }
            remove
            {
                this.Enter -= value;
            }
        }

        event EventHandler IView.Leave
        {
            add
            {
                this.Leave += value;
            }
            remove
            {
                this.Leave -= value;
            }
        }

        bool IView.Focus()
        {
            return base.Focus();
        }

        #endregion

    }
}
