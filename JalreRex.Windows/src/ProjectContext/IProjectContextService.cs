namespace JalreRex.Windows.ProjectContext
{
    using System;

    /// <summary>
    /// Define el contrato de un servicio asociado al contexto de un proyecto.
    /// </summary>
    public interface IProjectContextService
    {
        /// <summary>
        /// The context this service belongs to, and whose data the service reads on Reload.
        /// </summary>
        IProjectContext Owner
        {
            get;
        }

        /// <summary>
        /// Type under which the service is registered, used as the key for lookups in the provider.
        /// </summary>
        Type ServiceType
        {
            get;
        }

        void Reload();
    }
}
