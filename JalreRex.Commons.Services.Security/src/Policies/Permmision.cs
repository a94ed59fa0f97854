using System.Runtime.Serialization;
using JalreRex.Commons.Services.Security.Configuration;

namespace JalreRex.Commons.Services.Security.Policies
{
    /// <summary>
    /// Only DataMember properties are serialized. Group is left out, so a loaded permission has no
    /// owning group.
    /// </summary>
    [DataContract()]
    class Permmision
    {
        private int id;
        private int idSecurityObject;
        private int idAction;
        private PermmisionType permmisionType;
        private string password;
        private Group group;

        public Permmision()
        {
        }

        public Permmision(int idPermission)
        {
        }

        public Permmision(PermmisionType type)
        {
        }

        [DataMember()]
        public int Id { get { return 0; } set { } }

        [DataMember()]
        public int IdSecurityObject { get { return 0; } set { } }

        [DataMember()]
        public int IdAction { get { return 0; } set { } }

        [DataMember()]
        public PermmisionType PermmisionType { get { return default(PermmisionType); } set { } }

        /// <summary>
        /// The optional password for a restricted action is serialized in the same form as the
        /// other members.
        /// </summary>
        [DataMember()]
        public string Password { get { return null; } set { } }
        /// <summary>
        /// Back-reference to the owning group. It is not a DataMember.
        /// </summary>
        public Group Group { get { return null; } set { } }

        /// <summary>
        /// Id of the owning group, set when the policy builds the permission.
        /// </summary>
        public int IdGroup { get; set; }

        /// <summary>
        /// The permission type as a number (the schema compares and stores it so).
        /// </summary>
        public int ActionTypeId
        {
            get { return (int)PermmisionType; }
            set { PermmisionType = (PermmisionType)value; }
        }

        /// <summary>
        /// The action this permission is granted on.
        /// </summary>
        internal SecurityAction Action { get; set; }
    }
}
