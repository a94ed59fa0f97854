/*
 * Lazily resolves and caches the ProjectSessionInfo for the owner's session id, fetched from the
 * container's named project session service. A missing session throws instead of caching null, so
 * later calls retry the lookup. Reload clears the cache and fetches again.
 */
namespace JalreRex.Windows.ProjectContext
{
    using Jalrerex.Container;
    using ProjectSession;

    public sealed class ProjectContextSessionService : IProjectContextService
    {
        private readonly IProjectContext owner;
        private ProjectSessionInfo projectSessionInfo;

        public ProjectContextSessionService(IProjectContext owner)
        {
            this.owner = owner;
        }

        public IProjectContext Owner
        {
            get { return owner; }
        }

        public System.Type ServiceType
        {
            get { return typeof (ProjectSessionInfo); }
        }

        public void Reload()
        {
            // Clearing first forces GetService to refetch instead of returning the cached info.
            projectSessionInfo = null;
            projectSessionInfo = GetService();
        }

        public ProjectSessionInfo GetService()
        {
            if (projectSessionInfo == null)
            {
                // The service is resolved by the name projectInfoListService on each cache miss
                // rather than held in a field.
                ProjectSessionService projectSessionService = IocContainer.Instance.GetContainer().Resolve<ProjectSessionService>("projectInfoListService");
                projectSessionInfo = projectSessionService.GetProjectSessionInfo(owner.ProjectSessionId);

                if (projectSessionInfo == null)
                {
                    throw new System.NullReferenceException("ProjectSessionInfo Id not found: \"" + owner.ProjectSessionId);
                }
            }

            return projectSessionInfo;
        }
    }
}
