/*
 * Event argument types for passing data with events. DataEventArgs<T> and GenericEventArgs<T> each
 * wrap one value of type T, which is set in the constructor and can be replaced through a setter.
 * PropertyChangedEventArgs records a property name with its old and new values and exposes them
 * read-only.
 */
using System;

namespace JalreRex.Windows.Core.EventArguments
{
    public class DataEventArgs<T> : EventArgs
    {
        private T _data;

        public T Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public DataEventArgs(T data)
        {
            _data = data;
        }
    }

    public class GenericEventArgs<T> : EventArgs
    {
        private T item;

        public GenericEventArgs(T item)
        {
            this.item = item;
        }

        public T Item
        {
            get { return item; }
            set { item = value; }
        }

    }

    /// <summary>
    /// This is a separate type from System.ComponentModel's type of the same name and does not
    /// derive from EventArgs. It has getters only, so its values are fixed once it is built.
    /// </summary>
    public class PropertyChangedEventArgs
    {
        private object _newValue;

        private object _oldValue;

        private string _propertyName;

        public object NewValue
        {
            get
            {
                return this._newValue;
            }
        }

        public object OldValue
        {
            get
            {
                return this._oldValue;
            }
        }

        public string PropertyName
        {
            get
            {
                return this._propertyName;
            }
        }

        public PropertyChangedEventArgs(string propertyName, object oldValue, object newValue)
        {
            this._propertyName = propertyName;
            this._oldValue = oldValue;
            this._newValue = newValue;
        }
    }
}
