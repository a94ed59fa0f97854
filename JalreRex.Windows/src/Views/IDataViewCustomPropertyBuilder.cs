namespace JalreRex.Windows.Views
{
    /// <summary>
    /// Define el contrato de los constructores de columnas personalizadas de una vista de datos.
    /// </summary>
    public interface IDataViewCustomPropertyBuilder
    {
        /// <summary>
        /// ClearCustomColumns removes what CreateCustomColumns added, so both can run again after
        /// the column set changes.
        /// </summary>
        void CreateCustomColumns();

        void ClearCustomColumns();
    }
}
