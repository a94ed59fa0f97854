/*
 * Answers permission questions for one user account against one document type and one Policy. The
 * constructor resolves the user through Policy.GetUser and throws ObjectNotFoundException when the
 * account is unknown, so every later call has a user. Lookups by security object id search the
 * document type's current objects first and fall back to documentType.Version for ids not found
 * there. They then pick the action by type and the user's first Permmision for that action.
 * Missing permissions come back as None or false rather than errors; only an unknown object id
 * throws.
 */
namespace JalreRex.Commons.Services.Security.Schema
{
    using System;
    using System.Linq;
    using JalreRex.Commons.Services.Security.Configuration;
    using JalreRex.Commons.Services.Security.Exceptions;
    using JalreRex.Commons.Services.Security.Interfaces;
    using JalreRex.Commons.Services.Security.Policies;

    /// <summary>
    /// Esquema de seguridad. Esta clase permite hacer el control de seguridad
    /// para permisos, roles, grupos, documentos y módulos.
    /// </summary>
    internal class SecuritySchema : ISecuritySchema
    {
        /// <summary>
        /// Documento
        /// </summary>
        private readonly DocumentType documentType;

        /// <summary>
        /// Política del usuario.
        /// </summary>
        private readonly Policy policy;

        /// <summary>
        /// Usuario
        /// </summary>
        private readonly User user;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentType">Tipo documento</param>
        /// <param name="policies">Política</param>
        /// <param name="userAccount">Cuenta de usuario</param>
        internal SecuritySchema(DocumentType documentType, Policy policies, string userAccount)
        {
            this.documentType = documentType;
            this.policy = policies;
            // policy must be assigned before GetUser runs, because GetUser reads the field rather
            // than the constructor argument.
            this.user = GetUser(userAccount);
        }

        /// <summary>
        /// Id del usuario
        /// </summary>
        public int IdUser
        {
            get
            {
                // The id comes from the policy record, not from the user resolved by account.
                return policy.IdUser;
            }
        }

        /// <summary>
        /// Cuenta de usuario
        /// </summary>
        public string UserAccount
        {
            // user is never null after construction, so this only depends on the user's Account
            // value.
            get { return user.Account; }
        }

        /// <summary>
        /// Verifica si el permiso del usuario sobre la acción es del tipo indicado
        /// </summary>
        /// <param name="idObject">Id del objeto</param>
        /// <param name="actionType">Tipo de acción</param>
        /// <param name="permissionType">Tipo de permiso</param>
        /// <returns></returns>
        public bool IsProccessOfPermissionType(int idObject, ActionType actionType, PermmisionType permissionType)
        {
            bool isProccessOfPermissionType = false;

            // GetPermmision throws ObjectNotFoundException for an unknown object id. A known
            // object with no permission for this user gives false for any permissionType asked
            // about, None included.
            Permmision permission = GetPermmision(idObject, actionType);

            if (permission != null) // Encontramos el permiso
            {
                isProccessOfPermissionType = (((PermmisionType)(permission.ActionTypeId)) == permissionType);
            }

            return isProccessOfPermissionType;
        }

        /// <summary>
        /// Obtiene el permiso de usuario a partir del id del objeto y el tipo de acción
        /// </summary>
        /// <param name="securityObjectId">Id del objeto de seguridad</param>
        /// <param name="actionType">Tipo de acción</param>
        /// <returns></returns>
        /// <exception cref="ObjectNotFoundException"></exception>
        public PermmisionType GetUserPermmision(int securityObjectId, ActionType actionType)
        {
            SecurityObject securityObject = null;
            SecurityAction action = null;
            Permmision permission = null;
            PermmisionType type = PermmisionType.None;

            // Obtención del objeto de seguridad a través de id, el objeto lo datos del security object de un objetod de entidad o aplicacion
            securityObject = documentType.SecurityObjects.Where(o => o.Id == securityObjectId).FirstOrDefault();

            // Ids not among the document type's current objects are looked up through
            // documentType.Version before the lookup gives up.
            if (securityObject == null)
            {
                // Si no se encontro el objeto de seguridad en el tipo de documento, entonces se está consultando un objeto de seguridad en el pasado
                // por lo que se transfiere el procesamiento al versionamiento
                securityObject = documentType.Version.GetSecurityObject(securityObjectId);
            }

            if (securityObject == null) // Si no se encontró el objeto de seguridad
            {
                throw new ObjectNotFoundException(securityObjectId, "SecurityObject");
            }

            action = securityObject.Actions.Where(a => a.Type == actionType).FirstOrDefault();

            // The first of the user's Permissions bound to that action wins; any later ones are
            // ignored.
            permission = user.Permissions.Where(p => p.Action == action).FirstOrDefault();

            // No matching permission reads as None, so callers cannot tell "no record" from an
            // explicit None here.
            if (permission != null)
            {
                type = (PermmisionType)(permission.ActionTypeId);
            }
            else
            {
                type = PermmisionType.None;
            }

            return type;
        }

        /// <summary>
        /// Verifica si la acción es soportada para un objeto en la política
        /// </summary>
        /// <param name="securityObjectId">Id del objeto de seguridad</param>
        /// <param name="actionType">Tipo de acción</param>
        /// <returns></returns>
        public bool IsActionSupported(int securityObjectId, ActionType actionType)
        {
            bool isActionSupported = false;
            SecurityObject securityObject = null;

            // Obtiene el objeto de seguridad del tipo de documento
            securityObject = documentType.SecurityObjects.Where(o => o.Id == securityObjectId).FirstOrDefault();

            // Unlike the permission lookups, there is no fallback to documentType.Version, so an
            // id found only there reports false instead of throwing.
            if (securityObject != null)
            {
                // Verifica si el objeto de seguridad tiene la acción
                isActionSupported = securityObject.Actions.Any(a => a.Type == actionType);
            }

            return isActionSupported;
        }

        /// <summary>
        /// Validar cuando una acción sea de tipo protegida.
        /// </summary>
        /// <param name="idObject"></param>
        /// <param name="actionType"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool IsProtectedProccessAllowed(int idObject, ActionType actionType, string password)
        {
            bool isProtectedProccessAllowed = false;

            // The answer is exactly that of IsPassworValidForAction, with the object id, action
            // type and password passed on unchanged.
            if (IsPassworValidForAction(idObject, actionType, password))
            {
                isProtectedProccessAllowed = true;
            }

            return isProtectedProccessAllowed;
        }

        /// <summary>
        /// Validar cuando el usuario es administrador.
        /// </summary>
        /// <returns></returns>
        public bool UserLogedIsAdministrator()
        {
            bool isAdministrator = false;

            // True only when the policy's IdGroup names a group in Groups whose Name is exactly
            // "Administrator" (case-sensitive ==); a null Groups list throws.
            isAdministrator = policy.Groups.Any(
                g => g.Id == policy.IdGroup && g.Name == "Administrator"
            );

            return isAdministrator;
        }

        /// <summary>
        /// Validar si la palabra clave (keyword) es válida para ejecutar una
        /// acción;
        /// </summary>
        /// <param name="securityObjectId"></param>
        /// <param name="actionType"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool IsPassworValidForAction(int securityObjectId, ActionType actionType, string password)
        {
            bool isValid = false;

            // The keyword compared is the resolved user's own Password.
            // StringComparison.InvariantCulture is case-sensitive, so "Secret" and "secret"
            // differ.
            string keyword = user.Password;

            isValid = string.Equals(keyword, password, StringComparison.InvariantCulture);

            return isValid;
        }

        /// <summary>
        /// Método que obtiene al usuario.
        /// </summary>
        /// <param name="userAccount">Cuenta del usuario</param>
        /// <returns></returns>
        /// <exception cref="ObjectNotFoundException"></exception>
        private User GetUser(string userAccount)
        {
            User user = null;

            // Policy.GetUser matches the account ignoring case and throws
            // InvalidOperationException on duplicates; a null result here becomes
            // ObjectNotFoundException naming the account.
            user = policy.GetUser(userAccount);

            if (user == null)
            {
                throw new ObjectNotFoundException(userAccount, "User");
            }

            return user;
        }

        /// <summary>
        /// Método que obtiene el permiso por id de usuario y tipo de acción
        /// </summary>
        /// <param name="securityObjectId">Id del objeto de seguridad</param>
        /// <param name="actionType">Tipo de acción</param>
        /// <returns></returns>
        /// <exception cref="ObjectNotFoundException"></exception>
        private Permmision GetPermmision(int securityObjectId, ActionType actionType)
        {
            SecurityObject securityObject = null;
            SecurityAction action = null;
            Permmision permission = null;

            securityObject = documentType.SecurityObjects.Where(o => o.Id == securityObjectId).FirstOrDefault();

            // Same fallback as GetUserPermmision, so both methods resolve the same object for a
            // given id.
            if (securityObject == null)
            {
                securityObject = documentType.Version.GetSecurityObject(securityObjectId);
            }

            if (securityObject == null) // Si no se encontró el objeto de seguridad
            {
                throw new ObjectNotFoundException(securityObjectId, "SecurityObject");
            }

            action = securityObject.Actions.Where(a => a.Type == actionType).FirstOrDefault();

            // Returns null rather than None when the user has no permission for the action, which
            // IsProccessOfPermissionType reads as false.
            permission = user.Permissions.Where(p => p.Action == action).FirstOrDefault();

            return permission;
        }
    }
}
