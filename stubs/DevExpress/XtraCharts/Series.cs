// Stand-in for DevExpress XtraCharts: Series, one data series of a chart.
namespace DevExpress.XtraCharts
{
    public class Series
    {
    }
}
