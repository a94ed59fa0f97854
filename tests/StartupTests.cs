using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Castle.MicroKernel.Registration;
using JalreRex.Commons.Services;
using JalreRex.Windows;
using JalreRex.Windows.Application;
using JalreRex.Windows.Commands;
using JalreRex.Windows.Commands.Global;
using JalreRex.Windows.ProjectSession;
using JalreRex.Windows.UserInterfaceControls.ProjectExplorer;
using JalreRex.Windows.Views;
using Jalrerex.Container;
using Opus.Control.Aplicacion.Services.Dialog;
using Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainFormRegistersItselfAndShowsTheGlobalCommands()
        {
            // The shared container is cleared before Program.Container is read, so nothing another
            // test installed is used.
            IocContainer.Instance.SetContainer(null);
            using (var form = new MainForm(Program.Container))
            {
                var commands = Program.Container.Resolve<CommandManager>().Commands;

                Assert.Same(form, Program.Container.Resolve<IEventLauncher>().GetItem("MainForm"));
                Assert.True(form.IsMdiContainer);
                Assert.True(commands.Count > 90);
                // MostrarVistaCommand entries are the only commands not expected in the form's
                // command provider.
                Assert.All(commands.Where(c => !(c is MostrarVistaCommand)), c => Assert.True(form.CommandProvider.ContainsCommand(c.Id)));

                // A command's own update, run on the idle moment, shows in its menu entry.
                form.Show();
                var respaldar = commands[nameof(CommandProyectoRespaldar)];
                respaldar.Update += (sender, e) => e.Command.Enabled = false;
                // RaiseIdle runs the idle update at once, so the disabled state can be checked
                // without a message loop.
                System.Windows.Forms.Application.RaiseIdle(EventArgs.Empty);
                Assert.False(MenuEntry(form, "Proyecto", respaldar.Text).Enabled);
                // The update was attached to one command only, so the next entry in the same menu
                // stays enabled.
                Assert.True(MenuEntry(form, "Proyecto", "Abrir obra").Enabled);
            }
        }

        // The session list and schema in a folder of their own, as the program's common data folder.
        private static ProjectSessionService SessionListIn(Castle.Windsor.IWindsorContainer container, params ProjectSessionInfo[] sessions)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // A name and IsDefault are both needed: the name keeps this registration from clashing
            // with the program's own PathProviderService, and IsDefault makes it the one resolved.
            container.Register(Component.For<PathProviderService>().Instance(new PathProviderService(folder, null, null, null, null, null, null)).Named("testPaths").IsDefault());
            Directory.CreateDirectory(folder);
            // The folder needs ProjectSchema.xml next to the session list. It is copied from the
            // test output folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectSchema.xml"), Path.Combine(folder, "ProjectSchema.xml"));
            var service = container.Resolve<ProjectSessionService>("projectInfoListService");
            service.SaveProjectSessionList(sessions.ToList());
            return service;
        }

        // Runs the action on the open dialog once the modal loop that shows it is idle.
        private static void WhenShown(Action<AbrirProyectoDialog, GridControl> action)
        {
            // The dialog is modal, so the handler has to be attached before the call that opens
            // it, which only returns once the dialog closes.
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // Hidden instances are skipped; only a dialog already on screen is acted on.
                var dialog = System.Windows.Forms.Application.OpenForms.OfType<AbrirProyectoDialog>().FirstOrDefault(form => form.Visible);
                if (dialog != null)
                {
                    // The handler detaches itself before acting, because the clicks inside the
                    // action keep the idle event firing.
                    System.Windows.Forms.Application.Idle -= idle;
                    action(dialog, dialog.Controls.OfType<InformacionDeProyectoUserControl>().Single().Controls.OfType<GridControl>().Single());
                }
            };
            System.Windows.Forms.Application.Idle += idle;
        }

        private static void Click(Control owner, string text)
        {
            owner.Controls.OfType<Button>().Single(button => button.Text == text).PerformClick();
        }

        private static ToolStripItem MenuEntry(MainForm form, string menu, string entry)
        {
            var menuItem = form.Controls.OfType<ToolStrip>().SelectMany(strip => strip.Items.OfType<ToolStripDropDownItem>()).Single(item => item.Text == menu);
            // Opening the drop-down once runs whatever happens on opening the menu before its
            // items are read.
            menuItem.ShowDropDown();
            menuItem.HideDropDown();
            return menuItem.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == entry);
        }

        [Fact]
        public void AbrirObraListsTheSessionsOfBothModulesAndOpensTheChosenOneWithItsSchemaInTheExplorer()
        {
            // The chosen work is the sample on the stand-in: a budget work's database version is checked before it opens.
            ObraDemo.Open();
            IocContainer.Instance.SetContainer(null);
            var container = Program.Container;
            var obraA = new ProjectSessionInfo { Path = "localhost", DataBaseName = "ObraA", ProjectTypeId = "proyectoPropuesta" };
            var obraB = new ProjectSessionInfo { Path = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"), DataBaseName = ObraDemo.DataBaseName, ProjectTypeId = "proyectoPropuesta",
                UserId = Environment.GetEnvironmentVariable("SQLSERVER_USER"), Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD") };
            // The control-module session reuses the name ObraA, so both modules' sessions show up
            // in the same list.
            var control = new ProjectSessionInfo { Path = "localhost", DataBaseName = "ObraA", Modulo = DataRepositoryModule.ControlIntegral };
            // The grid lists sessions in the order they are saved, so row 2 is the sample.
            SessionListIn(container, obraA, control, obraB);

            using (var form = new MainForm(container))
            {
                form.Show();
                List<string> listed = null;
                WhenShown((dialog, grid) =>
                {
                    listed = ((List<JalreRex.Data.DataRepositoryInfo>)grid.DataSource).Select(session => session.DataBaseName).ToList();
                    ((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).FocusedRowHandle = 2;
                    Click(dialog, "Abrir");
                });

                // This click returns only after the dialog has closed, so the action above has
                // already run by the assertions.
                MenuEntry(form, "Proyecto", "Abrir obra").PerformClick();

                Assert.Equal(new[] { "ObraA", "ObraA", ObraDemo.DataBaseName }, listed);
                var window = Assert.Single(container.Resolve<ApplicationModel>().ProjectWindows);
                Assert.Equal(ObraDemo.DataBaseName, window.Title);
                Assert.Single(form.MdiChildren);
                Assert.NotNull(form.Controls.OfType<ProjectExplorer>().Single().FindByCommandKey(GlobalCommandKeys.ShowReportesExplorerCommand));
            }
        }

        [Fact]
        public void WorksFoundAndRemovedInTheOpenDialogAreWrittenToTheSessionList()
        {
            IocContainer.Instance.SetContainer(null);
            var container = Program.Container;
            string server = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"), project = SqlServerTests.Project.Value;
            // Row 0 is expected to still be this session after the search, since the removal is
            // made on row 0 and the assertion looks for it gone.
            var gone = new ProjectSessionInfo { Path = server, DataBaseName = "Obra borrada", UserId = Environment.GetEnvironmentVariable("SQLSERVER_USER"), Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD") };
            var control = new ProjectSessionInfo { Path = server, DataBaseName = "Control de obra", Modulo = DataRepositoryModule.ControlIntegral };
            var sessions = SessionListIn(container, gone, control);

            WhenShown((dialog, grid) =>
            {
                Click(dialog, "Buscar...");
                ((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).FocusedRowHandle = 0;
                grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "Eliminar").PerformClick();
                // Cancelling closes the dialog, yet the search result and the removal are expected
                // in the saved list.
                Click(dialog, "Cancelar");
            });
            new AbrirProyectoController().MostrarDialogo();

            var saved = sessions.GetProjectSessionList();
            Assert.DoesNotContain(saved, session => session.DataBaseName == gone.DataBaseName);
            // The control-module session survives the search and keeps its id.
            Assert.Equal(control.ProjectSessionId, Assert.Single(saved, session => session.Modulo == DataRepositoryModule.ControlIntegral).ProjectSessionId);
            var found = Assert.Single(saved, session => session.DataBaseName == project && session.Modulo == DataRepositoryModule.PresupuestoProgramable);
            Assert.Equal("proyectoPropuesta", found.ProjectTypeId);
            Assert.Equal(server, found.Path);
        }
    }
}
