namespace JalreRex.Windows
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Castle.Windsor;
    using DevExpress.XtraBars;
    using JalreRex.Windows.Commands;
    using JalreRex.Windows.Commands.Executors;
    using JalreRex.Windows.Commands.Global;

    /// <summary>
    /// Ventana principal: contenedor MDI cuyos menús y barra de herramientas muestran los comandos
    /// globales.
    /// </summary>
    public class MainForm : Form
    {
        private const string PrefijoComandoGlobal = "CommandGlobal";

        private readonly BarManager barManager;
        private readonly CommandProvider commandProvider;

        public MainForm(IWindsorContainer container)
        {
            Text = "Jalrerex";
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;
            container.Resolve<IEventLauncher>().AddItem("MainForm", this);

            CommandManager commandManager = container.Resolve<CommandManager>();
            commandManager.RegisterCommandExecutor(new DxBarButtonItemCommandExecutor());
            commandManager.RegisterCommandExecutor(new ToolStripButtonCommandExecutor());
            commandManager.RegisterCommandExecutor(new ButtonCommandExecutor());
            foreach (Command command in CrearComandosGlobales())
            {
                commandManager.Commands.Add(command);
            }
            commandProvider = new CommandProvider(commandManager);

            barManager = new BarManager();
            Bar menu = new Bar { BarName = "Menu principal" };
            Bar herramientas = new Bar { BarName = "Herramientas" };
            barManager.Bars.Add(herramientas);
            barManager.Bars.Add(menu);
            barManager.MainMenu = menu;
            Dictionary<string, BarSubItem> menus = new Dictionary<string, BarSubItem>();
            foreach (Command command in commandManager.Commands)
            {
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
            barManager.Form = this;
        }

        public CommandProvider CommandProvider
        {
            get { return commandProvider; }
        }

        /// <summary>
        /// Un comando por cada clase de Commands.Global.
        /// </summary>
        private static IEnumerable<Command> CrearComandosGlobales()
        {
            return typeof(CascadeWindowsCommand).Assembly.GetTypes()
                .Where(type => type.Namespace == typeof(CascadeWindowsCommand).Namespace && typeof(Command).IsAssignableFrom(type)
                    && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(type => type.Name)
                .Select(type => (Command) Activator.CreateInstance(type));
        }

        /// <summary>
        /// El grupo de CommandGlobalVentanasMosaicoHorizontal es "Ventanas"; los comandos sin ese
        /// prefijo van a "Comandos".
        /// </summary>
        private static string ObtenerGrupo(string nombreClase)
        {
            if (!nombreClase.StartsWith(PrefijoComandoGlobal))
            {
                return "Comandos";
            }
            string resto = nombreClase.Substring(PrefijoComandoGlobal.Length);
            int fin = 1;
            while (fin < resto.Length && !char.IsUpper(resto[fin]))
            {
                fin++;
            }
            return resto.Substring(0, fin);
        }

        private BarButtonItem CrearBoton(Command command)
        {
            BarButtonItem item = new BarButtonItem { Caption = command.Text, Hint = command.ToolTip, Glyph = command.Image };
            barManager.Items.Add(item);
            commandProvider.AttachCommandTarget(item, command.Id);
            return item;
        }
    }
}
