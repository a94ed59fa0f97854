/*
 * Adapts a typed delegate to IPropertySetter by casting the untyped instance and value.
 */
using System;

namespace Binding.Setters
{
    internal sealed class DelegatePropertySetter<TInstance, TProperty> : IPropertySetter
    {
        private Action<TInstance, TProperty> setValueDelegate;
        public DelegatePropertySetter(Action<TInstance, TProperty> setValueDelegate)
        {
            this.setValueDelegate = setValueDelegate;
        }

        public void SetValue(object instance, object value)
        {
            // A wrongly typed argument, or null for a value-type parameter, makes the cast throw.
            setValueDelegate.Invoke((TInstance)instance, (TProperty)value);
        }
    }
}
