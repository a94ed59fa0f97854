// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here): the application
// as the add-ins' task panes see it.
namespace Microsoft.Office.Interop.Excel
{
    public interface _Application
    {
        /// <summary>The cell the user has selected in the active sheet.</summary>
        Range ActiveCell { get; }
    }
}
