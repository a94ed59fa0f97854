/*
 * Hosts a spreadsheet workbook view with a formula bar and a bottom button panel, and plugs it
 * into the view framework through IView and IViewSpreedSheet. The constructor builds the controls
 * and then renames the workbook's English context-menu entries to Spanish. A controller sets
 * ViewContext and then calls InitView, which builds the command provider from the context's
 * command manager before running the layout and presentation hooks that derived views override.
 * Help requests on the control open one fixed help topic.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System;
    using JalreRex.Windows.OPUSHelp;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using JalreRex.Windows.Commands;
    using JalreRex.Windows.Views;
    using SpreadsheetGear.Windows.Forms;
    using DevExpress.XtraBars;
    using Jalrerex.Container;

    public partial class BaseSpreadsheetView : XtraUserControl, IView, IViewSpreedSheet
    {
        /// <summary>
        /// Stays null until SetCommandProvider finds both a ViewContext and a command manager;
        /// derived views read it after InitView.
        /// </summary>
        protected CommandProvider commandProvider;

        public BaseSpreadsheetView()
        {
            // Must run first, because it creates workbookView, whose context menu the next call
            // edits.
            this.InitializeComponent();
            this.CambiarIdiomaDeMenu();
        }

        /// <summary>
        /// Each top-level item whose text exactly matches one of the English captions, including
        /// its ampersand mnemonic, gets the Spanish text; for example "&amp;Copy" becomes "Copiar".
        /// Items with any other text, and entries nested in submenus, are left unchanged.
        /// </summary>
        public void CambiarIdiomaDeMenu()
        {
            // Items are renamed in place, so the count stays the same during the loop.
            for (int i = 0; i < workbookView.ContextMenuStrip.Items.Count; i++)
            {
                ToolStripItem item = workbookView.ContextMenuStrip.Items[i];
                if (item.Text == "Cu&t")
                {
                    item.Text = "Cortar";
                }
                else if (item.Text == "&Copy")
                {
                    item.Text = "Copiar";
                }
                else if (item.Text == "&Paste")
                {
                    item.Text = "Pegar";
                }
                else if (item.Text == "Paste &Special...")
                {
                    item.Text = "Pegado especial...";
                }
                else if (item.Text == "&Insert...")
                {
                    item.Text = "Insertar...";
                }
                else if (item.Text == "&Delete...")
                {
                    item.Text = "Eliminar...";
                }
                else if (item.Text == "Clear Co&ntents")
                {
                    item.Text = "Borrar contenido";
                }
                else if (item.Text == "O&rder")
                {
                    item.Text = "Ordenar";
                }
                else if (item.Text == "Insert Co&mment")
                {
                    item.Text = "Insertar comentario";
                }
                else if (item.Text == "&Edit Comment")
                {
                    item.Text = "Modificar comentario";
                }
                else if (item.Text == "Delete Co&mments")
                {
                    item.Text = "Eliminar comentario";
                }
                else if (item.Text == "S&how Comments")
                {
                    item.Text = "Mostrar comentario";
                }
                else if (item.Text == "&Hide Comments")
                {
                    item.Text = "Ocultar comentario";
                }
                else if (item.Text == "&Go To...")
                {
                    item.Text = "Ir a...";
                }
                else if (item.Text == "&Find and Replace...")
                {
                    item.Text = "Buscar y reemplazar";
                }
                else if (item.Text == "Range Explorer...")
                {
                    item.Text = "Cambiar rango...";
                }
                else if (item.Text == "Chart Explorer...")
                {
                    item.Text = "Cambiar tipo de gráfico...";
                }
                else if (item.Text == "Shape Explorer...")
                {
                    item.Text = "Diseño de vista...";
                }
                else if (item.Text == "Workbook Explorer...")
                {
                    item.Text = "Opciones del libro...";
                }
                else if (item.Text == "Workbook Designer...")
                {
                    item.Text = "Diseñador";
                }
                else if (item.Text == "Hyperlink...")
                {
                    item.Text = "Hipervínculo...";
                }
                else if (item.Text == "&Insert Cells...")
                {
                    item.Text = "Insertar celda...";
                }
                else if (item.Text == "&Delete Cells...")
                {
                    item.Text = "Eliminar celda...";
                }
            }
        }

        /// <summary>
        /// Empty hook for derived views; InitView calls it after the command provider is set.
        /// </summary>
        public virtual void InitViewLayout() { }

        public virtual void InitViewPresentation() { }

        /// <summary>
        /// When ViewContext is null, or the context returns no command manager, nothing is assigned
        /// and InitCommandProvider is not called, so commandProvider keeps its earlier value.
        /// </summary>
        protected void SetCommandProvider()
        {
            if (this.ViewContext != null)
            {
                CommandManager commandManager = ViewContext.GetCommandManager();

                if (commandManager != null)
                {
                    this.commandProvider = new CommandProvider(commandManager);
                    // Runs only after the assignment above, so the base check in
                    // InitCommandProvider passes on this path.
                    this.InitCommandProvider();
                }
            }
        }

        /// <summary>
        /// Derived views override this to register their commands; the base version only checks
        /// that commandProvider exists and throws if it does not.
        /// </summary>
        protected virtual void InitCommandProvider()
        {
            if (this.commandProvider == null)
            {
                throw new ArgumentException("CommandProvider not created yet");
            }
        }

        #region IView Members

        public event EventHandler<ViewStatusTextChangedArgs> ViewStatusTextChanged;

        /// <summary>
        /// Reads through ViewContext with no null check, so it needs ViewContext to be set before
        /// use.
        /// </summary>
        protected IViewCommandHandler viewCommandHandler
        {
            get { return ViewContext.CommandHandler; }
        }

        public IViewContext ViewContext { get; set; }

        public IViewController ViewController { get; set; }

        public int TopicNumber { get; set; }

        /// <summary>
        /// The order matters: layout and presentation hooks run only after the command provider has
        /// been set up from the current ViewContext.
        /// </summary>
        public void InitView()
        {
            this.SetCommandProvider();
            this.InitViewLayout();
            this.InitViewPresentation();
        }

        public void UpdateFocusedView()
        {
        }

        public void ShowLogInformation(IList<string> logInformation)
        {
        }
        #endregion

        #region IView Publico Members

        /// <summary>
        /// Handlers attached through the IView interface are forwarded to the control's own Enter
        /// event, so they fire when the control receives focus.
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

        /// <summary>
        /// Exposes the control's focus call through the interface and returns whether focus was
        /// set.
        /// </summary>
        bool IView.Focus()
        {
            return base.Focus();
        }

        #endregion
        #region IViewSpreedSheet Members
        /// <summary>
        /// Resolves the help service from the container on every request and always shows the same
        /// topic, whichever derived view raised the request.
        /// </summary>
        private void BaseSpreadsheetView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpService helpService = IocContainer.Instance.GetContainer().Resolve<HelpService>();
            helpService.ShowRelatedHelpTopic(@"Vista_CalculoDeUtilidad");
        }

        /// <summary>
        /// Gives callers holding only the IViewSpreedSheet interface access to the designer-created
        /// workbook view.
        /// </summary>
        WorkbookView IViewSpreedSheet.WorkbookView
        {
            get
            {
                return this.workbookView;
            }
        }
        #endregion
    }
}
