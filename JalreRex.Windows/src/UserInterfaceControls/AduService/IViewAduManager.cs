namespace JalreRex.Windows.UserInterfaceControls.AduService
{
    using System.Collections.Generic;
    using JalreRex.Commons.Data;
    using JalreRex.Windows.ProjectSchema;
    using JalreRex.Windows.ProjectSession;

    /// <summary>
    /// Define el contrato de la vista de administración que carga proyectos, vistas y columnas.
    /// </summary>
    public interface IViewAduManager : IViewAdu
    {
        /// <summary>
        /// Fills the manager's project, view and column lists in that order, each choice narrowing
        /// the next one.
        /// </summary>
        void LoadProjectList(List<ProjectSessionInfo> projects);

        void LoadViewList(List<ViewDescriptor> viewDescriptors);

        void LoadColumns(CustomPropertyInfo[] columns);
    }
}
