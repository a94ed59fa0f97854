// Stand-in for Rhino.Security: stores the security model.
using Rhino.Security.Model;

namespace Rhino.Security.Interfaces
{
    public interface IAuthorizationRepository
    {
        void RemovePermission(Permission permission);
    }
}
