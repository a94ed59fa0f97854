/*
 * Pairs an account name with a password; both getters return null and both setters discard their
 * values.
 */
namespace JalreRex.Commons.Services.Security
{
    public class UserCredentials
    {
        private string account;
        private string password;

        public string Account { get { return null; } set { } }
        public string Password { get { return null; } set { } }
    }
}
