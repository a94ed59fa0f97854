/*
 * Adds path-based lookup and removal to a collection of menu items, walking from a top-level item
 * down through each level's Items by name.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.Windows.UserInterfaceModel
{
    public class MenuItemCollection : UIElementCollection<MenuItem>
    {
        #region Properties
        /// <summary>
        /// Resolves segments in order: the first against this collection, each later one against
        /// the previous item's children; File/Open finds File here, then Open under it. A null or
        /// empty path, or any segment that resolves to null, returns null.
        /// </summary>
        public MenuItem this[ValuePath path]
        {
            get
            {
                if (path == null || String.IsNullOrEmpty(path.ToString()))
                {
                    return null;// root
                }
                MenuItem parentItem = null;
                Boolean first = true;
                foreach (String name in path.Values)
                {
                    if (!first)
                    {
                        parentItem = parentItem.Items[name];
                    }
                    else
                    {
                        parentItem = base[name];
                        first = false;
                    }
                    if (parentItem == null)
                    {
                        return null;// not found
                    }
                }
                return parentItem;
            }
        }

        #endregion Properties

        public Boolean Contains(ValuePath path)
        {
            return (this[path] != null);
        }

        public Boolean Remove(ValuePath path)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            // A single segment removes a top-level item from this collection directly.
            if (path.Values.Count == 1)
            {
                return Remove(this[path.Values[0]]);
            }
            MenuItem lastItem = null;
            MenuItem curItem = null;
            // After the loop lastItem is the parent of the final segment and curItem the final
            // item; an empty path leaves both null, so false is returned.
            for (Int32 i = 0; i < path.Values.Count; i++)
            {
                if (i != 0)
                {
                    lastItem = curItem;
                }
                curItem = lastItem != null ? lastItem.Items[path.Values[i]] : this[path.Values[i]];
            }
            return (lastItem != null && curItem != null && lastItem.Items.Remove(curItem));
        }
    }

}
