/*
 * The base for toolbar entries, which keeps its Toolbar so it can build a two-level path.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Elemento de una barra de herramientas.
    /// </summary>
    public abstract class ToolbarItem : UIElement
    {
        private readonly Toolbar parent;

        protected ToolbarItem(string name, string title, Toolbar parent) : base(name, title)
        {
            this.parent = parent;
        }

        public Toolbar Parent
        {
            get { return parent; }
        }

        public override ValuePath CurrentPath
        {
            // With a parent the path is (toolbar name, item name), e.g. ("A", "B"); without a
            // parent it is the item name alone.
            get { return parent == null ? new ValuePath(Name) : new ValuePath(parent.Name, Name); }
        }
    }
}
