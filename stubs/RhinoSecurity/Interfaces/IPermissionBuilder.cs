// Stand-in for Rhino.Security: saves the permission built.
namespace Rhino.Security.Interfaces
{
    public interface IPermissionBuilder
    {
        void Save();
    }
}
