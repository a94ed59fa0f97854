/*
 * A Collection<T> of UI elements with lookup by name and by ValuePath, raising ItemAdded or
 * ItemRemoved after each insert or removal. The typed members and the explicit IElementCollection
 * members share the same storage. The IElementCollection members take UIElement and cast it, so
 * callers of that untyped API must pass elements of type T.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using JalreRex.Windows.Core.EventArguments;

    /// <summary>
    /// Colección de elementos de la interfaz, accesibles por índice o por nombre.
    /// </summary>
    public class UIElementCollection<T> : Collection<T>, IElementCollection where T : UIElement
    {
        public event DataEventHandler<T> ItemAdded;

        public event DataEventHandler<T> ItemRemoved;

        /// <summary>
        /// El elemento con el nombre dado, o null si no está en la colección.
        /// </summary>
        public T this[string name]
        {
            // A linear search that returns the first exact, case-sensitive name match; if two
            // items share a name, the later ones are never found this way.
            get { return this.FirstOrDefault(item => item.Name == name); }
        }

        protected override void InsertItem(int index, T item)
        {
            // Add and Insert both go through InsertItem, so this rejects null for both.
            if (item == null) { throw new ArgumentNullException("item"); }
            base.InsertItem(index, item);
            if (ItemAdded != null) { ItemAdded(this, new DataEventArgs<T>(item)); }
        }

        protected override void RemoveItem(int index)
        {
            // The item is read before removal so the event can report it.
            T item = this[index];
            base.RemoveItem(index);
            if (ItemRemoved != null) { ItemRemoved(this, new DataEventArgs<T>(item)); }
        }

        private T Find(ValuePath path)
        {
            // Only the last segment of the path is used, e.g. the path (toolbar, item) looks up
            // "item"; a null or empty path gives null.
            return path == null || path.Values.Count == 0 ? null : this[path.Values[path.Values.Count - 1]];
        }

        UIElement IElementCollection.this[int i]
        {
            get { return this[i]; }
        }

        UIElement IElementCollection.this[string name]
        {
            get { return this[name]; }
        }

        void IElementCollection.Add(UIElement element)
        {
            // An element that is not a T makes the cast throw InvalidCastException.
            Add((T)element);
        }

        bool IElementCollection.Contains(UIElement element)
        {
            // An element of another type is reported as absent instead of failing the cast.
            return element is T && Contains((T)element);
        }

        bool IElementCollection.Contains(ValuePath path)
        {
            return Find(path) != null;
        }

        void IElementCollection.Insert(int index, UIElement element)
        {
            Insert(index, (T)element);
        }

        bool IElementCollection.Remove(UIElement element)
        {
            return element is T && Remove((T)element);
        }

        bool IElementCollection.Remove(ValuePath path)
        {
            // When the path matches nothing, Remove receives null and returns false.
            return Remove(Find(path));
        }
    }
}
