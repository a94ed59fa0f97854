// Stand-in for DevExpress XtraEditors.Controls: FilterButtonShowMode, how a column header shows its filter button.
namespace DevExpress.XtraEditors.Controls
{
    public enum FilterButtonShowMode
    {
        Default,
        SmartTag
    }
}
