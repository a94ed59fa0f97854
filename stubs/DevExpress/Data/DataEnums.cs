// Stand-in for DevExpress Data: the enumerations of sorting, unbound columns and summaries that
// the grid stand-in uses.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }

    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }
}
