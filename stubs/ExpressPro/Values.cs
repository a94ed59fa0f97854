// Stands in for USP.Express.Pro (formula parser): how formula values convert, compare and combine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using USP.Express.Pro.Exceptions;

namespace USP.Express.Pro
{
    internal static class Values
    {
        private static readonly Type[] NumericTypes =
        {
            typeof(decimal), typeof(double), typeof(float), typeof(int), typeof(long), typeof(short),
            typeof(byte), typeof(uint), typeof(ulong), typeof(ushort), typeof(sbyte)
        };

        internal static bool IsNumeric(Type type) => NumericTypes.Contains(type);

        /// <summary>Numbers of every type become decimal; other values pass as they are.</summary>
        internal static object Normalize(object value) =>
            value != null && IsNumeric(value.GetType()) ? Convert.ToDecimal(value) : value;

        /// <summary>What a variable with no value reads as: its type's empty value.</summary>
        internal static object Default(Type type)
        {
            if (type == null || IsNumeric(type)) return 0m;
            if (type == typeof(string)) return string.Empty;
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        internal static decimal ToNumber(object value)
        {
            if (value != null && IsNumeric(value.GetType())) return Convert.ToDecimal(value);
            if (value is bool flag) return flag ? 1m : 0m;
            if (value is string text && decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var parsed))
                return parsed;
            throw new EvaluateException(string.Format("'{0}' is not a number", value));
        }

        internal static bool ToBool(object value) => value is bool flag ? flag : ToNumber(value) != 0m;

        /// <summary>All the numbers in the arguments, lists taken item by item.</summary>
        internal static IEnumerable<decimal> Numbers(object[] values) =>
            values.SelectMany(v => v is IEnumerable list && !(v is string) ? list.Cast<object>() : new[] { v })
                  .Select(ToNumber);

        internal static object Add(object a, object b) =>
            a is string || b is string ? (object)string.Concat(a, b) : ToNumber(a) + ToNumber(b);

        internal static int Compare(object a, object b)
        {
            if (a != null && b != null && !(a is string && b is string) && (IsNumeric(a.GetType()) || IsNumeric(b.GetType())))
                return ToNumber(a).CompareTo(ToNumber(b));
            if (a is string x && b is string y) return string.Compare(x, y, StringComparison.CurrentCultureIgnoreCase);
            return Comparer.Default.Compare(a, b);
        }
    }
}
