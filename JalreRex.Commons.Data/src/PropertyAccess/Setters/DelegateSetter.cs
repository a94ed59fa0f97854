using System;

namespace PropertyAccess.Setters
{
    /// <summary>
    /// Class which implements the IValueSetter interface. This class is used to call an object's setter property.
    /// </summary>
    /// <typeparam name="TInstance">The type of the instance which contains the method.</typeparam>
    /// <typeparam name="TProperty">The type of property.</typeparam>
    internal sealed class DelegateSetter<TInstance, TProperty> : ValueSetting.IValueSetter
    {
        /// <summary>
        /// Prototype for the method which sets the property value
        /// </summary>
        private Action<TInstance, TProperty> setter;

        /// <summary>
        /// Constructor for this object.
        /// </summary>
        /// <param name="setValueDelegate">Delegate which is used to set the method value</param>
        public DelegateSetter(Action<TInstance, TProperty> setValueDelegate) : base()
        {
            // As with the getter, a null delegate is stored as is and fails only on SetValue.
            this.setter = setValueDelegate;
        }

        /// <summary>
        /// Method used to invoke the setter property with the given value.
        /// </summary>
        public void SetValue(object instance, object value) => this.setter((TInstance)(instance), (TProperty)(value));
    }
}
