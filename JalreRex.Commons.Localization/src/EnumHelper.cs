/*
 * Turns enum values into display names and back through whatever TypeConverter TypeDescriptor
 * returns for the enum, so the names follow that converter rather than the raw identifiers.
 * GetEnumValues builds name/value pairs by taking each name from GetNames and converting it back
 * with GetValue, so it depends on the converter round-tripping its own output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace JalreRex.Commons.Localization
{
    public class EnumHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private EnumHelper()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] GetNames(Type type)
        {
            // Names come out in the order Enum.GetValues returns, and the array has one slot per
            // declared value.
            var values = Enum.GetValues(type);
            var names = new string[values.Length];

            var i = 0;
            foreach (var value in values)
            {
                // The converter is looked up from each boxed value, so each name follows the
                // converter TypeDescriptor reports for it.
                var converter = TypeDescriptor.GetConverter(value);
                names[i] = converter.ConvertToString(value);
                i++;
            }

            return names;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetValue<T>(string nombre)
        {
            var converter = TypeDescriptor.GetConverter(typeof(T));
            // The cast throws if the converter returns an object that is not a T.
            return (T) converter.ConvertFromString(nombre);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetName(Enum enumeration)
        {
            var converter = TypeDescriptor.GetConverter(enumeration);
            return converter.ConvertToString(enumeration);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<EnumValue> GetEnumValues<T>()
        {
            // Each value is found by converting its name back, not taken from the enum directly.
            return GetNames(typeof(T))
                .Select(name => new { name, valor = GetValue<T>(name) })
                .Select(o => new EnumValue { Name = o.name, Value = o.valor })
                .ToList();
        }
    }

    public class EnumValue
    {
        public string Name { get; set; }
        public object Value { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Name;
        }
    }
}
