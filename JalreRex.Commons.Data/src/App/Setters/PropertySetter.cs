/*
 * Wraps a strongly typed setter delegate behind the untyped IPropertySetter interface, casting
 * both object arguments to the delegate's types on each call.
 */
using System;

namespace App.Setters
{
    internal sealed class PropertySetter<TInstance, TProperty> : IPropertySetter
    {
        public PropertySetter(Action<TInstance, TProperty> setValueDelegate)
        {
            this.setValueDelegate = setValueDelegate;
        }

        public void SetValue(Object instance, Object value)
        {
            // Arguments of the wrong type throw InvalidCastException, and a null value throws when
            // TProperty is a value type.
            this.setValueDelegate((TInstance)instance, (TProperty)value);
        }

        private readonly Action<TInstance, TProperty> setValueDelegate;
    }
}
