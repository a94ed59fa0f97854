using JalreRex.Dao;
using Jalrerex.Container;

namespace JalreRex.Presentation
{
    /// <summary>
    /// Hands out the data session provider opened for a project session.
    /// </summary>
    public sealed class DataSessionContainer
    {
        private static readonly DataSessionContainer instance = new DataSessionContainer();

        private DataSessionContainer()
        {
        }

        public static DataSessionContainer Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The provider the application's sessions container holds under the project session id.
        /// </summary>
        public IDataSessionProvider GetDataSessionProvider(string sessionId)
        {
            return IocContainer.Instance.GetContainer().Resolve<ISessionsContainer>().GetItem(sessionId);
        }
    }
}
