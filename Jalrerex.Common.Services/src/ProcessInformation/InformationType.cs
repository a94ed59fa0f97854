/*
 * Lists three information kinds valued 0 to 2 in declared order, with Information as the default.
 */
namespace Jalrerex.Common.Services.ProcessInformation
{
    public enum InformationType
    {
        Information,
        Warning,
        Error
    }
}
