/*
 * Static reflection helpers. One tests whether a value's string form parses as a number. One reads
 * a property, writes a property or calls a method by name, chosen by a MemberAccessKind. The
 * others find the element type of an array or an indexed type, removing Nullable<T> from it.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace ReflectionHelpers{
    internal static class ReflectionUtil{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsNumeric(object value){
            double num;
            // Uses NumberStyles.Any with invariant formatting, so separators and a sign are
            // accepted, e.g. "-1,234.5" is numeric; a null value throws on ToString.
            return double.TryParse(value.ToString(), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out num);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object InvokeMember(object instance, object method, MemberAccessKind consistencyCheck, params object[] args){
            switch (consistencyCheck){
                    case MemberAccessKind.Gets:
                        // The args become indexer arguments to the named property.
                        return instance.GetType().GetProperty((string)method).GetValue(instance, args);
                    
                    case MemberAccessKind.Pair:
                    case MemberAccessKind.Sets:
                        var rProps = instance.GetType().GetProperty((string)method);
                        // Here args[0] is the value and the rest are indexes, e.g. args {v, 2}
                        // sets this[2] = v; empty args makes the length -1 and throws.
                        var objArray = new object[args.Length - 1];
                        Array.Copy(args, 1, objArray, 0, objArray.Length);
                        rProps.SetValue(instance, args[0], objArray );
                        return null;
                    
                    case MemberAccessKind.CustomFunction:
                        return instance.GetType().GetMethod((string)method).Invoke(instance, args);
                    
                    default:
                        return null;
                }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Type UnwrapNullable(Type type){
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>)){
                return type.GetGenericArguments()[0];
            }
            return type;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Type GetIndexerElementType(Type type){
            if(type.IsArray) return type.GetElementType();
            // An indexed type names its indexer through DefaultMemberAttribute; without one, null
            // is returned.
            var indexer = (DefaultMemberAttribute)Attribute.GetCustomAttribute(type, typeof(DefaultMemberAttribute));
            if (indexer == null) return null;
            Type elementType = null;
            var props = type.GetProperties(BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.Instance);
            for (var i = 0; i < props.Length; i++)
            {
                var prop = props[i];
                // Matches by name only, so when several overloads share the name, the last one
                // found decides the result.
                if (prop.Name == indexer.MemberName)
                    elementType = UnwrapNullable(prop.PropertyType);
            }
            return elementType;
        }
    }
}
