// Stand-in for DevExpress XtraGrid: when a view shows its scroll bar.
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility
    {
        Auto,
        Always,
        Never
    }
}
