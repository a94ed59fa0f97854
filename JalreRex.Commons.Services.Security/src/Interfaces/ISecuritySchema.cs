/*
 * Contract for a user's permission schema: it exposes the account and id, and for an object id and
 * ActionType it answers which PermmisionType applies, whether the action is supported and whether
 * a password-protected action may go ahead.
 */
using System;

namespace JalreRex.Commons.Services.Security.Interfaces
{
    public interface ISecuritySchema
    {
        string UserAccount { get; }
        int IdUser { get; }

        PermmisionType GetUserPermmision(Int32 idObject, ActionType actionType);
        Boolean IsActionSupported(Int32 idObject, ActionType actionType);
        Boolean IsProccessOfPermissionType(Int32 idObject, ActionType actionType, PermmisionType permissionType);
        /// <summary>
        /// Unlike the plain permission checks, this one takes a password for actions gated by
        /// credentials.
        /// </summary>
        bool IsProtectedProccessAllowed(Int32 idObject, ActionType actionType, String password);

        Boolean UserLogedIsAdministrator();
        bool IsPassworValidForAction(Int32 idObjectProtected, ActionType actionType, String password);
    }
}
