/*
 * Exposes a typed getter delegate through the untyped IPropertyAccessor contract, casting the
 * object instance to TInstance and returning the result boxed as object.
 */
using System;

namespace PropertyAccessors{
    internal class DelegatePropertyAccessor<TInstance, TProperty>: IPropertyAccessor{
        private Func<TInstance, TProperty> getValueDelegate;
        
        public DelegatePropertyAccessor(Func<TInstance, TProperty> getValueDelegate){
            // Set the delegate created from the lambda function
            this.getValueDelegate = getValueDelegate;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object GetValue(object instance){
            // The cast throws if the instance is not a TInstance.
            return getValueDelegate((TInstance)instance);
        }
    }
}
