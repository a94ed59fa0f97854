/*
 * Holds one project session's services in a registry keyed by type, and builds the project's data
 * session and protection values from them on demand. InitServices registers the session, security,
 * user-defined-field and expression services. Session info, root id, title, type id, data session
 * and protection flags are all read through Find, so those services must be added first. The data
 * session, protection string and protection flag are computed once and then cached until they are
 * reset or replaced. Disposing releases the data session and empties the registry.
 */
using System;
using System.Collections.Generic;
using Jalrerex.Windows.ProjectSession;
using JalreRex.Commons.Services.Security;
using JalreRex.Dao;
using JalreRex.Windows.Commons;
using JalreRex.Windows.ProjectSession;

namespace JalreRex.Windows.ProjectContext
{
    public class BaseProjectContext : IProjectContext, IProjectContextServiceProvider, IDisposable
    {
        /// <summary>
        /// Built lazily by the WorkSpaceDataSession getter, and the only resource Dispose releases.
        /// </summary>
        private IDataSessionProvider workSpaceDataSession;
        private string projectSessionId;
        /// <summary>
        /// Keyed by the generic type argument given to Add, not by the service's runtime type, so
        /// Find must ask for the same T the service was added under.
        /// </summary>
        private Dictionary<Type, IProjectContextService> serviceList;
        private string protectionString;
        /// <summary>
        /// Null means not yet computed; ResetProtectionInfo sets it back to null.
        /// </summary>
        private bool? isProtected;
        private List<object> listeners;

	    

        public BaseProjectContext(string projectSessionId)
        {
            serviceList = new Dictionary<Type, IProjectContextService>();
            protectionString = string.Empty;
            this.projectSessionId = projectSessionId;
        }

        public int ProjectRootId
        {
            get { return ProjectSessionInfo.ProjectRootId; }
        }

        protected Dictionary<Type, IProjectContextService> ServiceList
        {
            get { return serviceList; }
        }

        protected ProjectSessionInfo ProjectSessionInfo
        {
            // Queries the session service on every read rather than caching it. If no
            // ProjectContextSessionService has been added, Find returns null and this getter
            // throws NullReferenceException.
            get
            {
                ProjectContextSessionService sessionService = Find<ProjectContextSessionService>();
                return sessionService.GetService();
            }
        }

        /// <summary>
        /// Derived from the data session's connection string, so the first read builds the data
        /// session if it does not exist yet.
        /// </summary>
        private string GetProtectionString()
        {
            ProtectionStringHelper protectionStringHelper = new ProtectionStringHelper();
            return protectionStringHelper.GetProtectionString(WorkSpaceDataSession.GetConnectionString());
        }

        #region IProjectContext Miembros

        string IProjectContext.ProjectSessionId
        {
            get { return projectSessionId; }
            set { projectSessionId = value; }
        }

        string IProjectContext.ProjectTitle
        {
            get { return ProjectSessionInfo.DataBaseName; }
            set { }
        }

        string IProjectContext.ProjectTypeId
        {
            get { return ProjectSessionInfo.ProjectTypeId; }
        }

        public IDataSessionProvider WorkSpaceDataSession
        {
            // A null result from CreateWorkSpaceDataSession is stored as null, so each later read
            // tries to build it again. EventListener and Listeners are passed in only when the
            // session is built, so set them before the first read.
            get
            {
                if (workSpaceDataSession == null)
                {
                    workSpaceDataSession = CreateWorkSpaceDataSession();
                }
                return workSpaceDataSession;
            }
			set { workSpaceDataSession = value; }
        }

        string IProjectContext.ProtectionString
        {
            get
            {
                // An empty result is not kept, so an empty protection string is recomputed on
                // every read.
                if (string.IsNullOrEmpty(protectionString))
                {
                    protectionString = GetProtectionString();
                }
                return protectionString;
            }
        }

        bool IProjectContext.IsProtected
        {
            get
            {
                if (!isProtected.HasValue)
                {
                    // The project counts as protected when the security service returns a non-null
                    // value. The answer stays cached until ResetProtectionInfo.
                    isProtected = Find<ProjectSecurityService>().GetService() != null;
                }
                return isProtected.Value;
            }
        }

	    public ICatalogoGeneralEventListener[] EventListener { get; set; }

	    public List<object> Listeners
	    {
	        get { return listeners; }
            set { listeners = value; }
	    }

	    #endregion

        /// <summary>
        /// Clears both protection caches so the next reads of ProtectionString and IsProtected
        /// query again. The cached data session is kept.
        /// </summary>
        public void ResetProtectionInfo()
        {
            isProtected = null;
            protectionString = string.Empty;
        }

        /// <summary>
        /// Returns null when there is no session info or the user-defined-field service gives
        /// nothing. Otherwise it registers the field descriptors for the root id, then builds the
        /// provider from the session info, the field mappings and both listener collections.
        /// </summary>
        public virtual IDataSessionProvider CreateWorkSpaceDataSession()
        {
            if (ProjectSessionInfo == null)
            {
                return null;
            }
            var aduService = Find<ProjectAduService>().GetService();
            if (aduService != null)
            {
                var aduConfig = aduService.GetAduMappings(ProjectRootId.ToString());
                // The project's user-defined fields are properties of its records' types from now on.
                aduService.CreateAduTypeDescriptionProviders(ProjectRootId.ToString());
            
                WorkSpaceDataSessionBuilder workSpaceDataSessionBuilder = new WorkSpaceDataSessionBuilder();
                return workSpaceDataSessionBuilder.BuildDataSessionProvider(ProjectSessionInfo, aduConfig, EventListener, Listeners);
            }

            return null;
        }
    

        public virtual void InitServices()
        {
	        // The session service must be registered before anything reads session info. Calling
	        // this a second time throws, because Add rejects keys that are already present.
	        Add(new ProjectContextSessionService(this));
	        Add(new ProjectSecurityService(this));
	        Add(new ProjectAduService(this));
	        Add(new ProjectExpressionsService(this));
        }

        public virtual void Add<T>(T service) where T : IProjectContextService
        {
            // Dictionary.Add throws ArgumentException if a service is already registered under T,
            // so call Remove first to replace one.
            serviceList.Add(typeof (T), service);
        }

        public virtual void Remove<T>() where T : IProjectContextService
        {
            serviceList.Remove(typeof (T));
        }

        public virtual T Find<T>() where T : IProjectContextService
        {
            // Returns default(T), which is null for reference types, when nothing is registered
            // under T.
            if (serviceList.ContainsKey(typeof (T)))
            {
                return (T) serviceList[typeof (T)];
            }
            
            return default(T);
        }

        public virtual void Reload<T>() where T : IProjectContextService
        {
            var service = Find<T>();
        }

        #region Miembros

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // When called from the finalizer with disposing false, nothing is touched, because the
            // data session and the services are managed objects.
            if (disposing)
            {
                if (workSpaceDataSession != null)
                {
                    workSpaceDataSession.Dispose();
                }
                serviceList.Clear();
            }
        }

        ~BaseProjectContext()
        {
            Dispose(false);
        }

        #endregion
    }
}
