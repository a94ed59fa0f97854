/*
 * Contract for the state of one open project: its title, session id, root id, type and protection
 * data, plus the data sessions and listeners bound to it. It is also a service provider, so
 * per-project services are added, found and reloaded through it. Being disposable ties those
 * resources to the context's lifetime.
 */
namespace JalreRex.Windows.ProjectContext
{
    using System;
    using System.Collections.Generic;
    using JalreRex.Dao;

    /// <summary>
    /// Define el contrato del contexto de un proyecto abierto.
    /// </summary>
    public interface IProjectContext : IProjectContextServiceProvider, IDisposable
    {
        string ProjectTitle
        {
            get;
            set;
        }

        string ProjectSessionId
        {
            get;
            set;
        }

        int ProjectRootId
        {
            get;
        }

        string ProjectTypeId
        {
            get;
        }

        string ProtectionString
        {
            get;
        }

        bool IsProtected
        {
            get;
        }

        void ResetProtectionInfo();

        IDataSessionProvider WorkSpaceDataSession
        {
            get;
            set;
        }

        IDataSessionProvider CreateWorkSpaceDataSession();

        ICatalogoGeneralEventListener[] EventListener
        {
            get;
            set;
        }

        List<object> Listeners
        {
            get;
            set;
        }

        void InitServices();
    }
}
