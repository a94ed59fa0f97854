using System;
using System.Globalization;
using System.Reflection;

namespace ReflectionHelpers
{
    /// <summary>
    /// Reflection helper methods
    /// </summary>
    internal static class ReflectionUtils
    {
        /// <summary>
        /// Checks whether the text of a value can be parsed as a number
        /// </summary>
        /// <param name="value">Value to check</param>
        /// <returns></returns>
        public static bool IsNumeric(object value)
        {
            double result;
            // Parsing uses the invariant culture with any number style, so "1,234.5" and "$5" can
            // pass while a comma decimal separator is read differently; a null value throws rather
            // than returning false.
            return double.TryParse(value.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result);
        }

        /// <summary>
        /// Reads or writes a property, or invokes a method, by name
        /// </summary>
        /// <param name="target">Object holding the member</param>
        /// <param name="memberName">Name of the member</param>
        /// <param name="kind">Kind of access</param>
        /// <param name="args">Arguments; when setting, the first one is the value</param>
        /// <returns></returns>
        public static object InvokeMember(object target, object memberName, ReflectionAccess.AccessKind kind, params object[] args)
        {
            switch (kind)
            {
                case ReflectionAccess.AccessKind.Get:
                    // Any args are passed as index values, so an empty array reads a plain
                    // property.
                    return target.GetType().GetProperty((string)memberName).GetValue(target, args);
                case ReflectionAccess.AccessKind.Set:
                case ReflectionAccess.AccessKind.Let:
                    PropertyInfo property = target.GetType().GetProperty((string)memberName);
                    object[] index = null;
                    // The first argument is the value to assign and the rest become the indexer's
                    // index; with one argument the index stays null for a plain property. An empty
                    // args array throws at args[0].
                    if (args.Length > 1)
                    {
                        index = new object[args.Length - 1];
                        Array.Copy(args, 1, index, 0, index.Length);
                    }
                    property.SetValue(target, args[0], index);
                    return null;
                case ReflectionAccess.AccessKind.Method:
                    // GetMethod by name alone throws when the name is overloaded and returns null
                    // when not found.
                    return target.GetType().GetMethod((string)memberName).Invoke(target, args);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the generic argument of a generic type, or the type itself
        /// </summary>
        /// <param name="type">Type to inspect</param>
        /// <returns></returns>
        public static Type GetGenericElementType(Type type)
        {
            Type result = type;
            // Only types built from the one generic definition resolved here are unwrapped, to
            // their first type argument; other generic types are returned unchanged.
            if (result.IsGenericType && result.GetGenericTypeDefinition() == Type.GetTypeFromHandle(Reflection2.MetadataResolver.GetTypeHandle(16777320)))
            {
                return result.GetGenericArguments()[0];
            }
            return result;
        }

        /// <summary>
        /// Returns the element type of an array or the type returned by the default indexer
        /// </summary>
        /// <param name="type">Type to inspect</param>
        /// <returns></returns>
        public static Type GetIndexerType(Type type)
        {
            Type result = null;
            if (type.IsArray)
            {
                result = type.GetElementType();
                return result;
            }

            // Indexers are found through the DefaultMember attribute; a type without it yields
            // null even if it has other properties.
            DefaultMemberAttribute defaultMember = (DefaultMemberAttribute)Attribute.GetCustomAttribute(type, typeof(DefaultMemberAttribute));
            if (defaultMember == null)
            {
                return result;
            }

            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo property = properties[i];
                // If several properties share the default member name, for example overloaded
                // indexers, the last one in the list decides the result.
                if (property.Name == defaultMember.MemberName)
                {
                    result = GetGenericElementType(property.PropertyType);
                }
            }
            return result;
        }
    }
}
