/*
 * Contract that builds an ISecurityService from SecurityParameters and works with protection
 * strings: it validates one, changes its protected state for a user, replaces it along with a
 * project name, and updates state from a path.
 */
using System;

namespace JalreRex.Commons.Services.Security.Interfaces
{
    public interface ISecurityServicesFactory
    {
        ISecurityService GetSecurityService(SecurityParameters parameters);
        Boolean IsValidProtectionString(SecurityParameters parameters, string protectionString);

        String ChangeProtectedState(SecurityParameters parameters, String protectionString, String userName, String nombre,
                                    String password, Boolean protect);

        void ChangeProtectionString(SecurityParameters parameters, String newProtectionString, String newProjectName);

        /// <summary>
        /// Besides the new string, it hands back a flag through the out parameter recalcula.
        /// </summary>
        String UpdateState(String protectionString,string path, out Boolean recalcula);

    }
}
