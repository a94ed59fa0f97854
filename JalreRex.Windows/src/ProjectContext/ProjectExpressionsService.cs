/*
 * Supplies expression parsers to the project context. Each GetService call returns a new
 * ParserOpus typed as Parser, so nothing is cached and Reload has nothing to reset.
 */
namespace JalreRex.Windows.ProjectContext
{
    using JalreRex.Commons.Services.Expressions;
    using USP.Express.Pro;

    public class ProjectExpressionsService : IProjectContextService
    {
        private readonly IProjectContext owner;

        public ProjectExpressionsService(IProjectContext owner)
        {
            this.owner = owner;
        }

        public Parser GetService()
        {
            return new ParserOpus();
        }

        /// <summary>
        /// Owner, ServiceType and Reload are reachable only through the interface.
        /// </summary>
        IProjectContext IProjectContextService.Owner
        {
            get { return owner; }
        }

        System.Type IProjectContextService.ServiceType
        {
            get { return typeof (Parser); }
        }

        void IProjectContextService.Reload()
        {
        }
    }
}
