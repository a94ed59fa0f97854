using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using JalreRex.Commons.Services.Security.Configuration;
using JalreRex.Commons.Services.Security.Exceptions;

namespace JalreRex.Commons.Services.Security.Policies
{
    /// <summary>
    /// Clase que contiene los permisos de seguridad del usuario.
    /// Esta información se almacena en la BD.
    /// </summary>
    [DataContract]
    internal class Policy 
    {
        /// <summary>
        /// Variable que contiene la información del estado del security schema.
        /// Esta información se almacena en la BD.
        /// </summary>
        [DataMember]
        private string protectedState;

        /// <summary>
        /// Lista de usuarios
        /// </summary>
        private List<User> users;

        /// <summary>
        /// Contenido de la política en texto plano.
        /// </summary>
        private string plainContent;

        /// <summary>
        /// Contenido de la política encriptado.
        /// </summary>
        private string encryptedContent;

        /// <summary>
        /// Último id de usuario.
        /// </summary>
        private int lastUserId;

        /// <summary>
        /// Último id de grupo.
        /// </summary>
        private int lastGroupId;

        /// <summary>
        /// Último id de permiso.
        /// </summary>
        private int lastPermissionId;

        /// <summary>
        /// Lista de grupos de usuario
        /// </summary>
        private List<Group> groups;

        /// <summary>
        /// Módulo.
        /// </summary>
        [DataMember]
        public string IdModule { get; set; }

        /// <summary>
        /// Tipo documento
        /// </summary>
        [DataMember]
        public string IdDocumentType { get; set; }

        /// <summary>
        /// Usuario al que se le aplican los permisos
        /// </summary>
        [DataMember]
        public int IdUser { get; set; }

        /// <summary>
        /// Grupo de usuario asociado a los permisos
        /// </summary>
        [DataMember]
        public int IdGroup { get; set; }

        /// <summary>
        /// Identificador del tipo de permiso
        /// </summary>
        [DataMember]
        public int IdPermmision { get; set; }

        /// <summary>
        /// Estado de la política. Si está protegida contra escritura
        /// o no.
        /// </summary>
        public string ProtectedState
        {
            get { return protectedState; }
            set { protectedState = value; }
        }

        /// <summary>
        /// Obtiene o establece la lista de grupos de usuarios
        /// </summary>
        [DataMember]
        public List<Group> Groups
        {
            get { return groups; }
            set { groups = value; }
        }

        /// <summary>
        /// Obtiene o establece la lista de usuarios
        /// </summary>
        [DataMember]
        public List<User> Users
        {
            get { return users; }
            set { users = value; }
        }

        /// <summary>
        /// Método que construye un nuevo grupo de usuario y lo añade a la lista
        /// </summary>
        /// <returns></returns>
        public Group BuildGroup()
        {
            Group group = null;

            group = new Group();
            group.Id = ++lastGroupId;

            groups.Add(group);

            return group;
        }

        /// <summary>
        /// Método que construye un nuevo permiso y lo añade a un grupo
        /// </summary>
        /// <param name="group">Grupo al que se le añade el permiso</param>
        /// <returns></returns>
        public Permmision BuildPermmision(Group group)
        {
            Permmision permission = null;

            permission = new Permmision();

            permission.IdGroup = group.Id;
            permission.Id = ++lastPermissionId;

            group.Permmisions.Add(permission);

            return permission;
        }

        /// <summary>
        /// Método que construye un usuario administrador predeterminado
        /// </summary>
        /// <param name="group">Grupo de usuario</param>
        /// <returns></returns>
        public User BuildDefaultUser(Group group)
        {
            User user = null;

            user = new User(1);
            lastUserId = Math.Max(lastUserId, 1);

            user.Name = "Administrator";
            user.Account = "Administrador";
            user.Password = System.Configuration.ConfigurationManager.AppSettings["DefaultAdministratorPassword"];
            user.Description = "Administrador";
            user.Status = "S";
            user.IsFromSystem = true;

            users.Add(user);

            return user;
        }

        /// <summary>
        /// Método que construye un nuevo usuario y lo añade a la lista
        /// </summary>
        /// <param name="group">Grupo al que se le añade el usuario</param>
        /// <returns></returns>
        public User BuildUser(Group group)
        {
            User user = null;

            user = new User(++lastUserId);

            users.Add(user);

            return user;
        }

        /// <summary>
        /// Método que verifica si un usuario existe en el sistema.
        /// </summary>
        /// <param name="userAccount">Cuenta de usuario</param>
        /// <param name="password">Palabra clave</param>
        /// <returns></returns>
        public bool AccountExists(string userAccount, string password)
        {
            User user = null;

            user = users.Where(u => u.Account.Equals(userAccount, StringComparison.InvariantCultureIgnoreCase) && (u.Password == password)).SingleOrDefault();

            return user != null;
        }

        /// <summary>
        /// Método que verifica si un usuario existe en el sistema.
        /// </summary>
        /// <param name="userAccount">Cuenta de usuario</param>
        /// <returns></returns>
        public bool AccountExists(string userAccount)
        {
            User user = null;

            user = users.Where(u => u.Account.Equals(userAccount, StringComparison.InvariantCultureIgnoreCase)).SingleOrDefault();

            return user != null;
        }

        /// <summary>
        /// Método que obtiene a un usuarios en específico que se pasa por parámetro
        /// </summary>
        /// <param name="userAccount">Cuenta de usuario</param>
        /// <returns></returns>
        public User GetUser(string userAccount)
        {
            User user = null;

            user = users.Where(u => u.Account.Equals(userAccount, StringComparison.InvariantCultureIgnoreCase)).SingleOrDefault();
           
            return user;
        }

        /// <summary>
        /// Método para eliminar al usuario de la lista
        /// </summary>
        /// <param name="usuario">Usuario</param>
        private void InitializePermissionsUser(User usuario)
        {
            Predicate<int> where = null;

            where = id => (
                id == usuario.Id
            );

            users.RemoveAll(u => where(u.Id));
        }

        /// <summary>
        /// Usuario del sistema.
        /// </summary>
        /// <returns></returns>
        public User GetSystemUser()
        {
            User user = null;

            user = users.Where(u => u.IsFromSystem).FirstOrDefault();

            return user;
        }

        /// <summary>
        /// Método que devuelve un concatenado en cadena de los
        /// campos de esta clase
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            byte[] bytes = null;
            System.Text.Encoding encoder = null;

            encoder = System.Text.Encoding.GetEncoding("UTF-8");
            bytes = encoder.GetBytes(plainContent);

            return bytes;
        }

        /// <summary>
        /// Método que devuelve un concatenado en cadena de los
        /// campos de esta clase, pero encriptados
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytesEncrypted()
        {
            byte[] bytes = null;
            System.Text.Encoding encoder = null;

            encoder = System.Text.Encoding.GetEncoding("UTF-8");
            bytes = encoder.GetBytes(encryptedContent);

            return bytes;
        }
    }
}
