/*
 * Presents one security object's six actions (insert, delete, query, update, print, execute) for
 * one user group as text labels, so the group's permissions can be read and edited as strings. The
 * constructor stores the object and group and creates the ChangePermissionHelper.
 * InitializeProperties then resolves each SecurityAction, fills the label-to-PermmisionType map
 * and loads the group's current Permmision for every supported action. Getters turn a stored
 * permission back into its label; setters turn a label into a PermmisionType, validate it and let
 * the helper add, change or remove the group's Permmision. Any Denied permission, loaded or set,
 * aborts with a CommonsException from the helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons.Services.Security.Configuration;
using JalreRex.Commons.Services.Security.Exceptions;
using JalreRex.Commons.Services.Security.Interfaces;
using JalreRex.Commons.Services.Security.Policies;

namespace JalreRex.Commons.Services.Security.Schema
{
    /// <summary>
    /// Esta clase permite extraer la información de acciones y permisos, para un
    /// objeto de seguridad y un grupo de usuario específico
    /// </summary>
    internal class ActionPermmision
    {
        /// <summary>
        /// Mapeo de nombre y tipo de permiso para un objeto
        /// </summary>
        private readonly Dictionary<string, PermmisionType> permissionTypeMap;

        /// <summary>
        /// Objeto de seguridad
        /// </summary>
        private readonly SecurityObject securityObject;

        /// <summary>
        /// Grupo que se asociará al objeto de seguridad
        /// </summary>
        private readonly Group group;

        /// <summary>
        /// Acción de insertar
        /// </summary>
        private SecurityAction actionInsert;

        /// <summary>
        /// Acción de eliminar
        /// </summary>
        private SecurityAction actionDelete;

        /// <summary>
        /// Acción de consultar
        /// </summary>
        private SecurityAction actionQuery;

        /// <summary>
        /// Acción de actualizar
        /// </summary>
        private SecurityAction actionUpdate;

        /// <summary>
        /// Acción de ejecutar
        /// </summary>
        private SecurityAction actionExecute;

        /// <summary>
        /// Acción de imprimir
        /// </summary>
        private SecurityAction actionPrint;

        /// <summary>
        /// Permiso de insertar
        /// </summary>
        internal Permmision permissionInsert;

        /// <summary>
        /// Permiso de eliminar
        /// </summary>
        internal Permmision permissionDelete;

        /// <summary>
        /// Permiso de consultar
        /// </summary>
        internal Permmision permissionQuery;

        /// <summary>
        /// Permiso de actualizar.
        /// </summary>
        internal Permmision permissionUpdate;

        /// <summary>
        /// Permiso de ejecutar
        /// </summary>
        internal Permmision permissionExecute;

        /// <summary>
        /// Permiso de imprimir
        /// </summary>
        internal Permmision permissionPrint;

        /// <summary>
        /// Contraseña que actua como llave protegida
        /// </summary>
        private string password;

        /// <summary>
        /// Ayudante que modifica los permisos del usuario
        /// </summary>
        private readonly ChangePermissionHelper propertyEditorHelper;

        /// <summary>
        /// Objeto de seguridad
        /// </summary>
        public SecurityObject SecurityObject
        {
            get { return securityObject; }
        }

        /// <summary>
        /// Obtiene el id del objeto
        /// </summary>
        public int Id
        {
            // The constructor already dereferences the security object, so these pass-through
            // getters can rely on it being non-null.
            get { return securityObject.Id; }
        }

        /// <summary>
        /// Id del objeto de seguridad del padre (opcional)
        /// </summary>
        public int IdPadre
        {
            get { return securityObject.IdParent; }
        }

        /// <summary>
        /// Nombre del objeto de seguridad
        /// </summary>
        public string Name
        {
            get { return securityObject.Name; }
        }

        /// <summary>
        /// Obtiene o establece la contraseña protegida
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Obtiene o establece el permiso de insertar
        /// </summary>
        public string Insert
        {
            get
            {
                // Each getter pairs the action with its cached Permmision field;
                // GetPermission(action, permission) maps that to a label, "N/A" or an empty
                // string.
                return GetPermission(actionInsert, permissionInsert);
            }

            set
            {
                // Setters pass the field by ref so ChangePermission can create, replace or null
                // it; a null or empty label leaves the permission untouched.
                SetPermission(value, actionInsert, ref permissionInsert);
            }
        }

        /// <summary>
        /// Obtiene o establece el permiso de eliminar
        /// </summary>
        public string Delete
        {
            get
            {
                return GetPermission(actionDelete, permissionDelete);
            }

            set
            {
                SetPermission(value, actionDelete, ref permissionDelete);
            }
        }

        /// <summary>
        /// Obtiene o establece el permiso de consultar
        /// </summary>
        public string Query
        {
            get
            {
                return GetPermission(actionQuery, permissionQuery);
            }

            set
            {
                // For Query, SetPermission routes by action name to ChangeQueryPermission, which
                // receives no ref, so this setter never reassigns permissionQuery after the
                // constructor loaded it.
                SetPermission(value, actionQuery, ref permissionQuery);
            }
        }

        /// <summary>
        /// Obtiene o establece el permiso de actualizar
        /// </summary>
        public string Update
        {
            get
            {
                return GetPermission(actionUpdate, permissionUpdate);
            }

            set
            {
                SetPermission(value, actionUpdate, ref permissionUpdate);
            }
        }

        /// <summary>
        /// Obtiene o establece el permiso de imprimir
        /// </summary>
        public string Print
        {
            get
            {
                return GetPermission(actionPrint, permissionPrint);
            }

            set
            {
                SetPermission(value, actionPrint, ref permissionPrint);
            }
        }

        /// <summary>
        /// Obtiene o establece el permiso de ejecutar
        /// </summary>
        public string Execute
        {
            get
            {
                return GetPermission(actionExecute, permissionExecute);
            }

            set
            {
                SetPermission(value, actionExecute, ref permissionExecute);
            }
        }

        /// <summary>
        /// Obtiene el tipo de objeto de seguridad
        /// </summary>
        public SecurityObjectType ObjectType
        {
            get { return securityObject.ObjectType; }
        }

        /// <summary>
        /// Obtiene o establece el contexto de aplicación
        /// </summary>
        public ApplicationContextType ApplicationContext
        {
            get { return securityObject.ApplicationContext; }
            set { securityObject.ApplicationContext = value; }
        }

        /// <summary>
        /// Obtiene el grupo de usuario asociado al objeto de seguridad actual
        /// </summary>
        public Group Group
        {
            get { return group; }
        }

        /// <summary>
        /// Order matters here: permissionTypeMap and propertyEditorHelper must exist before
        /// InitializeProperties, which fills the map and calls PermissionValidating. A group
        /// holding a Denied permission for any supported action makes construction throw.
        /// </summary>
        public ActionPermmision(SecurityObject objetoSeguridad, Group grupo)
        {
            securityObject = objetoSeguridad;
            group = grupo;
            permissionTypeMap = new Dictionary<string, PermmisionType>();
            propertyEditorHelper = new ChangePermissionHelper(this);

            InitializeProperties();
        }

        /// <summary>
        /// Método que asigna el tipo de permiso
        /// </summary>
        /// <param name="value"></param>
        /// <param name="securityAction"></param>
        /// <param name="permission"></param>
        private void SetPermission(string value, SecurityAction securityAction, ref Permmision permission)
        {
            // None is only the default for TryGetValue's out argument; a null or empty value skips
            // the whole method and changes nothing.
            PermmisionType permissionType = PermmisionType.None;

            if (!string.IsNullOrEmpty(value))
            {
                // Labels use the dictionary's default ordinal, case-sensitive comparer, so "allow
                // (admin)" is rejected; the exception lists the labels accepted in this object's
                // context.
                if (!permissionTypeMap.TryGetValue(value, out permissionType))
                {
                    throw new InvalidPermissionException(value, permissionTypeMap.Keys);
                }

                // Validation comes before any change, so choosing "Deny (ADMIN)" throws
                // CommonsException and leaves the group's permissions as they were.
                propertyEditorHelper.PermissionValidating(permissionType);

                // The query action is recognised by its Name, compared ignoring case, not by its
                // ActionType; every other action goes through ChangePermission with its cached
                // field.
                if (securityAction.Name.Equals("Query", StringComparison.InvariantCultureIgnoreCase))
                {
                    propertyEditorHelper.ChangeQueryPermission(permissionType, securityAction);
                }
                else
                {
                    propertyEditorHelper.ChangePermission(permissionType, securityAction, ref permission);
                }
            }
        }

        /// <summary>
        /// Método que trae el permiso de un objeto en específico
        /// </summary>
        /// <param name="securityAction"></param>
        /// <param name="permission"></param>
        /// <returns></returns>
        private string GetPermission(SecurityAction securityAction, Permmision permission)
        {
            string permissionValue = null;

            // With no stored permission, the result tells a disabled action ("N/A") from an
            // enabled one with nothing granted (empty string).
            if (permission == null)
            {
                if (!securityAction.IsEnabled)
                {
                    permissionValue = "N/A";
                }
                else
                {
                    permissionValue = string.Empty;
                }
            }
            else
            {
                // Reverse lookup from the stored ActionTypeId to its label; values are unique in
                // each map, so at most one key matches. When none matches, FirstOrDefault yields a
                // default pair whose Key is null, and the next line turns that into an empty
                // string. For example, a stored Test value on an object outside the
                // application-entry context has no label and reads as empty.
                permissionValue = permissionTypeMap.Where(p => p.Value == (PermmisionType)permission.ActionTypeId).FirstOrDefault().Key;
                permissionValue = permissionValue ?? string.Empty;
            }

            return permissionValue;
        }

        private void InitializeProperties()
        {
            ActionType insertActionType;
            ActionType deleteActionType;
            ActionType queryActionType;
            ActionType updateActionType;
            ActionType printActionType;
            ActionType executeActionType;

            // Each action is fetched once and kept for the getters and setters; this is also where
            // a null security object would first throw.
            actionInsert = securityObject.ObtenerSecurityAction(ActionType.Insert);
            actionDelete = securityObject.ObtenerSecurityAction(ActionType.Delete);
            actionUpdate = securityObject.ObtenerSecurityAction(ActionType.Update);
            actionQuery = securityObject.ObtenerSecurityAction(ActionType.Query);
            actionPrint = securityObject.ObtenerSecurityAction(ActionType.Print);
            actionExecute = securityObject.ObtenerSecurityAction(ActionType.Execute);

            // These locals only hold the enum values passed to IsActionSupported for each
            // supported-action check below.
            insertActionType = ActionType.Insert;
            deleteActionType = ActionType.Delete;
            updateActionType = ActionType.Update;
            queryActionType = ActionType.Query;
            printActionType = ActionType.Print;
            executeActionType = ActionType.Execute;

            // The three basic labels exist in every context and are added first.
            permissionTypeMap.Add("None", PermmisionType.None);
            permissionTypeMap.Add("Deny (ADMIN)", PermmisionType.Denied);
            permissionTypeMap.Add("Allow (ADMIN)", PermmisionType.Allowed);

            // The application-entry context adds a label for Test and gives Owner the label "Test
            // (Self)". The other context maps "Test (OWNER)" to Owner and has no label for Test,
            // so the same label means a different type depending on the object.
            if (securityObject.IsApplicationEntryContext)
            {
                permissionTypeMap.Add("Test (OWNER)", PermmisionType.Test);
                permissionTypeMap.Add("Test (Self)", PermmisionType.Owner);
                permissionTypeMap.Add("Read-only (Same Group)", PermmisionType.SameGroup);
                permissionTypeMap.Add("Approve (EXECUTIVE)", PermmisionType.Executive);
            }
            else
            {
                permissionTypeMap.Add("Test (OWNER)", PermmisionType.Owner);
                permissionTypeMap.Add("Read-only (Same Group)", PermmisionType.SameGroup);
                permissionTypeMap.Add("Approve (EXECUTIVE)", PermmisionType.Executive);
            }

            // Si la acción está soportada en el objeto de seguridad para el grupo de usuario que se pasó por parámetro
            if (securityObject.IsActionSupported(insertActionType))
            {
                // Get del permiso de insertar para un objeto de multiciaplicacion o de entidad
                permissionInsert = GetPermission(actionInsert);

                // Validación del permiso
                propertyEditorHelper.PermissionValidating(permissionInsert == null ? PermmisionType.None : (PermmisionType)(permissionInsert.ActionTypeId));
            }

            // Si la acción está soportada en el objeto de seguridad para el grupo de usuario que se pasó por parámetro
            if (securityObject.IsActionSupported(deleteActionType))
            {
                // Get del permiso de eliminar para un objeto de multiciaplicacion o de entidad
                permissionDelete = GetPermission(actionDelete);

                // Validación del permiso
                propertyEditorHelper.PermissionValidating(permissionDelete == null ? PermmisionType.None : (PermmisionType)(permissionDelete.ActionTypeId));
            }

            // Si la acción está soportada en el objeto de seguridad para el grupo de usuario que se pasó por parámetro
            if (securityObject.IsActionSupported(queryActionType))
            {
                // Get del permiso de consultar para un objeto de multiciaplicacion o de entidad
                permissionQuery = GetPermission(actionQuery);

                // Validación del permiso
                propertyEditorHelper.PermissionValidating(permissionQuery == null ? PermmisionType.None : (PermmisionType)(permissionQuery.ActionTypeId));
            }

            // Si la acción está soportada en el objeto de seguridad para el grupo de usuario que se pasó por parámetro
            if (securityObject.IsActionSupported(updateActionType))
            {
                // Get del permiso de actualizar para un objeto de multiciaplicacion o de entidad
                permissionUpdate = GetPermission(actionUpdate);

                // Validación del permiso
                propertyEditorHelper.PermissionValidating(permissionUpdate == null ? PermmisionType.None : (PermmisionType)(permissionUpdate.ActionTypeId));
            }

            // Si la acción está soportada en el objeto de seguridad para el grupo de usuario que se pasó por parámetro
            if (securityObject.IsActionSupported(executeActionType))
            {
                // Get del permiso de ejecutar para un objeto de multiciaplicacion o de entidad
                permissionExecute = GetPermission(actionExecute);

                // Validación del permiso
                propertyEditorHelper.PermissionValidating(permissionExecute == null ? PermmisionType.None : (PermmisionType)(permissionExecute.ActionTypeId));
            }

            // Si la acción está soportada en el objeto de seguridad para el grupo de usuario que se pasó por parámetro
            if (securityObject.IsActionSupported(printActionType))
            {
                // Get del permiso de imprimir para un objeto de multiciaplicacion o de entidad
                permissionPrint = GetPermission(actionPrint);

                // Validación del permiso
                propertyEditorHelper.PermissionValidating(permissionPrint == null ? PermmisionType.None : (PermmisionType)(permissionPrint.ActionTypeId));
            }
        }

        /// <summary>
        /// Método que regresa el permiso del grupo para una acción
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private Permmision GetPermission(SecurityAction action)
        {
            Permmision permission = null;

            // With a null group no permission is found for any action, so every supported action
            // validates as None and the getters show "N/A" or an empty string.
            if (group != null)
            {
                // Takes the group's first Permmision whose Action equals the given SecurityAction;
                // later matches for the same action are ignored.
                permission = group.Permmisions.Where(p => p.Action == action).FirstOrDefault();
            }

            return permission;
        }
    }
}
