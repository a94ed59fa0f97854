/*
 * Keeps one project context per session id, creating it on demand and raising ContextCreated after
 * each new one is stored. Lookups go through a dictionary, so a repeated id returns the cached
 * instance. Removing a context disposes it before its entry is dropped. CreateProjectContext is
 * the virtual hook for subclasses; by default it returns a BaseProjectContext whose services have
 * been initialised.
 */
namespace JalreRex.Windows.ProjectContext
{
    using System;
    using System.Collections.Generic;

    public class ProjectContextFactory
    {
        /// <summary>
        /// Keyed by session id; a null id makes the dictionary calls throw.
        /// </summary>
        private Dictionary<string, IProjectContext> projectContextList;

        public ProjectContextFactory()
        {
            projectContextList = new Dictionary<string, IProjectContext>();
        }

        public event EventHandler<ContextChangedEventArgs> ContextCreated;

        public virtual IProjectContext GetProjectContext(string projectSessionId)
        {
            return GetProjectContext(projectSessionId, true);
        }

        /// <summary>
        /// With createProjectContext false, an unknown id returns null. RemoveProjectContext relies
        /// on this so it never creates a context only to dispose it.
        /// </summary>
        public virtual IProjectContext GetProjectContext(string projectSessionId, bool createProjectContext)
        {
            if (projectContextList.ContainsKey(projectSessionId))
            {
                return projectContextList[projectSessionId];
            }

            if (createProjectContext)
            {
                IProjectContext projectContext = CreateProjectContext(projectSessionId);

                // The context is stored before the event fires, so a handler that looks the id up
                // gets this same instance.
                projectContextList.Add(projectSessionId, projectContext);

                OnContextCreated(projectContext);

                return projectContext;
            }

            return null;
        }

        private void OnContextCreated(IProjectContext projectContext)
        {
            // Skips raising the event when no handler is attached.
            if (ContextCreated != null)
            {
                ContextCreated(this, new ContextChangedEventArgs(projectContext));
            }
        }

        public virtual void RemoveProjectContext(string projectSessionId)
        {
            IProjectContext projectContext = GetProjectContext(projectSessionId, false);

            if (projectContext != null)
            {
                projectContext.Dispose();
                projectContextList.Remove(projectSessionId);
            }
        }

        protected virtual IProjectContext CreateProjectContext(string projectSessionId)
        {
            // Services are initialised through the interface before the context is cached or
            // handed to event handlers.
            BaseProjectContext result = new BaseProjectContext(projectSessionId);
            ((IProjectContext)result).InitServices();

            return result;
        }
    }

    /// <summary>
    /// Carries the newly created context to ContextCreated handlers.
    /// </summary>
    public class ContextChangedEventArgs : EventArgs
    {
        private readonly IProjectContext createdContext;

        public ContextChangedEventArgs(IProjectContext createdContext)
        {
            this.createdContext = createdContext;
        }

        public IProjectContext CreatedContext
        {
            get { return createdContext; }
        }
    }
}
