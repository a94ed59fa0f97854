/*
 * Implements ISecurityService, the entry point for logging in, reading the logged-in user and
 * showing security administration. It also checks a user's permission type, or a password, for an
 * action on a protected object. The readonly fields and the other fields are never assigned, so
 * they keep their default values. Each bool-returning member returns true, GetUserId returns 0,
 * the other object and string queries return null, and GetUserPermissionType returns the enum
 * default.
 */
using System.Security.Cryptography;
using JalreRex.Commons.Services.Security.Configuration;
using JalreRex.Commons.Services.Security.Interfaces;
using JalreRex.Commons.Services.Security.Policies;
using JalreRex.Commons.Services.Security.Serialization;
using System.Data;

namespace JalreRex.Commons.Services.Security
{
    public class SecurityService : ISecurityService
    {
        private readonly string filePath;
        private readonly IProtectedDocument protectedDocument;
        private readonly string idDocumentType;
        private ISecuritySchema schema;
        private ISecurity seguridad;
        private SecurityParameters parameters;
        private string userAccount;
        private string password;

        /// <summary>
        /// The configuration path, document and parameters are accepted but not stored, so
        /// filePath, protectedDocument and idDocumentType stay null.
        /// </summary>
        public SecurityService(string configurationFilePath, IProtectedDocument protectedDocument, SecurityParameters parameters)
        {
        }

        public bool Login(string someUser, string somePassword)
        {
            return true;
        }

        public void ShowSecurityAdministration()
        {
        }

        public bool UserLogedIsAdministrator()
        {
            return true;
        }

        public UserCredentials GetUserLoged()
        {
            return null;
        }

        /// <summary>
        /// Returns true whatever object id, action type or password is given, null or empty
        /// password included.
        /// </summary>
        public bool VerifyPasswordForRestrictedAction(int idObjectProtected, ActionType actionType, string somePassword)
        {
            return true;
        }

        /// <summary>
        /// Returns the zero value of PermmisionType for every object and action.
        /// </summary>
        public PermmisionType GetUserPermissionType(int idObjectProtected, ActionType action)
        {
            return default(PermmisionType);
        }

        /// <summary>
        /// None of the three Login overloads reads its arguments; each one returns true.
        /// </summary>
        public bool Login(bool administrator)
        {
            return true;
        }

        public void ShowSecurityAdministration(string userName, string somePassword)
        {
        }

        /// <summary>
        /// Returns true for any object id and action.
        /// </summary>
        public bool AskForProccessCredentials(int idObject, ActionType action)
        {
            return true;
        }

        public void Refresh()
        {
        }

        public bool IsActionSupported(int idObject, ActionType action)
        {
            return true;
        }

        public bool IsProccessOfPermissionType(int idObject, ActionType action, PermmisionType permission)
        {
            return true;
        }

        public int GetUserId()
        {
            return 0;
        }

        public string GetUserAccount()
        {
            return null;
        }
        public bool Login(string userName, string pass, bool administrator)
        {
            return true;
        }

        /// <summary>
        /// Static, so it can be called before any SecurityService exists; it uses neither the
        /// connection, the protection string nor the id.
        /// </summary>
        public static void CreateDefaultPolicies(IDbConnection connection, string protectionString, int id)
        {
        }

        private bool InitializeSecurityFactory()
        {
            return true;
        }

        private ISecuritySchema ShowLogin(bool administrator, bool initialized)
        {
            return null;
        }

        private bool IsSchemaNull()
        {
            return true;
        }

        private void UpdatePolicies(int id, byte[] policiesBytes)
        {
        }

        private bool DocumentIsProtected()
        {
            return true;
        }
    }
}
