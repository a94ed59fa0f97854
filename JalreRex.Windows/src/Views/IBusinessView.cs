namespace JalreRex.Windows.Views
{
    /// <summary>
    /// Define el contrato de las vistas enlazadas a datos del modelo.
    /// </summary>
    public interface IBusinessView
    {
        /// <summary>
        /// dataMember picks the list inside dataSource that the view binds to.
        /// </summary>
        void BindDataSource(object dataSource, string dataMember);

        void UnbindDataSource();

        void BeginDataSourceUpdate();

        void EndDataSourceUpdate();

        /// <summary>
        /// PostPendingChanges commits the edit in progress to the source, and CancelPendingChanges
        /// discards it.
        /// </summary>
        void PostPendingChanges();

        void CancelPendingChanges();

        void CreateCustomColumns();

        /// <summary>
        /// Applies the stored layout; the custom columns must already exist for their settings to
        /// take hold.
        /// </summary>
        void ApplyCurrentPresentation();

        void OnConfigurationColumnsPresentationChanged();

        void InitViewPresentation();
    }
}
