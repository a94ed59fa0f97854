// Stand-in for DevExpress XtraEditors: RepositoryItemZoomTrackBar, the settings of a zoom slider.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
    }
}
