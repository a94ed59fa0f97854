namespace JalreRex.Windows.ProjectSchema.Interfaces
{
    using System.Collections.Generic;

    /// <summary>
    /// Define el contrato de un tipo de proyecto.
    /// </summary>
    public interface IProjectType : IElementDescriptor, IElementPresentation
    {
        /// <summary>
        /// Finds a view by its Name; GetViews lists every view, while categories only group them.
        /// </summary>
        IViewDescriptor GetView(string name);

        List<IViewCategory> GetViewCategories();

        List<IViewDescriptor> GetViews();

        string ResourcesAssemblyName
        {
            get;
            set;
        }
    }
}
