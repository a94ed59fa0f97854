/*
 * Reflection helpers that work on plain object arguments. They check whether a value parses as a
 * number, get or set a property or invoke a method chosen by name, and find the element type of an
 * array or indexed collection. Public methods call small internal wrappers that cast their object
 * parameters to PropertyInfo, MethodBase, DefaultMemberAttribute or string before using the
 * framework, so a wrong argument type fails with InvalidCastException inside a wrapper.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Reflection.Helpers;

internal static class ReflectionHelper
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool TryParseNumber(object input)
	{
		double result;
		// NumberStyles.Any with invariant formatting accepts "1,234.5" but rejects "1.234,5", and
		// the parsed number is discarded. A null input throws NullReferenceException from
		// ToString.
		return double.TryParse(input.ToString(), NumberStyles.Any, (IFormatProvider)GetInvariantCulture(), out result);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static object InvokeMember(object instance, object propertyNameOrMethodName, MemberOperation actionType, params object[] args)
	{
		// Any other operation returns null without touching the instance. A name with no matching
		// public member makes the lookup return null, and the wrapper then fails when it uses it.
		switch (actionType)
		{
		default:
			return null;
		case MemberOperation.GetProperty:
			// All of args is passed as indexer arguments, so an ordinary property needs an empty
			// args array.
			return GetPropertyValue(instance.GetType().GetProperty((string)propertyNameOrMethodName), instance, args);
		case MemberOperation.SetProperty:
		case MemberOperation.SetValue:
		{
			PropertyInfo property = instance.GetType().GetProperty((string)propertyNameOrMethodName);
			object[] index = null;
			// args[0] is the value and the rest are indexer arguments: {v, 2, 3} gives index {2,
			// 3}, while {v} leaves index null. An empty args throws IndexOutOfRangeException.
			if (args.Length > 1)
			{
				index = new object[args.Length - 1];
				Array.Copy(args, 1, index, 0, index.Length);
			}
			SetPropertyValue(property, instance, args[0], index);
			return null;
		}
		case MemberOperation.InvokeMethod:
			// GetMethod throws AmbiguousMatchException when the name is overloaded.
			return InvokeMethod(instance.GetType().GetMethod((string)propertyNameOrMethodName), instance, args);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Type UnwrapGenericType(Type propType)
	{
		Type type = propType;
		// Only a generic type whose definition equals the type resolved from the handle is
		// replaced by its first type argument. Every other type is returned unchanged.
		if (type.IsGenericType && AreSameType(type.GetGenericTypeDefinition(), GetTypeFromHandle(GetTypeHandle(16777320))))
		{
			return type.GetGenericArguments()[0];
		}
		return type;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Type GetItemType(Type collectionType)
	{
		Type result = null;
		if (collectionType.IsArray)
		{
			// For example, int[] gives int.
			result = collectionType.GetElementType();
		}
		else
		{
			// A non-array qualifies only when it carries this attribute. The item type then comes
			// from the public instance property whose name equals the attribute's member name.
			DefaultMemberAttribute defaultMemberAttribute = (DefaultMemberAttribute)GetCustomAttribute(collectionType, GetTypeFromHandle(GetTypeHandle(16777321)));
			if (defaultMemberAttribute != null)
			{
				PropertyInfo[] properties = collectionType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
				// The loop does not stop at a match, so among same-named properties the last one
				// returned by GetProperties decides the result.
				for (int num = 0; num < properties.Length; num++)
				{
					PropertyInfo propertyInfo = properties[num];
					if (AreStringsEqual(GetMemberName(propertyInfo), GetDefaultMemberName(defaultMemberAttribute)))
					{
						result = ResolvePropertyType(GetPropertyType(propertyInfo));
					}
				}
			}
		}
		// Null means the type is neither an array nor has a matching default member.
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ReflectionHelper()
	{
		InitializeStatics();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetInvariantCulture()
	{
		return NumberFormatInfo.InvariantInfo;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetPropertyValue(object property, object instance, object index)
	{
		return ((PropertyInfo)property).GetValue(instance, (object[])index);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPropertyValue(object property, object instance, object value, object index)
	{
		((PropertyInfo)property).SetValue(instance, value, (object[])index);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object InvokeMethod(object method, object instance, object arguments)
	{
		return ((MethodBase)method).Invoke(instance, (object[])arguments);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static RuntimeTypeHandle GetTypeHandle(int token)
	{
		return TypeHandleResolver.syEoifLpNu0J2S8mfW.IX6US2CVti7m9(token);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
	{
		return Type.GetTypeFromHandle(handle);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool AreSameType(Type first, Type second)
	{
		return first == second;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetCustomAttribute(object member, Type attributeType)
	{
		return Attribute.GetCustomAttribute((MemberInfo)member, attributeType);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetMemberName(object member)
	{
		return ((MemberInfo)member).Name;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetDefaultMemberName(object attribute)
	{
		return ((DefaultMemberAttribute)attribute).MemberName;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool AreStringsEqual(object first, object second)
	{
		// Compares by value with an ordinal, case-sensitive comparison, so two nulls count as
		// equal.
		return (string)first == (string)second;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Type GetPropertyType(object property)
	{
		return ((PropertyInfo)property).PropertyType;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Type ResolvePropertyType(Type propertyType)
	{
		return UnwrapGenericType(propertyType);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InitializeStatics()
	{
		RuntimeStartup.RuntimeBootstrap.kLjw4iIsCLsZtxc4lksN0j();
	}
}
