using System.Linq;
using System.Runtime.CompilerServices;
using Jalrerex.Container;
using JalreRex.Windows.Application;
using JalreRex.Windows.Commands;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.ProjectSchema.Interfaces;

namespace JalreRex.Windows.Views
{
    /// <summary>
    /// The command of a view of the project schema, under the view's command key (the key its
    /// controller is registered under): the explorer runs it, and it shows the view of that key
    /// in the selected project through the view factory.
    /// </summary>
    public class MostrarVistaCommand : Command
    {
        public MostrarVistaCommand(string commandKey) : base(commandKey)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
        }

        protected override void OnExecute(CommandEventArgs e)
        {
            base.OnExecute(e);
            var container = IocContainer.Instance.GetContainer();
            var projectContext = container.Resolve<ApplicationModel>().ProjectWindows.Selected?.UIInterface as IProjectContext;
            if (projectContext == null)
                return;
            IViewDescriptor viewDescriptor = container.Resolve<IProjectSchemaService>().GetProjectType(projectContext.ProjectTypeId)
                .GetViews().First(view => view.CommandKey == Id);
            container.Resolve<IViewFactory>().ShowView(Id, projectContext.ProjectSessionId, projectContext.ProjectTypeId, viewDescriptor.Name);
        }
    }
}
