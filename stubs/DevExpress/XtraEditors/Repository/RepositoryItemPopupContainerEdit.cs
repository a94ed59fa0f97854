// Stand-in for DevExpress XtraEditors: RepositoryItemPopupContainerEdit, the settings of an editor whose drop-down is a given control.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }
    }
}
