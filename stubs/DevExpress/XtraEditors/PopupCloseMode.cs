// Stand-in for DevExpress XtraEditors: PopupCloseMode, why an editor's drop-down closes.
namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode
    {
        Normal,
        Cancel,
        Immediate,
        ButtonClick,
        CloseUpKey
    }
}
