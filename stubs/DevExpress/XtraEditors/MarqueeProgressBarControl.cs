// Stand-in for DevExpress XtraEditors: MarqueeProgressBarControl, an endless progress bar over ProgressBar.
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MarqueeProgressBarControl : System.Windows.Forms.ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            base.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        }

        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();

        public object EditValue { get; set; }

        public string SkinName { get; set; }

        /// <summary>The skin style; the bar always runs as a marquee here.</summary>
        public new LookAndFeelStyle Style { get; set; }
    }
}
