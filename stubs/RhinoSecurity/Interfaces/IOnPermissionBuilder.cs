// Stand-in for Rhino.Security: names what a permission applies to.
namespace Rhino.Security.Interfaces
{
    public interface IOnPermissionBuilder
    {
        ILevelPermissionBuilder OnEverything();
    }
}
