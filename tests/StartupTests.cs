using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel;
using JalreRex.Commons.Services;
using JalreRex.Dao;
using JalreRex.Windows;
using JalreRex.Windows.Application;
using JalreRex.Windows.Commands;
using JalreRex.Windows.Core.Configuration;
using JalreRex.Windows.OPUSHelp;
using JalreRex.Windows.ProjectSchema;
using JalreRex.Windows.ProjectSchema.Interfaces;
using JalreRex.Windows.ProjectSession;
using JalreRex.Windows.UserInterfaceControls.ProjectExplorer;
using JalreRex.Windows.Views;
using Jalrerex.Container;
using Opus.BusinessDomain.ProgramaDeObra;
using Opus.BusinessDomain.Repositories;
using Opus.BusinessDomain.Services;
using Xunit;

namespace Tests
{
    public class StartupTests
    {
        [Fact]
        public void ProgramContainerResolvesTheComponentsTheCodeAsksFor()
        {
            IocContainer.Instance.SetContainer(null);
            var container = Program.Container;

            Assert.EndsWith("ProjectSessionList.xml", container.Resolve<ProjectSessionService>("projectInfoListService").FilePath);
            Assert.NotNull(container.Resolve<IProjectSchemaService>("projectSchemaService"));
            Assert.NotNull(container.Resolve<NHibernateConfigInfo>("nHibernateConfigInfo").MappingFiles);
            Assert.NotNull(container.Resolve<PathProviderService>());
            Assert.Same(container.Resolve<CommandManager>(), container.Resolve<CommandManager>());
            Assert.NotNull(container.Resolve<IEventLauncher>());
            Assert.Same(container.Resolve<ApplicationModel>(), container.Resolve<ApplicationModel>());
            Assert.NotNull(container.Resolve<HelpService>());
            Assert.NotNull(container.Resolve<ISessionsContainer>());
            Assert.NotNull(container.Resolve<ISimpleExpressionEvaluator>());
            var session = new Arguments { { "projectSessionId", "obra" } };
            Assert.NotSame(container.Resolve<IHojaDePresupuestoRepository>(session), container.Resolve<IHojaDePresupuestoRepository>(session));
            Assert.NotNull(container.Resolve<IProyectoPropuestaRepository>(session));
            Assert.NotNull(container.Resolve<IRecursoRepository>(session));
            Assert.NotNull(container.Resolve<IProgramaDeObraRepository>(new Arguments { { "sessionId", "obra" } }));
            Assert.NotNull(container.Resolve<JalreRex.Commons.Services.Security.Interfaces.ISecurityServicesFactory>());
            Assert.Equal("9.0.0.25", container.Resolve<JalreRex.DataBaseUpdate.DataInfo>().Versions["8.0.0.18"]);
            Assert.IsType<Opus.Modulo1.DatabaseUpdate.Strategy_9_0_0_25>(container.Resolve<JalreRex.DataBaseUpdate.IUpdateStrategy>("9.0.0.25"));
        }

        [Fact]
        public void ShippedSchemaListsTheBudgetViewsUnderTheirCommandKeys()
        {
            IocContainer.Instance.SetContainer(null);
            var schema = Program.Container.Resolve<IProjectSchemaService>("projectSchemaService");
            schema.FilePath = AppDomain.CurrentDomain.BaseDirectory;

            var views = schema.GetProjectType("proyectoPropuesta").GetViews().Cast<ViewDescriptor>().Select(view => view.CommandKey);

            Assert.Contains(GlobalCommandKeys.ShowReportesExplorerCommand, views);
        }

        [Fact]
        public void MainFormRegistersItselfAndShowsTheGlobalCommands()
        {
            IocContainer.Instance.SetContainer(null);
            using (var form = new MainForm(Program.Container))
            {
                var commands = Program.Container.Resolve<CommandManager>().Commands;

                Assert.Same(form, Program.Container.Resolve<IEventLauncher>().GetItem("MainForm"));
                Assert.True(form.IsMdiContainer);
                Assert.True(commands.Count > 90);
                Assert.All(commands.Where(c => !(c is MostrarVistaCommand)), c => Assert.True(form.CommandProvider.ContainsCommand(c.Id)));
            }
        }

        [Fact]
        public void AnOpenedSessionBecomesAProjectWindowWithItsSchemaInTheExplorer()
        {
            IocContainer.Instance.SetContainer(null);
            var container = Program.Container;
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            container.Register(Component.For<PathProviderService>().Instance(new PathProviderService(folder, null, null, null, null, null, null)).Named("testPaths").IsDefault());
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectSchema.xml"), Path.Combine(folder, "ProjectSchema.xml"));
            var obra = new ProjectSessionInfo { Path = "localhost", DataBaseName = "ObraAbierta", ProjectTypeId = "proyectoPropuesta" };
            container.Resolve<ProjectSessionService>("projectInfoListService").SaveProjectSessionList(new List<ProjectSessionInfo> { obra });

            using (var form = new MainForm(container))
            {
                var window = form.AbrirProyecto(obra.ProjectSessionId);

                Assert.Single(form.MdiChildren);
                Assert.Same(window, container.Resolve<ApplicationModel>().ProjectWindows.Selected);
                Assert.Equal("ObraAbierta", window.Title);
                Assert.NotNull(form.Controls.OfType<ProjectExplorer>().Single().FindByCommandKey(GlobalCommandKeys.ShowReportesExplorerCommand));
            }
        }
    }
}
