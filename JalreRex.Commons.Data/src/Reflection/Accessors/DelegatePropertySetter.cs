/*
 * Adapts a strongly typed Action<TInstance, TProperty> to the untyped IPropertySetter interface,
 * so code holding only object references can set a property through a delegate.
 */
using System;
using System.Runtime.CompilerServices;

namespace Reflection.Accessors;

internal sealed class DelegatePropertySetter<TInstance, TProperty> : IPropertySetter
{
	private Action<TInstance, TProperty> setValue;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DelegatePropertySetter(Action<TInstance, TProperty> setValueDelegate)
	{
		RuntimeBootstrapper.FrameworkBootstrap.zd9US2HzpWMLH();
		setValue = setValueDelegate;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetValue(object instance, object value)
	{
		// A wrong instance or value type throws InvalidCastException, and a null value throws
		// NullReferenceException when TProperty is a value type.
		setValue((TInstance)instance, (TProperty)value);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static DelegatePropertySetter()
	{
		RuntimeStartup.RuntimeBootstrap.kLjw4iIsCLsZtxc4lksN0j();
	}
}
