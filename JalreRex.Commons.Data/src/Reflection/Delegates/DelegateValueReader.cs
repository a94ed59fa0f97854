/*
 * Adapts a strongly typed getter delegate to IValueReader, so callers holding only an object can
 * read a property value.
 */
using System;
using System.Runtime.CompilerServices;

namespace Reflection.Delegates
{
    internal class DelegateValueReader<TInstance, TProperty> : IValueReader
    {
        private Func<TInstance, TProperty> getValueDelegate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateValueReader(Func<TInstance, TProperty> getValueDelegate)
        {
            this.getValueDelegate = getValueDelegate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetValue(object instance)
        {
            // The cast fails when instance is not a TInstance.
            return getValueDelegate((TInstance)instance);
        }
    }
}
