// Stand-in for the Excel host's object model (the version-neutral Excel interop that Add-in Express
// hands an add-in). The Excel host is not rebuilt: this is the application as the add-ins see it.
namespace Excel
{
    public interface _Application
    {
        /// <summary>The cell the user has selected in the active sheet.</summary>
        Range ActiveCell { get; }
    }
}
