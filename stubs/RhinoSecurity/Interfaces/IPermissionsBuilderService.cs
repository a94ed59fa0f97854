// Stand-in for Rhino.Security: starts a permission for an operation, built as Allow(op).For(group).OnEverything().DefaultLevel().Save().
namespace Rhino.Security.Interfaces
{
    public interface IPermissionsBuilderService
    {
        IForPermissionBuilder Allow(string operationName);

        IForPermissionBuilder Deny(string operationName);
    }
}
