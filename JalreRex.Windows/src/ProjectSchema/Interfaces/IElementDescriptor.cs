namespace JalreRex.Windows.ProjectSchema.Interfaces
{
    /// <summary>
    /// Define el contrato de la descripción de un elemento del esquema de proyecto.
    /// </summary>
    public interface IElementDescriptor : IElementPresentation
    {
        /// <summary>
        /// Text shown in the project explorer next to the element.
        /// </summary>
        string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the embedded image resource, looked up in the assembly named by the project
        /// type's ResourcesAssemblyName.
        /// </summary>
        string ImageResourceName
        {
            get;
            set;
        }

        bool Visible
        {
            get;
            set;
        }
    }
}
