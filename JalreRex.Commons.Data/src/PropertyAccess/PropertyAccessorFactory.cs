/*
 * Turns a PropertyInfo, passed as object, into an accessor object. Its public get or set method is
 * bound to an open Func or Action over the declaring type and the property type, and that delegate
 * is wrapped in a DelegateGetter or DelegateSetter created through Activator. A null property, a
 * property that cannot be read or written, or one without a public accessor yields null, so
 * callers must check the result.
 */
using System;
using System.Reflection;

using PropertyAccess.Getters;
using PropertyAccess.Setters;

namespace PropertyAccess
{
    internal static class PropertyAccessorFactory
    {
        /// <summary>
        /// 创建包含可获取某类型的属性的 Func 的缓存对象
        /// </summary>
        /// <param name="property">属性</param>
        /// <returns></returns>
        public static ValueBinding.IValueGetter CreateGetter(object property)
        {
            ValueBinding.IValueGetter getter;
            Type funcType;

            Type getterType;
            MethodInfo getMethod;
            Delegate getDelegate;

            // The argument is cast to PropertyInfo below, so a non-null value of any other type
            // throws InvalidCastException there.
            if (property is null)
            {
                getter = null;
            }
            else
            {
                // Create the generic class based on the type of the method parameter and the return value
                funcType = typeof(Func<,>).MakeGenericType(((MemberInfo)property).DeclaringType, ((System.Reflection.PropertyInfo)property).PropertyType);

                // Create the generic type implementing IValueGetter
                getterType = typeof(DelegateGetter<,>).MakeGenericType(((MemberInfo)property).DeclaringType, ((System.Reflection.PropertyInfo)property).PropertyType);

                // Create the get_PropertyName delegate
                if (((System.Reflection.PropertyInfo)property).CanRead)
                {
                    // GetGetMethod() with no arguments returns only a public get accessor. A
                    // property with a private or internal getter therefore reaches the null branch
                    // even though CanRead is true.
                    getMethod = (MethodInfo)((System.Reflection.PropertyInfo)property).GetGetMethod();

                    if (getMethod != null)
                    {
                        // For a property string Name declared on Person, funcType is Func<Person,
                        // string>, and the delegate is open over the instance.
                        // DelegateGetter.GetValue casts its object argument to Person and calls
                        // the delegate, which runs get_Name on that object.
                        getDelegate = (Delegate)Delegate.CreateDelegate(funcType, getMethod);
                        getter = (ValueBinding.IValueGetter)Activator.CreateInstance(getterType, getDelegate);
                    }
                    else
                    {
                        getter = null;
                    }
                }
                else
                {
                    getter = null;
                }
            }
            return getter;
        }

        /// <summary>
        /// 创建包含可设置某类型的属性的 Action 的缓存对象
        /// </summary>
        /// <param name="property">属性</param>
        /// <returns></returns>
        public static ValueSetting.IValueSetter CreateSetter(object property)
        {
            ValueSetting.IValueSetter setter;
            Type actionType;

            Type setterType;
            MethodInfo setMethod;
            Delegate setDelegate;

            if (property is null)
            {
                setter = null;
            }
            else
            {
                // Create the generic class based on the type of the method parameter and the return value
                actionType = typeof(Action<,>).MakeGenericType(((MemberInfo)property).DeclaringType, ((System.Reflection.PropertyInfo)property).PropertyType);

                // Create the generic type implementing IValueSetter
                setterType = typeof(DelegateSetter<,>).MakeGenericType(((MemberInfo)property).DeclaringType, ((System.Reflection.PropertyInfo)property).PropertyType);

                // Create the set_PropertyName delegate
                if (((System.Reflection.PropertyInfo)property).CanWrite)
                {
                    // As with the getter, only a public set accessor is returned, so a property
                    // with a private setter gets no IValueSetter.
                    setMethod = (MethodInfo)((System.Reflection.PropertyInfo)property).GetSetMethod();

                    if (setMethod != null)
                    {
                        setDelegate = (Delegate)Delegate.CreateDelegate(actionType, setMethod);
                        // The Action<DeclaringType, PropertyType> delegate takes the instance
                        // first and the new value second. This matches the order in which
                        // DelegateSetter.SetValue casts and passes its two arguments.
                        setter = (ValueSetting.IValueSetter)Activator.CreateInstance(setterType, setDelegate);
                    }
                    else
                    {
                        setter = null;
                    }
                }
                else
                {
                    setter = null;
                }
            }
            return setter;
        }
    }
}
