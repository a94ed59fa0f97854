/*
 * Keeps a register of UI elements keyed by name, recording each element's path and runtime type at
 * the moment it is added, so later lookups by name return that snapshot rather than the element's
 * current state.
 */
using JalreRex.Windows.Core.Collections;
using System;
using System.Collections.Generic;

namespace JalreRex.Windows.UserInterfaceModel
{
    internal class NameRegister
    {
        #region Fields

        /// <summary>
        /// Created on first use through the Items property.
        /// </summary>
        private TripletDictionary<String, ValuePath, Type> _items;

        #endregion Fields

        #region Properties

        private TripletDictionary<String, ValuePath, Type> Items
        {
            get
            {
                if (this._items == null)
                {
                    this._items = new TripletDictionary<String, ValuePath, Type>();
                }
                return this._items;
            }
        }

        #endregion Properties

        #region Methods

        public void Add(UIElement element)
        {
            this.Items.Add(element.Name, element.CurrentPath, element.GetType());
        }

        public Boolean Contains(String name)
        {
            return this.Items.ContainsKey(name);
        }

        /// <summary>
        /// When the lookup yields null, a default pair is returned, whose path and type are both
        /// null.
        /// </summary>
        public KeyValuePair<ValuePath, Type> GetValues(String key)
        {
            TripletItem<String, ValuePath, Type> item = this.Items[key];
            if (item == null)
            {
                return new KeyValuePair<ValuePath, Type>();
            }
            return item.GetValues();
        }

        /// <summary>
        /// Removal goes by name only, so the entry under that name is removed whichever element
        /// registered it.
        /// </summary>
        public Boolean Remove(UIElement element)
        {
            return this.Remove(element.Name);
        }

        public Boolean Remove(String name)
        {
            return this.Items.Remove(name);
        }

        #endregion Methods
    }
}
