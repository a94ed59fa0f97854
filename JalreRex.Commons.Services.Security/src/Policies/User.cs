using System.Collections.Generic;
using System.Runtime.Serialization;
using JalreRex.Commons.Services.Security.Exceptions;

namespace JalreRex.Commons.Services.Security.Policies
{
    /// <summary>
    /// Contiene la información de permisos del usuario.
    /// </summary>
    [DataContract]
    internal class User
    {
        /// <summary>
        /// Lista de permisos del usuario
        /// </summary>
        private List<Permmision> permissions;

        /// <summary>
        /// Nombre del usuario.
        /// </summary>
        private string name;

        /// <summary>
        /// Id de usuario.
        /// </summary>
        private int id;

        /// <summary>
        /// Cuenta del usuario.
        /// </summary>
        private string account;

        /// <summary>
        /// Descripción.
        /// </summary>
        private string description;

        /// <summary>
        /// Contraseña (Keyword)
        /// </summary>
        private string password;

        /// <summary>
        /// Estado (S/N).
        /// </summary>
        private string status;

        /// <summary>
        /// Usuario que pertenece al sistema.
        /// </summary>
        private bool isFromSystem;

        /// <summary>
        /// Política de usuario.
        /// </summary>
        private Policy policy;

        /// <summary>
        /// Obtiene o establece la lista de permisos
        /// </summary>
        public List<Permmision> Permissions
        {
            get { return permissions; }
            set { permissions = value; }
        }

        /// <summary>
        /// Obtiene o establece el nombre de usuario
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Obtiene o establece el identificador del usuario
        /// </summary>
        [DataMember]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Obtiene o establece la descripción de usuario
        /// </summary>
        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Obtiene o establece la cuenta de usuario
        /// </summary>
        [DataMember]
        public string Account
        {
            get { return account; }
            set { account = value; }
        }

        /// <summary>
        /// Obtiene o establece la clave del usuario
        /// </summary>
        [DataMember]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Obtiene o establece el estado
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Obtiene o establece si el usuario es del sistema
        /// </summary>
        [DataMember]
        public bool IsFromSystem
        {
            get { return isFromSystem; }
            set { isFromSystem = value; }
        }

        /// <summary>
        /// Obtiene o establece la política del usuario
        /// </summary>
        public Policy Policy
        {
            get { return policy; }
            set { policy = value; }
        }

        public User(int idUser)
        {
            id = idUser;
        }

        /// <summary>
        /// Método para devuelta y comparar si el usuario es el mismo objeto en memoria
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            User user = null;
            bool isSameObj = false;

            if ((obj != null) && (obj is User))
            {
                user = (User)obj;

                if (this.Id == user.Id)
                {
                    isSameObj = true;
                }
            }

            return isSameObj;
        }

        /// <summary>
        /// Método para devolver el id del objeto
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.Id;
        }
    }
}
