/*
 * Builds an NHibernate session factory from DAL parameters and hands out sessions from it. The
 * public constructor assembles the configuration in LoadSessionFactoryWithAdus and passes it to
 * InicializarBaseDeDatos, which builds the factory and may update the schema, as decided by app
 * settings read in CrearConfiguracionDeBaseDeDatos. After that, OpenSession and CurrentSession
 * draw every session from that one factory. The connection string is kept only so that
 * GetConnectionString can return it. A counter named instancias decides whether Dispose acts.
 */
using Castle.Windsor;

using Jalrerex.Commons.Services.Utility;
using JalreRex.Data;

using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;

using Configuration = NHibernate.Cfg.Configuration;

namespace JalreRex.Dao
{
    public class NHibernateDataSessionProvider : IDataSessionProvider, IDisposable
    {
        ISessionFactory sessionFactory;
        ISession currentSession;
        string connectionString;
        /// <summary>
        /// Counter read by Dispose and CountInstances; only Dispose(bool) changes it, by
        /// subtracting one.
        /// </summary>
        int instancias;

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NHibernateDataSessionProvider(DalServiceParameters dalParameters, IEnumerable<XmlDocument> xmlDynamicComponents)
        {
            // A null parameter object returns early and leaves the factory and connection string
            // null, so nothing is built.
            if (dalParameters == null)
                return;

            this.connectionString = dalParameters.ConnectionString;
            this.sessionFactory = LoadSessionFactoryWithAdus(dalParameters, xmlDynamicComponents);
        }

        /// <summary>
        /// Takes a factory that is already built, for subclasses; the connection string stays null
        /// here.
        /// </summary>
        protected NHibernateDataSessionProvider(ISessionFactory sessionFactory)
        {
            this.sessionFactory = sessionFactory;
        }

        #endregion

        #region Propiedades

        public ISessionFactory SessionFactory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return sessionFactory; }
        }

        #endregion

        #region Métodos estáticos

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Configuration GetConfiguration(DalServiceParameters parameters)
        {
            var config = new Configuration();
            // AddAssembly picks up the mapping resources embedded in the assembly with this name.
            config.AddAssembly(parameters.AssemblyName);
            return config;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ISessionFactory LoadSessionFactory(DalServiceParameters dalServiceParameters, Configuration config)
        {
            // The parameters are not read; the factory comes only from the configuration.
            return config.BuildSessionFactory();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ISessionFactory InicializarBaseDeDatos(Configuration config, string version)
        {
            var dbConfig = CrearConfiguracionDeBaseDeDatos(version);

            var sessionFactory = config.BuildSessionFactory();

            // The schema update is skipped only when a config object is returned and its
            // GenerarBaseDeDatos is false. A null config, meaning the setting is off or the type
            // is not Backend, goes on to the update.
            if (dbConfig != null && !dbConfig.GenerarBaseDeDatos)
                return sessionFactory;

            // Execute(false, true) does not print the DDL script but applies the update to the
            // database. The factory is already built at this point, so the update does not change
            // its mappings.
            new SchemaUpdate(config).Execute(false, true);

            return sessionFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataBaseConfig CrearConfiguracionDeBaseDeDatos(string version)
        {
            bool generarBaseDeDatos = false;
            bool testMode = false;

            var section = ConfigurationManager.AppSettings["BaseDeDatosType"];
            // A setting that is missing or can't be parsed leaves the flag false, and TryParse's
            // result is ignored.
            bool.TryParse(ConfigurationManager.AppSettings["GenerarBaseDeDatos"], out generarBaseDeDatos);
            bool.TryParse(ConfigurationManager.AppSettings["TestMode"], out testMode);

            // Compared with the enum member's name, so BaseDeDatosType must read exactly like that
            // name, for example "Backend", with the same case.
            return generarBaseDeDatos && section == DataServiceBaseDeDatos.Backend.ToString()
                ? new DataBaseConfig(version, testMode)
                : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISession OpenSession()
        {
            return this.sessionFactory.OpenSession();
        }

        /// <summary>
        /// The session last opened through this property; a new one is opened when it is closed.
        /// </summary>
        public ISession CurrentSession
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return currentSession != null && currentSession.IsOpen ? currentSession : (currentSession = OpenSession()); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISession OpenSession(IInterceptor interceptor)
        {
            return this.sessionFactory.OpenSession(interceptor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetConnectionString()
        {
            return connectionString;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // While the counter is above zero, Dispose does nothing.
            if (instancias > 0)
                return;

            this.Dispose(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing only lowers the counter; the session and factory are left open.
                this.instancias -= 1;
            }
        }

        #endregion

        #region Métodos internos de la clase

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UnBind()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int CountInstances()
        {
            return this.instancias;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ISessionFactory LoadSessionFactoryWithAdus(DalServiceParameters dalServiceParameters, IEnumerable<XmlDocument> xmlDynamicComponents)
        {
            // The configuration file, the session's connection string, the named mapping resources
            // and the mappings of the assembly named in the parameters, each where it is set. The
            // factory also runs the startup schema check, so construction can reach the database.
            // Dynamic components given (the ADU service's mappings) are the named mapping files
            // with the user-defined fields added, and take their place.
            var configuration = new Configuration();
            if (!string.IsNullOrEmpty(dalServiceParameters.NHConfigFileName))
                configuration.Configure(dalServiceParameters.NHConfigFileName);
            if (!string.IsNullOrEmpty(dalServiceParameters.ConnectionString))
                configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionString, dalServiceParameters.ConnectionString);
            // Each mapping file is loaded as an embedded resource named after the assembly, such
            // as "Modelo.Mapeos" plus "Cliente.hbm.xml" giving "Modelo.Mapeos.Cliente.hbm.xml".
            if (dalServiceParameters.MappingFiles != null && dalServiceParameters.MappingFiles.Length > 0 && (xmlDynamicComponents == null || !xmlDynamicComponents.Any()))
            {
                var mappingsAssembly = Assembly.Load(dalServiceParameters.MappingFilesAssembly);
                foreach (var mappingFile in dalServiceParameters.MappingFiles)
                    configuration.AddResource(dalServiceParameters.MappingFilesAssembly + "." + mappingFile, mappingsAssembly);
            }
            if (!string.IsNullOrEmpty(dalServiceParameters.AssemblyName))
                configuration.AddAssembly(dalServiceParameters.AssemblyName);

            if (xmlDynamicComponents != null)
                configuration = xmlDynamicComponents.Aggregate(configuration, (current, document) => { current.AddDocument(document); return current; });

            // Sends the assembled configuration through the same factory-and-schema step that
            // callers of InicializarBaseDeDatos use.
            return InicializarBaseDeDatos(configuration, dalServiceParameters.Version);
        }

        #endregion
    }
}
