using Jalrerex.Container;
using JalreRex.Dao;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Repositories;

namespace Opus.BusinessComponents.Contracts
{
    /// <summary>
    /// Hands the services the data access of a project session: its data-session provider, kept
    /// in the sessions container under the session id, and the repositories built on it.
    /// </summary>
    public static class DalFactory
    {
        public static IDataSessionProvider GetDataSessionProvider(string projectSessionId)
        {
            return IocContainer.Instance.GetContainer().Resolve<ISessionsContainer>().GetItem(projectSessionId);
        }

        public static IHojaDePresupuestoRepository GetHojasRepository(string projectSessionId)
        {
            return new NHHojaDePresupuestoRepository(projectSessionId);
        }
    }
}
