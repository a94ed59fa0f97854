// Stand-in for DevExpress Utils: FormatType, what kind of value a FormatInfo formats.
namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }
}
