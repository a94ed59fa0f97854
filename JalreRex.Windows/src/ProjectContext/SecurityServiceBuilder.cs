/*
 * Builds an ISecurityService for one project from its repository connection details.
 * GetSecurityService first runs the security schema update against a connection built from the
 * repository info. It then resolves the factory from the container and asks it for the service,
 * returning null if no factory resolves. Each GetSecurityParameters call creates a new connection,
 * so the schema update and the factory receive different connection objects.
 */
namespace JalreRex.Windows.ProjectContext
{
    using JalreRex.Commons.Services.Security;
    using JalreRex.Commons.Services.Security.Interfaces;
    using Jalrerex.Commons.Services.Utility.DataBaseManagement;
    using Jalrerex.Container;
    using ProjectSession;

    public class SecurityServiceBuilder
    {
        private readonly IDataRepositoryInfo dataRepositoryInfo;
        private readonly int projectId;
        private readonly string projectName;
        private readonly string projectTypeId;

        /// <summary>
        /// The parameter order puts projectTypeId before projectName, unlike the field order, so
        /// callers must match it.
        /// </summary>
        public SecurityServiceBuilder(IDataRepositoryInfo dataRepositoryInfo, int projectId, string projectTypeId, string projectName)
        {
            this.dataRepositoryInfo = dataRepositoryInfo;
            this.projectId = projectId;
            this.projectName = projectName;
            this.projectTypeId = projectTypeId;
        }

        public ISecurityService GetSecurityService()
        {
            SecurityParameters securityParameters = GetSecurityParameters();

            SecuritySchemaUpdateService schemaUpdateService = new SecuritySchemaUpdateService();
            // This runs before the factory is resolved, so the schema is updated even when null is
            // returned afterwards.
            schemaUpdateService.Execute(securityParameters.Connection, securityParameters.ProjectId, securityParameters.Name, securityParameters.DocumentTypeId);

            ISecurityServicesFactory securityServicesFactory = IocContainer.Instance.GetContainer().Resolve<ISecurityServicesFactory>();

            if (securityServicesFactory == null)
            {
                return null;
            }

            return securityServicesFactory.GetSecurityService(GetSecurityParameters());
        }

        private SecurityParameters GetSecurityParameters()
        {
            System.Data.IDbConnection dbConnection = SQLServerConnectionStringFactory.CreateDbConnection(
                dataRepositoryInfo.Path,
                dataRepositoryInfo.DataBaseName,
                dataRepositoryInfo.UserId,
                dataRepositoryInfo.Password,
                dataRepositoryInfo.IntegratedSecurity);

            // DocumentTypeId carries the project type id given to the constructor.
            return new SecurityParameters
            {
                ProjectId = projectId,
                Connection = dbConnection,
                Name = projectName,
                DocumentTypeId = projectTypeId
            };
        }
    }
}
