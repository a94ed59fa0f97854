namespace JalreRex.Windows.Views
{
    /// <summary>
    /// Define el contrato de las vistas que admiten filtros.
    /// </summary>
    public interface IFilteredView
    {
        /// <summary>
        /// True while a filter hides part of the rows; ClearFilter returns it to false.
        /// </summary>
        bool Filtered
        {
            get;
        }

        void ShowFilterEditor();

        void ClearFilter();
    }
}
