/*
 * Reads a property through an untyped object by casting the instance to TInstance and calling the
 * stored typed getter delegate.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Reflection
{
	internal class DelegatePropertyAccessor<TInstance, TProperty> : PropertyAccessor
	{
		private Func<TInstance, TProperty> getValue;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegatePropertyAccessor(Func<TInstance, TProperty> getValueDelegate) {
			getValue = getValueDelegate;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetValue(object instance) {
			// A wrong instance type throws InvalidCastException, and the result is boxed when
			// TProperty is a value type.
			return getValue((TInstance)instance);
		}
	}
}
