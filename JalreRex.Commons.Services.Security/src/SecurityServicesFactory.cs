/*
 * Implements ISecurityServicesFactory. It hands out ISecurityService instances and changes an
 * entity's protection: protecting or unprotecting it, replacing its protection string, validating
 * a string, and updating state from a path. The constructor ignores the config file, entity name
 * and key field name, and helper is never assigned. Public members return null or true, or do
 * nothing; UpdateState clears its out flag before returning null.
 */
using System.Security.Cryptography;
using DevExpress.XtraEditors;
using JalreRex.Commons.Services.Security.Configuration;
using JalreRex.Commons.Services.Security.Interfaces;
using JalreRex.Commons.Services.Security.Policies;
using JalreRex.Commons.Services.Security.Serialization;

namespace JalreRex.Commons.Services.Security
{
    public class SecurityServicesFactory : ISecurityServicesFactory
    {
        private string configFile;
        private string entityName;
        private string keyFieldName;

        private ProtectionStringHelper helper;

        public SecurityServicesFactory(string configFile, string entityName, string keyFieldName)
        {
        }

        /// <summary>
        /// Returns null for any parameters, so a caller gets no ISecurityService from this factory.
        /// </summary>
        public ISecurityService GetSecurityService(SecurityParameters parameters)
        {
            return null;
        }

        /// <summary>
        /// Returns null whether protect is true or false.
        /// </summary>
        public string ChangeProtectedState(SecurityParameters parameters, string protectionString, string userName, string nombre, string password, bool protect)
        {
            return null;
        }

        public void ChangeProtectionString(SecurityParameters parameters, string newProtectionString, string newProjectName)
        {
        }

        private void ChangePolicyProtectionString(SecurityParameters parameters, string newProtectionString)
        {
        }

        private string DeProtectEntity(SecurityParameters parameters, string protectionString, string userName)
        {
            return null;
        }

        /// <summary>
        /// Treats every protection string as valid, null included.
        /// </summary>
        public bool IsValidProtectionString(SecurityParameters parameters, string protectionString)
        {
            return true;
        }

        private string RemoveProtection(SecurityParameters parameters, string protectionString, string userName, Policy policy)
        {
            return null;
        }

        private Policy GetPolicy(SecurityParameters parameters)
        {
            return null;
        }

        private void CheckProtectionString(string protectionString, Policy policy)
        {
        }

        /// <summary>
        /// C# requires an out parameter to be assigned on every return path, so recalcula is set to
        /// false before null is returned.
        /// </summary>
        public string UpdateState(string protectionString, string path, out bool recalcula)
        {
            recalcula = false;
            return null;
        }

        private string ProtectEntity(SecurityParameters parameters, string protectionString, string userName, string nombre, string password)
        {
            return null;
        }

        /// <summary>
        /// Reports any user name as an administrator of any policy.
        /// </summary>
        private bool IsAdministrator(Policy policy, string userName)
        {
            return true;
        }
    }
}
