// Stand-in for DevExpress XtraTab: the enumerations of a tab control's header buttons.
namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode
    {
        Default,
        InActiveTabPageHeader,
        InActiveTabPageAndTabControlHeader,
        InAllTabPageHeaders
    }

    public enum TabButtons
    {
        None,
        Prev,
        Next,
        Close
    }

    public enum TabButtonShowMode
    {
        Default,
        Always,
        Never,
        WhenNeeded
    }
}
