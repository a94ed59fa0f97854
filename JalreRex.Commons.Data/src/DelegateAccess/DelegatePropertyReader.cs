/*
 * Adapts a typed getter delegate to the untyped IPropertyReader interface by casting the incoming
 * object to TInstance, which throws when the object is of another type.
 */
using System;

namespace DelegateAccess
{
    internal class DelegatePropertyReader<TInstance, TProperty> : IPropertyReader
    {
        private Func<TInstance, TProperty> _getValue;

        public DelegatePropertyReader(Func<TInstance, TProperty> getValueDelegate)
        {

            this._getValue = getValueDelegate;
        }

        public object GetValue(object o)
        {
            return _getValue((TInstance)o);
        }
    }
}
