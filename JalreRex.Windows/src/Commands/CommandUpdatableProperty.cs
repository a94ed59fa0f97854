namespace JalreRex.Windows.Commands
{
    /// <summary>
    /// Especifica las propiedades de un comando que pueden actualizarse.
    /// </summary>
    public enum CommandUpdatableProperty
    {
        /// <summary>
        /// Each value names a single property a command update may change, so a handler can refresh
        /// only the part that changed.
        /// </summary>
        Enabled,
        Checked,
        Visible,
        Text,
        ToolTip,
        Image,
        LargeImage,
        ImageIndex,
        LargeImageIndex
    }
}
