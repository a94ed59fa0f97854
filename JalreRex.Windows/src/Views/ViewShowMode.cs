namespace JalreRex.Windows.Views
{
    /// <summary>
    /// Especifica el modo en que se muestra una vista.
    /// </summary>
    public enum ViewShowMode
    {
        /// <summary>
        /// None means not shown, Window a document window and Lookup a selection view.
        /// </summary>
        None,
        Window,
        Lookup
    }
}
