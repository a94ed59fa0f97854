/*
 * Internal contract that loads the authenticated user's security schema from account and password,
 * and loads security for a protected document from a file.
 */
using System;

namespace JalreRex.Commons.Services.Security.Interfaces
{
    interface ISecurity
    {
        /// <summary>
        /// Marked obsolete; this overload also takes an administrator flag.
        /// </summary>
        [Obsolete]
        ISecuritySchema LoadAuthenticatedUserSchema(string user, string password, bool administrator);
        ISecuritySchema LoadAuthenticatedUserSchema(string user, string password);
        bool LoadSecurity(string fileName, IProtectedDocument protectedDocument, string idDocumentType);


    }
}
