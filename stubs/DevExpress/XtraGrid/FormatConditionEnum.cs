// Stand-in for DevExpress XtraGrid: FormatConditionEnum, how a style condition compares a value,
// and the comparison itself.
using System;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum
    {
        None,
        Equal,
        NotEqual,
        Between,
        NotBetween,
        Less,
        Greater,
        GreaterOrEqual,
        LessOrEqual,
        Expression
    }

    internal static class FormatConditionEvaluator
    {
        public static bool Meets(FormatConditionEnum condition, object value, object value1, object value2)
        {
            switch (condition)
            {
                case FormatConditionEnum.Equal: return Compare(value, value1) == 0;
                case FormatConditionEnum.NotEqual: return Compare(value, value1) != 0;
                case FormatConditionEnum.Less: return Compare(value, value1) < 0;
                case FormatConditionEnum.Greater: return Compare(value, value1) > 0;
                case FormatConditionEnum.LessOrEqual: return Compare(value, value1) <= 0;
                case FormatConditionEnum.GreaterOrEqual: return Compare(value, value1) >= 0;
                case FormatConditionEnum.Between: return Compare(value, value1) >= 0 && Compare(value, value2) <= 0;
                case FormatConditionEnum.NotBetween: return Compare(value, value1) < 0 || Compare(value, value2) > 0;
                // Expression conditions never match in this stub; DevExpress evaluates the
                // expression.
                default: return false;
            }
        }

        /// <summary>Compares values of different types (an enum with its number, a decimal with an int) by value.</summary>
        public static int Compare(object a, object b)
        {
            if (a == null || a == DBNull.Value)
            {
                return b == null || b == DBNull.Value ? 0 : -1;
            }
            if (b == null || b == DBNull.Value)
            {
                return 1;
            }
            if (a.GetType() == b.GetType() && a is IComparable same)
            {
                return same.CompareTo(b);
            }
            if (IsNumber(a) && IsNumber(b))
            {
                return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            }
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object value)
        {
            return value is Enum || (value is IConvertible && Type.GetTypeCode(value.GetType()) >= TypeCode.SByte && Type.GetTypeCode(value.GetType()) <= TypeCode.Decimal);
        }
    }
}
