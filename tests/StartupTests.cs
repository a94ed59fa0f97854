using System;
using System.Linq;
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
                Assert.All(commands, c => Assert.True(form.CommandProvider.ContainsCommand(c.Id)));
            }
        }
    }
}
