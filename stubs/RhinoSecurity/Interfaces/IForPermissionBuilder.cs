// Stand-in for Rhino.Security: names the users group a permission is for.
namespace Rhino.Security.Interfaces
{
    public interface IForPermissionBuilder
    {
        IOnPermissionBuilder For(string usersGroupName);
    }
}
