// Stand-in for Rhino.Security: a user whose permissions are asked for.
namespace Rhino.Security
{
    public interface IUser
    {
    }
}
