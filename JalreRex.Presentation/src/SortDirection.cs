/*
 * Sort states with fixed values: 0 None, 1 Ascending, 2 Descending.
 */
namespace JalreRex.Presentation
{
    public enum SortDirection
    {
        None = 0,
        Ascending = 1,
        Descending = 2,
    }
}
