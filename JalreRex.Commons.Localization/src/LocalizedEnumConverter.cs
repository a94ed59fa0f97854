/*
 * Converts enum values to and from text held in an embedded resource set of a separately loaded
 * assembly, using keys of the form EnumTypeName_Value for the requested culture. Each successful
 * conversion to text records the text-to-value pair in this instance's dictionary, and conversion
 * from a string checks that dictionary first, then falls back to normal EnumConverter parsing. A
 * localized text therefore converts back only after this same instance has produced it. A value
 * with no resource entry raises NotSupportedException instead of falling back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace JalreRex.Commons.Localization
{
    public class LocalizedEnumConverter : EnumConverter
    {
        /// <summary>
        /// Keyed by localized text from any culture; the first value to produce a given text keeps
        /// it.
        /// </summary>
        private readonly Dictionary<string, object> values;
        private readonly ResourceManager resourceManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocalizedEnumConverter(Type type)
            : base(type)
        {
            values = new Dictionary<string, object>();
            try
            {
                // Any failure to load the assembly or build the manager is wrapped, so the
                // constructor itself fails.
                var localizationLoad = Assembly.Load("JalreRex.Localization");
                resourceManager = new ResourceManager(
                    "JalreRex.Localization.Enumerators.EnumLocalization", localizationLoad);
            }
            catch (Exception ex)
            {
                throw new Exception(
                    "No se puede cargar el ensamblado de relaciones JalreRex.Localization o su recurso incrustado EnumLocalization",
                    ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A string not yet seen from ConvertTo yields null here and goes to base parsing.
            if (value is string)
                return GetValue(culture, (string) value) ?? base.ConvertFrom(context, culture, value);
            return base.ConvertFrom(context, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
            Type destinationType)
        {
            // Null values and non-string targets skip localization entirely.
            if (value != null && destinationType == typeof(string))
                return GetValueText(culture, value);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowException(CultureInfo culture, object value, Type type)
        {
            throw new NotSupportedException(string.Format(
                "No se ha definido la localización para el valor {0} del enumerado {1} en la cultura {2}",
                value, type.Name, culture.Name));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetValueText(CultureInfo culture, object value)
        {
            var type = value.GetType();
            // For an enum Color, value Red gives key "Color_Red"; an unnamed numeric value such as
            // 5 gives "Color_5".
            var key = $"{type.Name}_{value}";
            var result = resourceManager.GetString(key, culture);

            // ThrowException always throws, so a null result is never returned.
            if (result == null)
                ThrowException(culture, value, type);
            else
                AddKey(value, result);

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddKey(object value, string result)
        {
            if (!values.ContainsKey(result))
                values.Add(result, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetValue(CultureInfo culture, string value)
        {
            object result;
            return values.TryGetValue(value, out result) ? result : null;
        }
    }
}
