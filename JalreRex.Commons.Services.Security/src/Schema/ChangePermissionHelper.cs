/*
 * Applies a chosen PermmisionType to the Group of the ActionPermmision it was built with, adding,
 * updating or removing that group's Permmision for an action. It rejects Denied before any change
 * is made. ActionPermmision calls PermissionValidating first and then one of the two change
 * methods, using the query one only for the action named Query.
 */
namespace JalreRex.Commons.Services.Security.Schema
{
    using System.Collections.Generic;
    using System.Linq;
    using JalreRex.Commons.Exceptions;
    using JalreRex.Commons.Services.Security.Configuration;
    using JalreRex.Commons.Services.Security.Exceptions;
    using JalreRex.Commons.Services.Security.Policies;

    /// <summary>
    /// Clase ayudante para permisos.
    /// </summary>
    internal class ChangePermissionHelper
    {
        /// <summary>
        /// Acciones de permisos
        /// </summary>
        private readonly ActionPermmision actionPermission;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="actionPermission"></param>
        internal ChangePermissionHelper(ActionPermmision actionPermission)
        {
            this.actionPermission = actionPermission;
        }

        /// <summary>
        /// Otorga o cambia el permiso de una acción para el grupo.
        /// </summary>
        /// <param name="permissionType"></param>
        /// <param name="securityAction"></param>
        /// <param name="permission"></param>
        internal void ChangePermission(PermmisionType permissionType, SecurityAction securityAction, ref Permmision permission)
        {
            // None means no record: an existing permission leaves the group's list, and the
            // caller's field is set to null through the ref.
            if (permissionType == PermmisionType.None)
            {
                if (permission != null)
                {
                    actionPermission.Group.Permmisions.Remove(permission);
                }

                permission = null;
            }
            else
            {
                // A missing permission is created through the group and bound to the action once;
                // later calls only overwrite ActionTypeId, so switching from Allowed to Executive
                // keeps the same record.
                if (permission == null)
                {
                    permission = actionPermission.Group.BuildPermission();

                    permission.Action = securityAction;
                }

                permission.ActionTypeId = (int)permissionType;
            }
        }

        /// <summary>
        /// Permiso sobre una conuslta. Otorgar o cambiar permisos de consulta.
        /// </summary>
        /// <param name="permmisionType"></param>
        /// <param name="securityAction"></param>
        /// <exception cref="InvalidPermissionException"></exception>
        internal void ChangeQueryPermission(PermmisionType permmisionType, SecurityAction securityAction)
        {
            Permmision permission;

            // The query permission is looked up on the action's own list by group; SingleOrDefault
            // throws InvalidOperationException if that group has two there.
            permission = securityAction.Permmisions.Where(
                p => p.Group == actionPermission.Group
            ).SingleOrDefault();

            if (permmisionType == PermmisionType.None)
            {
                if (permission != null)
                {
                    actionPermission.Group.Permmisions.Remove(permission);
                }
            }
            else
            {
                if (permission == null)
                {
                    // A new query permission is built by the action, given its type, and then also
                    // added to the group's Permmisions.
                    permission = securityAction.BuildPermission();

                    permission.ActionTypeId = (int)permmisionType;

                    actionPermission.Group.Permmisions.Add(permission);
                }
                else
                {
                    permission.ActionTypeId = (int)permmisionType;
                }
            }
        }

        /// <summary>
        /// Validación de permisos
        /// </summary>
        /// <param name="permissionType"></param>
        internal void PermissionValidating(PermmisionType permissionType)
        {
            // Only Denied is refused; None, Allowed and every other type pass without effect.
            if (permissionType == PermmisionType.Denied)
            {
                throw new CommonsException("EACO205", "No tiene la suficiente autorización para ver el detalle de los permisos.", "ContentResourceSecurity");
            }
        }
    }
}
