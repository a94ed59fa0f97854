/*
 * A named toolbar in the UI model. It holds its ToolbarItem children and exposes them both typed
 * and through IParentElement.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Barra de herramientas: contiene los elementos que se muestran en ella.
    /// </summary>
    public class Toolbar : UIElement, IParentElement
    {
        private UIElementCollection<ToolbarItem> items;

        public Toolbar(string name, string title) : base(name, title)
        {
        }

        public UIElementCollection<ToolbarItem> Items
        {
            // The collection is created on first access, so Items never returns null.
            get { return items ?? (items = new UIElementCollection<ToolbarItem>()); }
        }

        public override ValuePath CurrentPath
        {
            // A toolbar is a root, so its path holds only its own name; ToolbarItem.CurrentPath
            // puts that name before an item's name.
            get { return new ValuePath(Name); }
        }

        IElementCollection IParentElement.Items
        {
            get { return Items; }
        }
    }
}
