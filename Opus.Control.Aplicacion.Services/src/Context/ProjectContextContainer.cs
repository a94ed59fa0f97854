namespace Opus.Control.Aplicacion.Services.Context
{
    using System.Reflection;

    using Jalrerex.Container;
    using JalreRex.Data;
    using JalreRex.Gui;

    /// <summary>
    /// The project context container.
    /// </summary>
    [Obfuscation(StripAfterObfuscation = true, ApplyToMembers = false, Exclude = true)]
    public class ProjectContextContainer : Container<ProjectContext>
    {
        /// <summary>
        /// The current id context.
        /// </summary>
        private string currentIdContext;

        /// <summary>
        /// The create project context.
        /// </summary>
        /// <param name="dataContext">
        /// The data context.
        /// </param>
        /// <returns>
        /// The <see cref="ProjectContext"/>.
        /// </returns>
        public ProjectContext CreateProjectContext(ProjectDataContext dataContext)
        {
            return this.CreateProjectContext(dataContext, null);
        }

        /// <summary>
        /// The create project context.
        /// </summary>
        /// <param name="dataContext">
        /// The data context.
        /// </param>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <returns>
        /// The <see cref="ProjectContext"/>.
        /// </returns>
        public ProjectContext CreateProjectContext(ProjectDataContext dataContext, DataRepositoryInfo info)
        {
            // The context is kept under its data session's id, which is the project session's id.
            var projectContext = new ProjectContext { Id = dataContext.SessionId, ProjectDataContext = dataContext, DataRepositoryInfo = info };
            this.AddItem(projectContext.Id, projectContext);
            return projectContext;
        }

        /// <summary>
        /// Gets the current context.
        /// </summary>
        /// <returns>
        /// The <see cref="ProjectContext"/>.
        /// </returns>
        public ProjectContext GetCurrentContext()
        {
            // Null until SetCurrentContext stores an id, and after that context is released.
            return this.currentIdContext != null && this.Contains(this.currentIdContext) ? this.GetItem(this.currentIdContext) : null;
        }

        /// <summary>
        /// Sets the current context.
        /// </summary>
        /// <param name="projectContext">
        /// The project context.
        /// </param>
        public void SetCurrentContext(ProjectContext projectContext)
        {
            // The argument is dereferenced, so a null context throws NullReferenceException. Only
            // the id is stored, and the context object itself stays owned by the container.
            this.currentIdContext = projectContext.Id;
        }

        /// <summary>
        /// The release current.
        /// </summary>
        public void ReleaseCurrent()
        {
            // The key check makes a repeat call, or a call after the context was released
            // elsewhere, a no-op instead of releasing a missing entry. The stored id is not
            // cleared afterwards, so it keeps pointing at the released key.
            if (this.Contains(this.currentIdContext))
            {
                // Goes through the overridable Release, so a subclass override of Release also
                // applies here.
                this.Release(this.currentIdContext);
            }
        }

        /// <summary>
        /// The release.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        public override void Release(string id)
        {
            // Only forwards to the container's own release and adds no behaviour of its own.
            base.Release(id);
        }
    }
}
