// Stand-in for DevExpress XtraEditors: RepositoryItemMarqueeProgressBar, the settings of an endless progress bar.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
    }
}
