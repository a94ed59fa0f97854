/*
 * Builds data-access parameters and data session providers for a workspace. A repository
 * description is turned into a SQL Server connection string, and mapping and config details come
 * from a container-registered NHibernateConfigInfo; GetDalServiceParameters combines these into
 * one DalServiceParameters object. Each public build method first calls GetDalServiceParameters.
 * Two of them then have ISessionsContainer create a provider for a project session id. The third
 * resolves IDataSessionProvider straight from the container, passing arguments by name.
 */
namespace JalreRex.Windows.Commons
{
    using Castle.MicroKernel;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using Jalrerex.Commons.Services.Utility.DataBaseManagement;
    using Jalrerex.Container;
    using JalreRex.Dao;
    using JalreRex.Windows.Core.Configuration;
    using JalreRex.Windows.ProjectSession;

    public class WorkSpaceDataSessionBuilder
    {
        /// <summary>
        /// Resolved once in the constructor under the name "nHibernateConfigInfo"; every parameter
        /// set built later reads its entity assembly, mapping assembly, mapping files and config
        /// path from it.
        /// </summary>
        private readonly NHibernateConfigInfo nhibernateConfigInfo;

        public WorkSpaceDataSessionBuilder()
        {
            this.nhibernateConfigInfo = IocContainer.Instance.GetContainer().Resolve<NHibernateConfigInfo>("nHibernateConfigInfo");
        }

        public IDataSessionProvider BuildDataSessionProvider(IDataRepositoryInfo dataRepositoryInfo, List<XmlDocument> xmlDynamicComponents, ICatalogoGeneralEventListener[] eventListener, List<object> listeners)
        {
            DalServiceParameters dalParameters = this.GetDalServiceParameters(dataRepositoryInfo, eventListener, listeners);
            // The cast needs the repository info to be a ProjectSessionInfo; any other
            // implementation throws InvalidCastException here, after the parameters have already
            // been built.
            return IocContainer.Instance.GetContainer().Resolve<ISessionsContainer>().CreateProvider(((ProjectSessionInfo) dataRepositoryInfo).ProjectSessionId, dalParameters, xmlDynamicComponents);
        }

        public IDataSessionProvider BuildDataSessionProvider(IDataRepositoryInfo dataRepositoryInfo, ICatalogoGeneralEventListener[] eventListener, List<object> listeners)
        {
            DalServiceParameters dalServiceParameters = this.GetDalServiceParameters(dataRepositoryInfo, eventListener, listeners);
            // The argument keys must match the provider constructor parameter names, because
            // Windsor binds the arguments by name.
            Arguments args = new Arguments { 
                { "dalParameters", dalServiceParameters },
                { 
                    "xmlDynamicComponents",
                    new List<XmlDocument>()
                }
            };
            // No project session id is involved on this path, and the dynamic components are
            // always an empty list.
            return IocContainer.Instance.GetContainer().Resolve<IDataSessionProvider>(args);
        }

        public IDataSessionProvider BuildAndRegisterDataSessionProvider(string projectSessionId, IDataRepositoryInfo dataRepositoryInfo)
        {
            // Null is passed for both listener arguments, so EventListener and Listeners are null
            // in the resulting parameters.
            DalServiceParameters dalParameters = this.GetDalServiceParameters(dataRepositoryInfo, null, null);
            List<XmlDocument> xmlDynamicComponents = new List<XmlDocument>();
            return IocContainer.Instance.GetContainer().Resolve<ISessionsContainer>().CreateProvider(projectSessionId, dalParameters, xmlDynamicComponents);
        }

        public DalServiceParameters GetDalServiceParameters(IDataRepositoryInfo dataRepositoryInfo, ICatalogoGeneralEventListener[] eventListener, List<object> listeners)
        {
            DalServiceParameters parameters = new DalServiceParameters();
            string connectionString = SQLServerConnectionStringFactory.CreateForDataBase(dataRepositoryInfo);
            string nHibernateConfigurationFile = this.GetNHibernateConfigurationFile();
            parameters.EventListener = eventListener;
            parameters.Listeners = listeners;
            parameters.ConnectionString = connectionString;
            // The config path is taken relative to the executing assembly's directory; if
            // NHibernateConfigPath is already absolute, Path.Combine returns it unchanged.
            parameters.NHConfigFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), nHibernateConfigurationFile);
            parameters.EntitiesAssemblyName = this.nhibernateConfigInfo.EntitiesAssemblyName;
            parameters.MappingFilesAssembly = this.nhibernateConfigInfo.MappingFilesAssembly;
            // Clone gives each parameter set its own array, so replacing an element of one set's
            // MappingFiles leaves the shared config info and other sets untouched.
            parameters.MappingFiles = (string[]) this.nhibernateConfigInfo.MappingFiles.Clone();
            return parameters;
        }

        private string GetNHibernateConfigurationFile()
        {
            return this.nhibernateConfigInfo.NHibernateConfigPath;
        }
    }
}
