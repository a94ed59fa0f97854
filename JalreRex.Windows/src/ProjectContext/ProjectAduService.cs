/*
 * Lazily builds and caches the project's ADU service and uses it to look up custom type info for
 * view descriptors. The constructor fetches the session service from the owning context, so that
 * service must already be available there. On first use, the session's repository info is turned
 * into DAL parameters for a new AduService. Reload drops the cached instance and builds a fresh
 * one.
 */
namespace JalreRex.Windows.ProjectContext
{
    using Commons;
    using JalreRex.Commons.Data;
    using JalreRex.Commons.Services.Adu;
    using JalreRex.Commons.Services.Adu.Interfaces;
    using Dao;
    using ProjectSession;
    using Views;

    public sealed class ProjectAduService : IProjectContextService
    {
        private readonly IProjectContext owner;
        private IAduService aduService;
        private ProjectContextSessionService projectCtxSessionService;

        public ProjectAduService(IProjectContext owner)
        {
            this.owner = owner;
            // The cast assumes the owner also implements IProjectContextServiceProvider; if it
            // does not, the cast throws here.
            projectCtxSessionService = ((IProjectContextServiceProvider) Owner).Find<ProjectContextSessionService>();
        }

        public IProjectContext Owner
        {
            get { return owner; }
        }

        public System.Type ServiceType
        {
            get { return typeof (IAduService); }
        }

        public void Reload()
        {
            aduService = null;
            aduService = GetService();
        }

        public IAduService GetService()
        {
            if (aduService == null)
            {
                // The repository info comes from the session service, and the builder is given
                // null for its other two arguments.
                IDataRepositoryInfo dataRepositoryInfo = projectCtxSessionService.GetService();

                WorkSpaceDataSessionBuilder workSpaceDataSessionBuilder = new WorkSpaceDataSessionBuilder();
                DalServiceParameters dalServiceParameters = workSpaceDataSessionBuilder.GetDalServiceParameters(dataRepositoryInfo, null, null);

                aduService = new AduService(dalServiceParameters);
            }

            return aduService;
        }

        public CustomTypeInfo GetViewCustomTypeInfo(ViewDescriptorInfoStruct viewDescriptorInfo)
        {
            // Descriptors without custom property support yield null and never reach the service.
            if (viewDescriptorInfo.SupportsCustomProperties == true)
            {
                return GetService().GetAdusForViewDescriptor(owner.ProjectRootId.ToString(), viewDescriptorInfo.ViewDescriptorName);
            }

            return null;
        }

        /// <summary>
        /// Unlike the struct overload, this one queries the service without checking custom
        /// property support.
        /// </summary>
        public CustomTypeInfo GetViewCustomTypeInfo(string viewDescriptorName)
        {
            return GetService().GetAdusForViewDescriptor(owner.ProjectRootId.ToString(), viewDescriptorName);
        }
    }
}
