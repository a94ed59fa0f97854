// Stand-in for DevExpress Utils: FormatInfo, how a value is turned into display text.
using System;

namespace DevExpress.Utils
{
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; } = string.Empty;

        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable formattable)
            {
                return FormatString.Contains("{") ? string.Format(FormatString, value) : formattable.ToString(FormatString, null);
            }
            return value.ToString();
        }
    }
}
