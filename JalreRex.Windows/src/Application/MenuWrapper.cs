namespace JalreRex.Windows.Application
{
    /// <summary>
    /// Adaptador entre los elementos de menú del modelo y el menú de una ventana.
    /// </summary>
    public abstract class MenuWrapper
    {
        public abstract void AddItem(int index, UserInterfaceModel.MenuItem menu);

        public abstract void AddItem(UserInterfaceModel.MenuItem menu);

        public abstract void RemoveItem(UserInterfaceModel.MenuItem menu);
    }
}
