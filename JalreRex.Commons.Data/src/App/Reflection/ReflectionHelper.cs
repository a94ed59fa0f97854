/*
 * Reflection utilities: a culture-independent numeric check, late-bound get, set and call of
 * members by name, and helpers that strip Nullable<T> and find the element type an array or
 * indexer exposes.
 */
using System;
using System.Reflection;

namespace App.Reflection
{
    internal static class ReflectionHelper
    {
        public static bool IsNumeric(object value)
        {
            // value must not be null; its text is parsed with invariant culture and
            // NumberStyles.Any, so "1,000.5" counts as numeric but "abc" does not.
            double result;
            return double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out result);
        }

        public static object InvokeMember(object target, object propOrMetName, MemberAccessKind type,
          params object[] args)
        {
            switch (type)
            {
                case MemberAccessKind.GetProperty:
                    return target.GetType().GetProperty((string)propOrMetName).GetValue(target, args);
                // Both kinds share one path: args[0] is the value to assign and any further args
                // are indexer arguments, so args {5, 2} stores 5 at index 2, while a single
                // argument sets a plain property; args must not be empty.
                case MemberAccessKind.SetProperty: case MemberAccessKind.SetPropertyIndexed:
                    PropertyInfo p = target.GetType().GetProperty((string)propOrMetName);
                    object[] indexes = null;
                    if (args.Length > 1)
                    {
                        indexes = new object[args.Length - 1];
                        Array.Copy(args, 1, indexes, 0, indexes.Length);
                    }
                    p.SetValue(target, args[0], indexes);
                    return null;
                case MemberAccessKind.Executemethod:
                    return target.GetType().GetMethod((string)propOrMetName).Invoke(target, args);
                default:
                    return null;
            }
        }

        public static Type UnwrapNullableType(Type ty)
        {
            Type type = ty;
            // Only a closed Nullable<T> is unwrapped, so int? becomes int and any other type is
            // returned unchanged.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return type.GetGenericArguments()[0];
            }
            return type;
        }

        public static Type GetIndexedElementType(Type target)
        {
            Type result = null;
            if (target.IsArray)
            {
                result = target.GetElementType();
            }
            else
            {
                // A C# indexer marks its type with DefaultMemberAttribute naming the indexer
                // property, e.g. Item on List<int>, which gives int.
                DefaultMemberAttribute customAttribute = (DefaultMemberAttribute)Attribute.GetCustomAttribute(target, typeof(DefaultMemberAttribute));
                if (customAttribute == null)
                    return result;

                PropertyInfo[] properties = target.GetProperties(BindingFlags.FlattenHierarchy | BindingFlags.Instance | BindingFlags.Public);
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo prop = properties[i];
                    if (!(prop.Name == customAttribute.MemberName))
                        continue;

                    // The last public instance property with that name wins, unwrapped from
                    // Nullable; null is returned when none matches.
                    result = UnwrapNullableType(prop.PropertyType);
                }
            }

            return result;
        }
    }
}
