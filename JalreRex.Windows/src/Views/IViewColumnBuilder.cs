namespace JalreRex.Windows.Views
{
    /// <summary>
    /// Define el contrato de los constructores de columnas personalizadas de una vista.
    /// </summary>
    public interface IViewColumnBuilder
    {
        void CreateCustomColumns();

        void ClearCustomColumns();

        /// <summary>
        /// Prefix added to the names of custom fields, so that they do not collide with built-in
        /// columns.
        /// </summary>
        string CustomFieldNamePrefix
        {
            get;
            set;
        }
    }
}
