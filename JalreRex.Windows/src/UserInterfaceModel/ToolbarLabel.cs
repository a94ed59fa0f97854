namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Etiqueta de texto de una barra de herramientas.
    /// </summary>
    public class ToolbarLabel : ToolbarTextItem
    {
        public ToolbarLabel(string name, string title, Toolbar parent) : base(name, title, parent)
        {
        }
    }
}
