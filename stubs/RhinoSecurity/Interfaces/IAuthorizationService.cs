// Stand-in for Rhino.Security: answers whether a user may perform an operation.
namespace Rhino.Security.Interfaces
{
    public interface IAuthorizationService
    {
        bool IsAllowed(IUser user, string operation);
    }
}
