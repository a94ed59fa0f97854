// Stand-in for DevExpress XtraEditors: RepositoryItemPictureEdit, the settings of an image cell.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
    }
}
