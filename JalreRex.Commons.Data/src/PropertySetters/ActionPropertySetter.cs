/*
 * Adapts a typed setter delegate to an untyped SetValue(object, object) call by casting both
 * arguments to the generic types before invoking it.
 */
using ADZ0iloa7J49DLmpAH;
using Fnd2wvvbIRUyZyxkNI;
using JPONqW9T1vY9p8adZW;
using System;
using System.Runtime.CompilerServices;
namespace PropertySetters {
    sealed internal class ActionPropertySetter<TInstance, TProperty> : PropertySetterBase {
        private Action<TInstance, TProperty> _setValueDelegate;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionPropertySetter(Action<TInstance, TProperty> setValueDelegate) {
            _setValueDelegate = setValueDelegate;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValue(object instance, object value) {
            // A mismatched instance or value type makes a cast throw before the delegate runs.
            _setValueDelegate.Invoke((TInstance)instance, (TProperty)value);
        }
    }
}
