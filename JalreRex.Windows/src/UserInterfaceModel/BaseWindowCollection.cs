namespace JalreRex.Windows.UserInterfaceModel
{
    using JalreRex.Windows.Core.EventArguments;

    /// <summary>
    /// Colección de ventanas con una ventana seleccionada.
    /// </summary>
    public class BaseWindowCollection<T> : UIElementCollection<T> where T : BaseWindow
    {
        private T selected;

        /// <summary>
        /// Se lanza antes de cambiar la selección, con la ventana seleccionada hasta ahora.
        /// </summary>
        public event DataEventHandler<T> SelectedIndexChanging;

        /// <summary>
        /// Se lanza después de cambiar la selección, con la ventana seleccionada.
        /// </summary>
        public event DataEventHandler<T> SelectedIndexChanged;

        public T Selected
        {
            get { return selected; }
            set
            {
                if (selected == value) { return; }
                if (SelectedIndexChanging != null) { SelectedIndexChanging(this, new DataEventArgs<T>(selected)); }
                selected = value;
                if (SelectedIndexChanged != null) { SelectedIndexChanged(this, new DataEventArgs<T>(value)); }
            }
        }

        public int SelectedIndex
        {
            get { return selected == null ? -1 : IndexOf(selected); }
            set { Selected = value < 0 ? null : this[value]; }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Selector = () => Selected = item;
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            item.Selector = null;
        }
    }
}
