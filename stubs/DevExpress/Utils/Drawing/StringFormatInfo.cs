// Stand-in for DevExpress Utils.Drawing: StringFormatInfo, the text layout a GraphicsCache draws a string with.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class StringFormatInfo
    {
        public StringFormatInfo(StringFormat value)
        {
            Value = value;
        }

        public StringFormat Value { get; }
    }
}
