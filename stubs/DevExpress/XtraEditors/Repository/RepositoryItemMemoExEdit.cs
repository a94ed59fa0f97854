// Stand-in for DevExpress XtraEditors: RepositoryItemMemoExEdit, the settings of a one-line editor with a drop-down memo.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public System.Windows.Forms.ScrollBars ScrollBars { get; set; } = System.Windows.Forms.ScrollBars.Vertical;

        public bool ShowIcon { get; set; } = true;
    }
}
