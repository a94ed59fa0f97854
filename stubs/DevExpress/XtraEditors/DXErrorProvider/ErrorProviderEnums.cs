// Stand-in for DevExpress XtraEditors.DXErrorProvider: the enumerations of the error provider.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorBlinkStyle
    {
        BlinkIfDifferentError,
        AlwaysBlink,
        NeverBlink
    }

    public enum ErrorProviderFocusVisiblePreference
    {
        Default,
        PreferBelow,
        PreferAbove
    }
}
