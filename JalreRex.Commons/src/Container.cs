/*
 * Keeps items of one type in a string-keyed dictionary that the constructor creates empty, and
 * exposes lookup, add, remove and count through the IContainer interface. Adding an id that is
 * already present is silently ignored, so the first item stored under an id wins. Removing an
 * unknown id does nothing, while fetching an unknown id throws.
 */
using System.Collections.Generic;
using System;

namespace JalreRex.Commons
{
    public class Container<T>:IContainer<T>
    {
        /// <summary>
        /// Protected so subclasses overriding the virtual members share the same store; string keys
        /// compare case-sensitively.
        /// </summary>
        protected Dictionary<string, T> items;

        public virtual void Release(string id)
        {
            if (!items.ContainsKey(id)) return;
            items.Remove(id);
        }

        public virtual T GetItem(string id)
        {
            if (items.ContainsKey(id))
            {
                return items[id];
            }
            throw new ApplicationException(string.Format("No existe un elemento con el id {0} en el contenedor", id));
        }

        public void AddItem(string id,T item)
        {
            // AddItem("a", x) then AddItem("a", y) leaves x under "a" with no error.
            if (!items.ContainsKey(id))
            {
                items.Add(id, item);
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public virtual bool Contains(string id)
        {
            return items.ContainsKey(id);
        }

        public Container()
        {
            items = new Dictionary<string, T>();
        }
    }

    public interface IContainer<T>
    {
        void Release(string id);
        T GetItem(string id);
        void AddItem(string id, T item);

        int Count
        {
            get;
        }

        bool Contains(string id);
    }
}
