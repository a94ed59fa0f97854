using System;

namespace JalreRex.Data.Services.UserDefinedFields
{
    /// <summary>
    /// Helpers for the values of user-defined fields.
    /// </summary>
    public static class UserDefinedFieldUtil
    {
        /// <summary>
        /// True for the integer, floating-point and decimal types a calculated field can add up.
        /// </summary>
        public static bool IsNumeric(Type type)
        {
            switch (Type.GetTypeCode(Nullable.GetUnderlyingType(type) ?? type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
