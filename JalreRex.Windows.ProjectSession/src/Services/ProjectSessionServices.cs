using Castle.MicroKernel;
using Jalrerex.Container;
using Opus.BusinessDomain.Repositories;

namespace Jalrerex.Windows.ProjectSession.Services
{
    /// <summary>
    /// The project of a project session, read through the session's project repository.
    /// </summary>
    public static class ProjectSessionServices
    {
        public static T GetProject<T>(string projectSessionId) where T : class
        {
            var arguments = new Arguments { { "projectSessionId", projectSessionId } };
            return IocContainer.Instance.GetContainer().Resolve<IProyectoPropuestaRepository>(arguments).ObtenerProyectoPropuesta() as T;
        }
    }
}
