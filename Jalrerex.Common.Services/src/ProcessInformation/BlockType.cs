/*
 * Defines two block kinds with implicit values, where volatil_e is 0 and therefore the default.
 */
namespace Jalrerex.Common.Services.ProcessInformation
{
    public enum BlockType
    {
        volatil_e,
        permanent
    }
}
