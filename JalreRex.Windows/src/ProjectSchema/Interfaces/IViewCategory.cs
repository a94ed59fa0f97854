namespace JalreRex.Windows.ProjectSchema.Interfaces
{
    using System.Collections.Generic;

    /// <summary>
    /// Define el contrato de una categoría de vistas.
    /// </summary>
    public interface IViewCategory : IElementDescriptor, IElementPresentation
    {
        /// <summary>
        /// Views that belong to this category.
        /// </summary>
        List<IViewDescriptor> GetViews();
    }
}
