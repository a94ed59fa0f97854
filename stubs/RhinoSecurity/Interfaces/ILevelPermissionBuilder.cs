// Stand-in for Rhino.Security: sets a permission's level.
namespace Rhino.Security.Interfaces
{
    public interface ILevelPermissionBuilder
    {
        IPermissionBuilder DefaultLevel();
    }
}
