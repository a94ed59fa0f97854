// Stand-in for DevExpress XtraCharts: ChartControl, a chart of its series over a data source. The one
// chart of the first commit has no series, so this plain stand-in draws an empty area.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, ISupportInitialize
    {
        public object DataSource { get; set; }

        public Series[] SeriesSerializable { get; set; } = new Series[0];

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
