/*
 * Builds the MDI main window from the Windsor container and connects the application's commands to
 * DevExpress bars. The constructor creates one command per global command class and binds the ones
 * the form handles itself: window layout, report explorer, backup, restore, help and user fields.
 * It routes every other command to the selected view's command handler. It then builds one menu
 * per command group plus a toolbar, and wires the project explorer, status bar and project-window
 * events. AbrirProyecto opens a project of either module. The IMainForm members let views enable,
 * show, check or run commands by id.
 */
namespace JalreRex.Windows
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Castle.MicroKernel.Registration;
    using Castle.Windsor;
    using JalreRex.Commons;
    using JalreRex.Commons.Services.DataBackup;
    using Jalrerex.Commons.Services.Utility.DataBaseManagement;
    using DevExpress.XtraBars;
    using JalreRex.Windows.Application;
    using JalreRex.Windows.Commands;
    using JalreRex.Windows.Commands.Executors;
    using JalreRex.Windows.Commands.Global;
    using JalreRex.Windows.EventsArgs;
    using JalreRex.Windows.OPUSHelp;
    using JalreRex.Windows.ProjectContext;
    using JalreRex.Windows.ProjectSession;
    using JalreRex.Windows.UserInterfaceControls.AduService;
    using JalreRex.Windows.UserInterfaceControls.ProjectExplorer;
    using JalreRex.Windows.UserInterfaceModel;
    using JalreRex.Windows.Views;
    using System.Xml;
    using JalreRex.Data;
    using JalreRex.Windows.Commons;
    using JalreRex.Windows.Core.Configuration;
    using Opus.Control.AdministradorReportes.GUI;
    using Opus.Control.Aplicacion.Services.Context;
    using Opus.Control.Aplicacion.Services.Dialog;
    using Opus.Planet.AdministradorReportes.Reportes;
    using Opus.Planet.AdministradorReportes.UI;

    /// <summary>
    /// Ventana principal: contenedor MDI cuyos menús y barra de herramientas muestran los comandos
    /// globales.
    /// </summary>
    public class MainForm : Form, IMainForm
    {
        /// <summary>
        /// These are the class-name prefixes ObtenerGrupo uses to sort commands into menus.
        /// </summary>
        private const string PrefijoComandoGlobal = "CommandGlobal";
        private const string PrefijoComandoProyecto = "CommandProyecto";

        private readonly BarManager barManager;
        private readonly CommandProvider commandProvider;
        private readonly CommandManager commandManager;
        private readonly ApplicationModel applicationModel;
        private readonly OpusApplicationController applicationController;
        private readonly ProjectExplorerController projectExplorerController;
        private readonly IWindsorContainer container;
        private ReportExplorerViewModulo1 reportExplorerView;
        private readonly StatusStrip statusStrip;
        private readonly ToolStripProgressBar progressBar;
        /// <summary>
        /// Holds documents by control name; AgregaDocumento overwrites, so a later registration
        /// under the same name replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, IDocumentoWindows> documentos = new Dictionary<string, IDocumentoWindows>();
        /// <summary>
        /// Maps a window id to a view-controller key. AddVistaALlave sets an entry, and
        /// RemueveVentanaDeLlave or ValidaLogoutM2 drops it.
        /// </summary>
        private readonly Dictionary<string, string> vistasPorVentana = new Dictionary<string, string>();
        private readonly Dictionary<string, string> opcionesAjuste = new Dictionary<string, string>();
        /// <summary>
        /// Holds the ids of commands the form runs itself. DirigirComandosALaVistaSeleccionada
        /// skips these ids, so every AlEjecutar call must come before it.
        /// </summary>
        private readonly HashSet<string> comandosPropios = new HashSet<string>();

        public MainForm(IWindsorContainer container)
        {
            this.container = container;
            Text = "Jalrerex";
            IsMdiContainer = true;
            Size = new System.Drawing.Size(1024, 700);
            WindowState = FormWindowState.Maximized;
            // Registers this form with the container's IEventLauncher under the key "MainForm".
            container.Resolve<IEventLauncher>().AddItem("MainForm", this);

            commandManager = container.Resolve<CommandManager>();
            commandManager.RegisterCommandExecutor(new DxBarButtonItemCommandExecutor());
            commandManager.RegisterCommandExecutor(new ToolStripButtonCommandExecutor());
            commandManager.RegisterCommandExecutor(new ButtonCommandExecutor());
            commandManager.RegisterCommandExecutor(new DxMenuItemCommandExecutor());
            // The global commands must be in the collection before the AlEjecutar calls, because
            // AlEjecutar ignores ids it cannot find.
            foreach (Command command in CrearComandosGlobales())
            {
                commandManager.Commands.Add(command);
            }
            // The provider is built before the bars because CrearBoton links every button to its
            // command through it.
            commandProvider = new CommandProvider(commandManager);
            // Several layouts are bound twice, once by the GlobalCommandKeys id and once by the
            // command class name. Only the ids present in the collection get a handler.
            AlEjecutar(GlobalCommandKeys.CascadeWindowsCommand, MdiLayout.Cascade);
            AlEjecutar(GlobalCommandKeys.TileWindowsHorizontallyCommand, MdiLayout.TileHorizontal);
            AlEjecutar(GlobalCommandKeys.TileWindowsVerticallyCommand, MdiLayout.TileVertical);
            AlEjecutar(nameof(CommandGlobalVentanasMosaicoHorizontal), MdiLayout.TileHorizontal);
            AlEjecutar(nameof(CommandGlobalVentanasMosaicoVertical), MdiLayout.TileVertical);
            AlEjecutar(GlobalCommandKeys.ShowReportesExplorerCommand, MostrarExploradorDeReportes);
            AlEjecutar(nameof(CommandGlobalVerExploradorDeReportes), MostrarExploradorDeReportes);
            // The backup service looks the selected project's session up in the container.
            container.Register(Component.For<ProjectSessionInfo>().UsingFactoryMethod(ProyectoSeleccionado).LifestyleTransient());
            // Backup and restore act on the project selected when the command runs, not when the
            // form is built.
            AlEjecutar(nameof(CommandProyectoRespaldar), RespaldarProyecto);
            AlEjecutar(nameof(CommandProyectoRestaurar), RestaurarProyecto);
            // The user-defined fields manager lists the projects that are not open.
            AlEjecutar(GlobalCommandKeys.ManageUserCustomAttributesCommand, () => new AduManagerController(applicationModel.ProjectWindows
                .Select(window => window.UIInterface as IProjectContext).Where(context => context != null)
                .Select(context => context.ProjectSessionId).ToList()).ShowAduManagerDialog());
            AlEjecutar(GlobalCommandKeys.ShowHelpCommand, MostrarAyuda);
            AlEjecutar(nameof(CommandGlobalMostrarAyuda), MostrarAyuda);
            // This must run after every AlEjecutar call above, because it reads comandosPropios to
            // choose which commands go to the selected view. Commands added later in the
            // constructor are not covered by this wiring.
            DirigirComandosALaVistaSeleccionada();

            barManager = new BarManager();
            Bar menu = new Bar { BarName = "Menu principal" };
            Bar herramientas = new Bar { BarName = "Herramientas" };
            barManager.Bars.Add(herramientas);
            barManager.Bars.Add(menu);
            barManager.MainMenu = menu;
            Dictionary<string, BarSubItem> menus = new Dictionary<string, BarSubItem>();
            // Each group's submenu is created the first time a command of that group is reached,
            // then reused for the rest of that group's commands.
            foreach (Command command in commandManager.Commands)
            {
                // Groups come from the class name: for example, CommandProyectoRestaurar goes to
                // "Proyecto" and CommandGlobalMostrarAyuda to "Mostrar".
                string grupo = ObtenerGrupo(command.GetType().Name);
                if (!menus.ContainsKey(grupo))
                {
                    menus[grupo] = new BarSubItem { Caption = grupo };
                    barManager.Items.Add(menus[grupo]);
                    menu.ItemLinks.Add(menus[grupo]);
                }
                menus[grupo].ItemLinks.Add(CrearBoton(command));
                if (command.Image != null)
                {
                    herramientas.ItemLinks.Add(CrearBoton(command));
                }
            }
            // Abrir obra, in the project menu (CommandResources22 holds its icon, ProyectoAbrirObra).
            if (menus.ContainsKey("Proyecto"))
            {
                // This is a plain bar item with its own click handler and no command behind it, so
                // the command routing and the name-based command methods do not reach it. It
                // exists only when some CommandProyecto class created the Proyecto submenu.
                BarButtonItem abrirObra = new BarButtonItem { Name = "ProyectoAbrirObra", Caption = "Abrir obra" };
                abrirObra.ItemClick += delegate { AbrirObra(); };
                barManager.Items.Add(abrirObra);
                menus["Proyecto"].ItemLinks.Add(abrirObra);
            }
            // Added before the bars, so the bars span the whole width above it.
            ProjectExplorer projectExplorer = new ProjectExplorer { Name = "projectExplorer", Dock = DockStyle.Left, Width = 250 };
            Controls.Add(projectExplorer);
            barManager.Form = this;

            // Hidden until SetStatusBarProgress shows it.
            progressBar = new ToolStripProgressBar { Visible = false };
            statusStrip = new StatusStrip();
            statusStrip.Items.Add(progressBar);
            Controls.Add(statusStrip);

            // Resolved only here, after the commands are bound. The lambdas above read
            // applicationModel only when a command runs, by which time it is set.
            applicationModel = container.Resolve<ApplicationModel>();
            applicationController = new OpusApplicationController(applicationModel, this);
            projectExplorerController = new ProjectExplorerController(applicationController, projectExplorer);
            // A control project's controller is the selected one while its window is active.
            applicationModel.ProjectWindows.SelectedIndexChanged += (sender, e) => SeleccionarControlador(e.Data);
            // Closing a project window disposes its controller and releases its project context,
            // both looked up by the window's Name.
            applicationController.ProjectWindowRemoved += (sender, e) => CerrarProyectoDeControl(e.Data.Name);
            // The explorer runs a view's command by its key: one for each registered view controller.
            foreach (Castle.MicroKernel.IHandler handler in container.Kernel.GetHandlers(typeof(IViewController)))
            {
                // Each command is named with the component name of a registered view controller,
                // which MostrarView later uses as the command id.
                commandManager.Commands.Add(new MostrarVistaCommand(handler.ComponentModel.Name));
            }
        }

        public event EventHandler<EdicionGanttEventArgs> EdicionGantt;
        public event EventHandler<VisualizacionEventArgs> MostrarHolguras;
        public event EventHandler<EventArgs> CambioPestanaRibbon;
        public event EventHandler<EventArgs> IrFechaInicio;
        public event EventHandler<EventArgs> IrFechaTermino;
        public event EventHandler<EventArgs> AbrirMatrizParametrica;
        public event EventHandler<EventArgs> CerrarCad;
        public event EventHandler<EventArgs> CerrarOleSpreadSheet;
        public event EventHandler<EventArgs> CerrarConfiguracionFSR;
        public event EventHandler<EventArgs> CerrarFSR;
        public event EventHandler<EventArgs> CambiarFuenteFinanciamiento;
        public event EventHandler<EventArgs> CambiarFondoFinanciamiento;
        public event EventHandler<EventArgs> EliminarHoja;
        public event EventHandler<EventArgs> CopiarHoja;
        public event EventHandler<EventArgs> NuevaHoja;
        public event EventHandler<EventArgs> Guardar;
        public event EventHandler<EventArgs> GuardarComo;
        public event EventHandler<EventArgs> Negrita;
        public event EventHandler<EventArgs> Cursiva;
        public event EventHandler<EventArgs> Subrayado;

        public OpusApplicationController ApplicationController
        {
            get { return applicationController; }
        }

        public string DropDownSortControlString
        {
            get { return "dropDownSort"; }
        }

        public string CheckSortControlString
        {
            get { return "checkSort"; }
        }

        public int NivelExpansionSolicitado { get; set; }

        public CommandProvider CommandProvider
        {
            get { return commandProvider; }
        }

        /// <summary>
        /// Un comando por cada clase de Commands.Global.
        /// </summary>
        private static IEnumerable<Command> CrearComandosGlobales()
        {
            // Scans the assembly of CascadeWindowsCommand for concrete Command types in exactly
            // that namespace that have a public parameterless constructor; sub-namespaces are
            // excluded. It yields one instance per class, in class-name order.
            return typeof(CascadeWindowsCommand).Assembly.GetTypes()
                .Where(type => type.Namespace == typeof(CascadeWindowsCommand).Namespace && typeof(Command).IsAssignableFrom(type)
                    && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(type => type.Name)
                .Select(type => (Command) Activator.CreateInstance(type));
        }

        /// <summary>
        /// El grupo de CommandGlobalVentanasMosaicoHorizontal es "Ventanas" y el de los
        /// CommandProyecto*, "Proyecto"; los demás comandos van a "Comandos".
        /// </summary>
        private static string ObtenerGrupo(string nombreClase)
        {
            // The project prefix is checked first; a name with neither prefix goes to "Comandos".
            if (nombreClase.StartsWith(PrefijoComandoProyecto))
            {
                return "Proyecto";
            }
            if (!nombreClase.StartsWith(PrefijoComandoGlobal))
            {
                return "Comandos";
            }
            string resto = nombreClase.Substring(PrefijoComandoGlobal.Length);
            // Scanning starts at index 1 because the group's first letter is itself a capital. For
            // CommandGlobalMostrarAyuda, resto is "MostrarAyuda", the loop stops at the capital A
            // at index 7, and the group is "Mostrar". A remainder with no later capital becomes
            // the whole group.
            int fin = 1;
            while (fin < resto.Length && !char.IsUpper(resto[fin]))
            {
                fin++;
            }
            return resto.Substring(0, fin);
        }

        public void HabilitaControl(bool enabled, string nameControl)
        {
            // No bar item with that name, or an item that is not a BarItem, is ignored silently.
            BarItem item = ObtenerControl(nameControl) as BarItem;
            if (item != null)
            {
                item.Enabled = enabled;
            }
        }

        public void MuestraControl(bool enabled, string nameControl)
        {
            BarItem item = ObtenerControl(nameControl) as BarItem;
            if (item != null)
            {
                // Despite the parameter's name, the flag controls visibility: false gives
                // BarItemVisibility.Never, which hides the item.
                item.Visibility = enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Los elementos de menú y barra se nombran con el id de su comando.
        /// </summary>
        public object ObtenerControl(string controlName)
        {
            // The first match wins. A command with an image has a menu button and a toolbar button
            // under the same name, and the menu button is returned because it was created first.
            return barManager.Items.FirstOrDefault(item => item.Name == controlName);
        }

        public bool ObtenerPanelActivo(string panelName)
        {
            // Only the form's direct child controls are searched, and a hidden panel does not
            // count as active.
            return Controls.Cast<Control>().Any(control => control.Name == panelName && control.Visible);
        }

        public void AgregaDocumento(IDocumentoWindows documento, string nameControl)
        {
            // Indexer assignment means a second document under the same name replaces the first
            // instead of throwing.
            documentos[nameControl] = documento;
        }

        public IDocumentoWindows ObtenerDocumento(string nameControl)
        {
            IDocumentoWindows documento;
            // For an unknown name, documento stays null, and that null is returned.
            documentos.TryGetValue(nameControl, out documento);
            return documento;
        }

        public void LimpiarDocumento(string nameControl)
        {
            documentos.Remove(nameControl);
        }

        public void HabilitarSubMenuOpusOle(bool activar)
        {
        }

        public void CerrarOle()
        {
        }

        public void CerrarWord()
        {
        }

        public void HabilitarMenuRibbonVistaActual()
        {
        }

        /// <summary>
        /// Ejecuta el comando de la vista sobre el proyecto activo.
        /// </summary>
        public void MostrarView(string commandViewName, string projectSessionId)
        {
            // Unknown ids are ignored. View commands exist only for view controllers registered
            // when the form was built.
            if (commandManager.Commands.Contains(commandViewName))
            {
                commandManager.Commands[commandViewName].DoExecute();
            }
        }

        public IViewController ObtenerViewController()
        {
            IView view = VistaSeleccionada();
            return view == null ? null : view.ViewController;
        }

        /// <summary>
        /// La vista seleccionada del proyecto seleccionado; null sin proyecto o sin vista.
        /// </summary>
        private IView VistaSeleccionada()
        {
            ProjectWindow projectWindow = applicationModel.ProjectWindows.Selected;
            return projectWindow == null || projectWindow.SelectedView == null ? null : projectWindow.SelectedView.UIInterface as IView;
        }

        /// <summary>
        /// Los comandos que la ventana no ejecuta ella misma los ejecuta y habilita el manejador de
        /// comandos de la vista seleccionada; sin vista quedan deshabilitados.
        /// </summary>
        private void DirigirComandosALaVistaSeleccionada()
        {
            // The handler is looked up on every call, so it follows whichever view is selected
            // when the command runs or updates. With no selected view it is null.
            CommandBaseController.GetActiveCommandHandler += (sender, e) => VistaSeleccionada() == null ? null : VistaSeleccionada().ViewContext.CommandHandler;
            // Skipping the form's own commands keeps them from gaining a second, view-routed
            // Execute handler.
            foreach (Command command in commandManager.Commands.Where(command => !comandosPropios.Contains(command.Id)))
            {
                command.Execute += (sender, e) => CommandBaseController.ExecuteOnCommandHandler(e.Command);
                // Update is routed the same way as Execute, through
                // CommandBaseController.UpdateOnCommandHandler.
                command.Update += (sender, e) => CommandBaseController.UpdateOnCommandHandler(e.Command);
            }
        }

        public void PushCheckButton(bool pushed, string nameControl)
        {
            if (commandManager.Commands.Contains(nameControl))
            {
                commandManager.Commands[nameControl].Checked = pushed;
            }
        }

        public void SetStatusBarProgress(bool visible, int maximum)
        {
            progressBar.Visible = visible;
            progressBar.Maximum = maximum;
            // Every call restarts the bar at 0, whether it shows or hides it.
            progressBar.Value = 0;
        }

        public void StatusBarProgressIncrement(int progress)
        {
            // The value is clamped at Maximum, which the ProgressBar requires. With Maximum 10 and
            // Value 8, an increment of 5 gives 10, not 13.
            progressBar.Value = Math.Min(progressBar.Maximum, progressBar.Value + progress);
        }

        public void SetCursor(Cursor cursor)
        {
            Cursor = cursor;
        }

        public void CerrarPanelesHabilitados()
        {
        }

        public IProjectContext GetProjectContext()
        {
            ProjectWindow projectWindow = applicationModel.ProjectWindows.Selected;
            // Returns null when no project window is selected or its interface is not an
            // IProjectContext.
            return projectWindow == null ? null : projectWindow.UIInterface as IProjectContext;
        }

        public string ObtenerProjectSessionId()
        {
            IProjectContext projectContext = GetProjectContext();
            return projectContext == null ? null : projectContext.ProjectSessionId;
        }

        public void BringToFrontPanel(string panelName)
        {
            // Only direct child controls are searched; an unknown name does nothing.
            Control panel = Controls.Cast<Control>().FirstOrDefault(control => control.Name == panelName);
            if (panel != null)
            {
                panel.BringToFront();
            }
        }

        public void ActualizarListaDeSubvistas(IView view)
        {
        }

        public void HabilitarMenuRibbon(string viewName)
        {
        }

        public void MostrarConfiguracionOpus()
        {
        }

        public void CambiarTextoComando(string comando, string texto)
        {
            if (commandManager.Commands.Contains(comando))
            {
                commandManager.Commands[comando].Text = texto;
            }
        }

        /// <summary>
        /// Las funciones con licencia se consultan a la llave de hardware, que aquí no existe.
        /// </summary>
        public bool FeatureHaspExists(int featureId)
        {
            return false;
        }

        public void ClickButton(string nameControl)
        {
            if (commandManager.Commands.Contains(nameControl))
            {
                commandManager.Commands[nameControl].DoExecute();
            }
        }

        public void RemueveVentanaDeLlave(string windowId)
        {
            // Removing an id that is not present does nothing, and ValidaLogoutM2 below removes
            // the same entry.
            vistasPorVentana.Remove(windowId);
        }

        public void ValidaLogoutM2(string windowId)
        {
            vistasPorVentana.Remove(windowId);
        }

        public void AddVistaALlave(string viewControllerKey, string viewWindowId)
        {
            // Keyed by window id, so a window holds one view-controller key and a new call
            // replaces the old one.
            vistasPorVentana[viewWindowId] = viewControllerKey;
        }

        public void HabilitarPropertySkin()
        {
        }

        public TipoPorcentajes ObtenerTipoPorcentajes()
        {
            return TipoPorcentajes.RelativosAlRenglon;
        }

        /// <summary>
        /// Guarda la opción elegida para que las ventanas que se abran después la usen.
        /// </summary>
        public void SetOptionAjuste(int sistema, string ppNum, string seleccion)
        {
            // The key joins the two numbers with a dot: sistema 2 and ppNum "7" store the
            // selection under "2.7", and a repeated pair overwrites it.
            opcionesAjuste[sistema + "." + ppNum] = seleccion;
        }

        public bool DebeRecalcular(int value)
        {
            return false;
        }

        /// <summary>
        /// Los comandos de ventanas acomodan las ventanas hijas de esta forma.
        /// </summary>
        private void AlEjecutar(string commandId, MdiLayout layout)
        {
            // Wraps LayoutMdi in an action so layout commands share the general overload's lookup
            // and bookkeeping.
            AlEjecutar(commandId, () => LayoutMdi(layout));
        }

        private void AlEjecutar(string commandId, Action accion)
        {
            // An id that is not in the collection is skipped without error and never enters
            // comandosPropios. Binding both a key and a class name is therefore harmless when only
            // one exists.
            if (commandManager.Commands.Contains(commandId))
            {
                commandManager.Commands[commandId].Execute += delegate { accion(); };
                // Recorded so the routing to the selected view leaves this command out.
                comandosPropios.Add(commandId);
            }
        }

        /// <summary>
        /// Elige una obra de la lista de sesiones (035 AbrirProyectoDialog) y la abre.
        /// </summary>
        private void AbrirObra()
        {
            AbrirProyectoController controlador = new AbrirProyectoController();
            controlador.MostrarDialogo();
            // No project is opened when the dialog ends without a selected project.
            if (controlador.Selectedproject != null)
            {
                AbrirProyecto(controlador.Selectedproject.SessionId);
            }
        }

        /// <summary>
        /// La obra abierta es una ventana de proyecto del modelo de la aplicación, cuya interfaz es
        /// el contexto de la sesión; el explorador de proyecto la muestra con su esquema.
        /// </summary>
        public ProjectWindow AbrirProyecto(string projectSessionId)
        {
            // Una obra del presupuesto de otra versión se actualiza antes de abrirse (044), o no se abre.
            ProjectSessionInfo sesion = container.Resolve<ProjectSessionService>("projectInfoListService").GetProjectSessionInfo(projectSessionId);
            // Only PresupuestoProgramable projects with an outdated database are updated. When the
            // update returns false, the method returns null and no window is created. Up-to-date
            // databases short-circuit past the update.
            if (sesion.Modulo == DataRepositoryModule.PresupuestoProgramable && !Opus.Modulo1.DatabaseUpdate.DatabaseUpdateService.DatabaseIsUpToDate(sesion)
                && !Opus.Modulo1.DatabaseUpdate.DatabaseUpdateService.UpdateProjectDatabaseSchema(sesion))
            {
                return null;
            }
            // The context comes from the container's projectContextFactory and becomes the
            // window's UIInterface, which GetProjectContext reads back later.
            IProjectContext projectContext = container.Resolve<JalreRex.Windows.ProjectContext.ProjectContextFactory>("projectContextFactory").GetProjectContext(projectSessionId);
            ProjectWindow projectWindow = new ProjectWindow(projectSessionId, projectContext.ProjectTitle, 0) { UIInterface = projectContext };
            applicationModel.AddItem(projectWindow);
            // The new window is selected right after it is added. For ControlIntegral projects,
            // AbrirProyectoDeControl then creates and selects the controller.
            applicationModel.ProjectWindows.Selected = projectWindow;
            if (sesion.Modulo == DataRepositoryModule.ControlIntegral)
            {
                AbrirProyectoDeControl(sesion);
            }
            return projectWindow;
        }

        /// <summary>
        /// Una obra de control se abre sobre su contexto de proyecto (035 ProjectContextContainer),
        /// cuyos datos se leen con los mapeos del control, y su controlador queda seleccionado.
        /// </summary>
        private void AbrirProyectoDeControl(ProjectSessionInfo sesion)
        {
            // Connection parameters come from the session info, and the mapping files are then
            // replaced with those of the nHibernateConfigInfoModulo2 registration.
            JalreRex.Dao.DalServiceParameters parametros = new WorkSpaceDataSessionBuilder().GetDalServiceParameters(sesion, null, null);
            parametros.MappingFiles = container.Resolve<NHibernateConfigInfo>("nHibernateConfigInfoModulo2").MappingFiles;
            // The session provider is created under the project's session id, with an empty list
            // of extra mapping documents.
            var proveedor = container.Resolve<JalreRex.Dao.ISessionsContainer>().CreateProvider(sesion.ProjectSessionId, parametros, new List<XmlDocument>());
            var datos = new ProjectDataContext(sesion.ProjectSessionId, proveedor, new DalServiceParameters { ConnectionString = parametros.ConnectionString, SessionId = sesion.ProjectSessionId });
            ProjectContextContainer contextos = container.Resolve<ProjectContextContainer>();
            // The new project context must be current before the controller is created, because
            // CreateController receives GetCurrentContext.
            contextos.SetCurrentContext(contextos.CreateProjectContext(datos, new JalreRex.Data.ProjectSession.ProjectSessionServiceM2().ToDataRepositoryInfo(sesion)));
            JalreRex.Gui.ControllerContainer controladores = container.Resolve<JalreRex.Gui.ControllerContainer>();
            // Created under the registration name controlProjectController and selected at once,
            // so the newly opened project's controller is the active one.
            controladores.SetSelectedController(controladores.CreateController("controlProjectController", 0, contextos.GetCurrentContext()));
        }

        private void SeleccionarControlador(ProjectWindow projectWindow)
        {
            JalreRex.Gui.ControllerContainer controladores = container.Resolve<JalreRex.Gui.ControllerContainer>();
            // The controller is looked up by the window's Name; a null window skips the lookup.
            JalreRex.Gui.IController controlador = projectWindow == null ? null : controladores.GetItem(projectWindow.Name);
            if (controlador != null)
            {
                // The current project context is switched before the controller is selected, so
                // both refer to the same project.
                container.Resolve<ProjectContextContainer>().SetCurrentContext(controlador.ProjectContext);
                controladores.SetSelectedController(controlador);
            }
            else
            {
                // With no controller for the selected window, every controller disables its
                // commands, so none act on a project that is not selected.
                controladores.GetItems().Values.ToList().ForEach(c => c.DisableCommands());
            }
        }

        private void CerrarProyectoDeControl(string projectSessionId)
        {
            // The ?. skips Dispose when the project has no controller; the context is released
            // either way.
            container.Resolve<JalreRex.Gui.ControllerContainer>().GetItem(projectSessionId)?.Dispose();
            container.Resolve<ProjectContextContainer>().Release(projectSessionId);
        }

        /// <summary>
        /// El explorador de reportes del presupuesto, acoplado a la derecha.
        /// </summary>
        private void MostrarExploradorDeReportes()
        {
            ProjectWindow projectWindow = applicationModel.ProjectWindows.Selected;
            // A project with a controller gets a new report-explorer view window inside its
            // project window each time this runs. All other projects share one panel docked in the
            // main form.
            if (projectWindow != null && container.Resolve<JalreRex.Gui.ControllerContainer>().GetItem(projectWindow.Name) != null)
            {
                // El explorador de reportes del control es la vista de la ventana de la obra.
                ReportExplorerViewModulo2 explorador = new ReportExplorerViewModulo2 { Dock = DockStyle.Fill };
                applicationModel.AddItem(projectWindow, new ViewWindow(projectWindow.Name + ".ReportesExplorer", "Explorador de reportes", explorador, projectWindow));
                explorador.Init();
                return;
            }
            // The docked explorer is created and initialised once; later calls only show it and
            // bring it to the front.
            if (reportExplorerView == null)
            {
                reportExplorerView = new ReportExplorerViewModulo1 { Name = "reportesExplorer", Dock = DockStyle.Right, Width = 300 };
                Controls.Add(reportExplorerView);
                reportExplorerView.Init();
            }
            reportExplorerView.Visible = true;
            BringToFrontPanel(reportExplorerView.Name);
        }

        private ProjectSessionInfo ProyectoSeleccionado()
        {
            // Resolved on each call from the selected project's session id, which is null when no
            // project is selected.
            return container.Resolve<ProjectSessionService>("projectInfoListService").GetProjectSessionInfo(ObtenerProjectSessionId());
        }

        private DataBaseBackupService CrearServicioDeRespaldo(ProjectSessionInfo proyecto)
        {
            // The database manager is built from the project's connection info, and the backup
            // service works through it.
            return new DataBaseBackupService(DatabaseServicesFactory.BuildSqlServerManagerFromInfoConexion(new InfoConexion(proyecto)));
        }

        /// <summary>
        /// Respalda la obra seleccionada en un archivo zip (018 DataBaseBackupService).
        /// </summary>
        private void RespaldarProyecto()
        {
            // Backup and restore both return at once when no project window is selected.
            if (applicationModel.ProjectWindows.Selected == null)
            {
                return;
            }
            ProjectSessionInfo proyecto = ProyectoSeleccionado();
            // The suggested name is the project's ShortName plus .zip, so ShortName "Obra1"
            // suggests "Obra1.zip".
            using (SaveFileDialog dialogo = new SaveFileDialog { Filter = "Respaldo (*.zip)|*.zip", FileName = proyecto.ShortName + ".zip", OverwritePrompt = true })
            {
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // A failure here is shown to the user with the exception's message and is
                        // not rethrown.
                        CrearServicioDeRespaldo(proyecto).RespaldarBaseDeDatos(proyecto, dialogo.FileName, true);
                    }
                    catch (Exception ex)
                    {
                        ExceptionMessageDialog.Mostrar("No pudo respaldarse la obra", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Restaura un respaldo en el servidor de la obra seleccionada, con el nombre del archivo.
        /// </summary>
        private void RestaurarProyecto()
        {
            if (applicationModel.ProjectWindows.Selected == null)
            {
                return;
            }
            using (OpenFileDialog dialogo = new OpenFileDialog { Filter = "Respaldo (*.zip)|*.zip" })
            {
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        DataBaseBackupService servicio = CrearServicioDeRespaldo(ProyectoSeleccionado());
                        // The server check comes first, so if it throws, RestaurarRespaldo is
                        // never called and the message is shown.
                        servicio.VerificaServerCompatible(dialogo.FileName);
                        // The restored database is named after the file without its extension, so
                        // a file named Obra1.zip restores as Obra1.
                        servicio.RestaurarRespaldo(dialogo.FileName, System.IO.Path.GetFileNameWithoutExtension(dialogo.FileName));
                    }
                    catch (Exception ex)
                    {
                        ExceptionMessageDialog.Mostrar("No pudo restaurarse el respaldo", ex.Message);
                    }
                }
            }
        }

        private void MostrarAyuda()
        {
            container.Resolve<HelpService>().ShowRelatedHelpTopic(string.Empty);
        }

        private BarButtonItem CrearBoton(Command command)
        {
            // Items are named with the command id, which is how ObtenerControl and the other
            // name-based methods find them.
            BarButtonItem item = new BarButtonItem { Name = command.Id, Caption = command.Text, Hint = command.ToolTip, Glyph = command.Image };
            barManager.Items.Add(item);
            // Each item is linked to its command by id through the provider; one command can be
            // linked to several items, such as a menu button and a toolbar button.
            commandProvider.AttachCommandTarget(item, command.Id);
            return item;
        }
    }
}
