namespace JalreRex.Windows.Views
{
    /// <summary>
    /// Define el contrato de las vistas de árbol.
    /// </summary>
    public interface ITreeView : ICollectionView
    {
        void CollapseAllNodes();

        void ExpandAllNodes();

        void CollapseNode();

        void ExpandNode();

        /// <summary>
        /// Expansion state is saved and restored by view name and project id, so the two calls must
        /// pass the same pair.
        /// </summary>
        void SaveTreeState(string name, string projectId);

        void InitTreeState(string name, string projectId);
    }
}
