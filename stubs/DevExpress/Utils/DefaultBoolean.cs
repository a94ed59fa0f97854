// Stand-in for DevExpress Utils: DefaultBoolean, a boolean setting that may be left to its default.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }
}
