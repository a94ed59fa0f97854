/*
 * Keeps items of type T under string ids in a dictionary that is created the first time Items is
 * used. Looking up an unknown id throws ContainerException, while releasing one does nothing.
 * Subclasses may override lookup, containment and release.
 */
using System;
using System.Collections.Generic;

namespace Jalrerex.Container
{
    public class Container<T> : IContainer<T>
    {
        private Dictionary<string, T> items;

        protected Dictionary<string, T> Items
        {
            get
            {
                if (items == null)
                {
                    items = new Dictionary<string, T>();
                }
                return items;
            }
        }

        public int Count
        {
            get
            {
                return Items.Count;
            }
        }

        public virtual void Release(string id)
        {
            if (!Items.ContainsKey(id))
            {
                return;
            }
            Items.Remove(id);
        }

        public virtual T GetItem(string id)
        {
            if (Items.ContainsKey(id))
            {
                return Items[id];
            }
            throw new ContainerException(string.Format("No existe un elemento con el id {0} en el contenedor", id));
        }

        /// <summary>
        /// A duplicate id is ignored without an error, so the first item added for an id is the one
        /// kept.
        /// </summary>
        public void AddItem(string id, T item)
        {
            if (!Items.ContainsKey(id))
            {
                Items.Add(id, item);
            }
        }

        public virtual bool Contains(string id)
        {
            return Items.ContainsKey(id);
        }
    }
}
