using System.Collections.Generic;
using System.Runtime.Serialization;
using JalreRex.Commons.Services.Security.Policies;

namespace JalreRex.Commons.Services.Security.Configuration {
    /// <summary>
    /// One action (insert, delete, query...) of a security object, with the permissions granted on it.
    /// </summary>
    [DataContract]
    class SecurityAction {
        public SecurityAction() {
            this.Permmisions = new List<Permmision>();
        }

        public SecurityAction(ActionType type, SecurityObject securityObject) : this() {
            this.Type = type;
            this.Name = type.ToString();
            this.IsEnabled = true;
            this.SecurityObject = securityObject;
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ActionType Type { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        internal SecurityObject SecurityObject { get; set; }

        internal DocumentType DocumentType { get; set; }

        internal List<Permmision> Permmisions { get; set; }

        /// <summary>
        /// Builds a new permission on this action and keeps it among the action's permissions.
        /// </summary>
        internal Permmision BuildPermission() {
            var permission = new Permmision();
            permission.Action = this;
            this.Permmisions.Add(permission);
            return permission;
        }
    }
}
