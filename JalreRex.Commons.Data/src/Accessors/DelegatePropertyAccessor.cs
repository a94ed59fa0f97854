/*
 * Wraps a typed getter delegate so a property value can be read through an untyped object
 * instance.
 */
using Core;
using System;

namespace Accessors
{    
    internal class DelegatePropertyAccessor<TInstance, TProperty> : AccessorBase
    {
        private Func<TInstance, TProperty> m_getValueDelegate;
        
        public DelegatePropertyAccessor(Func<TInstance, TProperty> getValueDelegate)
        {
            m_getValueDelegate = getValueDelegate;
        }

        public object GetValue(object instance)
        {
            // A non-null instance of another type makes this cast throw InvalidCastException.
            return this.m_getValueDelegate((TInstance)instance);
        }
    }
}
