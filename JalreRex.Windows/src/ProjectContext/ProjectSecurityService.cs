/*
 * Lazily builds and caches the project's security service. On first use it checks the owner's
 * protection string against the project title, then hands the session info and project identity to
 * SecurityServiceBuilder. Any failure along the way is rethrown as an ApplicationException with a
 * Spanish message prefix. Reload discards the cached service and builds it again.
 */
namespace JalreRex.Windows.ProjectContext
{
    using System;
    using JalreRex.Commons.Services.Security;
    using JalreRex.Commons.Services.Security.Interfaces;
    using ProjectSession;

    public sealed class ProjectSecurityService : IProjectContextService
    {
        private ISecurityService securityService;

        public ProjectSecurityService(IProjectContext owner)
        {
            Owner = owner;
        }

        public IProjectContext Owner { get; private set; }

        public Type ServiceType {
            get { return typeof (ISecurityService); }
        }

        public void Reload()
        {
            securityService = null;
            securityService = GetService();
        }

        public ISecurityService GetService()
        {
            if (securityService == null)
            {
                try
                {
                    // Any value the check returns is ignored here, so only an exception thrown by
                    // it stops the build.
                    new ProtectionStringHelper().IsValidAndProtected(Owner.ProtectionString, Owner.ProjectTitle);

                    SecurityServiceBuilder securityServiceBuilder = new SecurityServiceBuilder(OwnerProjectSessionInfo, Owner.ProjectRootId, Owner.ProjectTypeId, Owner.ProjectTitle);

                    // If the builder returns null, null is cached, and the next call attempts the
                    // whole build again.
                    securityService = securityServiceBuilder.GetSecurityService();
                }
                catch (Exception ex)
                {
                    // Only the inner message is carried over; the caught exception is not attached
                    // as the inner exception.
                    throw new ApplicationException(string.Format("{0} {1}", "No pudo iniciarse el servicio de seguridad", ex.Message));
                }
            }

            return securityService;
        }

        /// <summary>
        /// Yields null when Find returns no session service, and the builder then receives null
        /// repository info.
        /// </summary>
        private ProjectSessionInfo OwnerProjectSessionInfo
        {
            get
            {
                ProjectContextSessionService projectContextSessionService = ((IProjectContextServiceProvider)Owner).Find<ProjectContextSessionService>();

                if (projectContextSessionService != null)
                {
                    return projectContextSessionService.GetService();
                }

                return null;
            }
        }
    }
}
