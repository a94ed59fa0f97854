namespace JalreRex.Windows.ProjectSchema.Interfaces
{
    /// <summary>
    /// Define el contrato de la presentación de un elemento del esquema de proyecto.
    /// </summary>
    public interface IElementPresentation
    {
        /// <summary>
        /// Name is the lookup key, and Text is the label shown to the user.
        /// </summary>
        string Name
        {
            get;
            set;
        }

        string Text
        {
            get;
            set;
        }

        string DisplayName
        {
            get;
        }

        /// <summary>
        /// Numeric type of the element in the schema.
        /// </summary>
        int TypeID
        {
            get;
            set;
        }
    }
}
