/*
 * Models a security group for data-contract serialization. Its id, name, description, system flag,
 * member user ids and permissions are serialized, while the owning Policy is left out of that
 * form. Each property getter returns a fixed value (0, null or true) and each setter discards its
 * input, so these members never read or write the private fields. Building a permission is handed
 * to the group's Policy.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalreRex.Commons.Services.Security.Policies
{
    [DataContract()]
    class Group
    {
        private Policy policy;
        private int id;
        private string name;
        private string description;
        private bool isFromSystem;
        private List<int> idUsers;
        private List<Permmision> permmisions;

        public Group() { }

        /// <summary>
        /// The id argument is ignored, so every field keeps its default value.
        /// </summary>
        public Group(int idGroup)
        {
        }

        [DataMember()]
        public int Id { get { return 0; } set { } }

        [DataMember()]
        public string Name { get { return null; } set { } }

        [DataMember()]
        public string Description { get { return null; } set { } }

        [DataMember()]
        public bool IsFromSystem { get { return true; } set { } }

        [DataMember()]
        public List<int> IdUsers { get { return null; } set { } }

        /// <summary>
        /// Not marked as a data member, so the owning policy is not part of a serialized group.
        /// </summary>
        public Policy Policy { get { return null; } set { } }

        [DataMember()]
        public List<Permmision> Permmisions { get { return null; } set { } }

        /// <summary>
        /// Both user queries return null rather than an empty list, so a caller has to check for
        /// null before iterating.
        /// </summary>
        public List<User> GetUsersFromGroup()
        {
            return null;
        }

        public List<User> GetUsersNotInGroup()
        {
            return null;
        }

        public void RemoveUserFromGroup(int idUser)
        {
        }

        /// <summary>
        /// Returns true for any user, null included.
        /// </summary>
        private bool BelongsToGroup(User usuario)
        {
            return true;
        }

        /// <summary>
        /// Builds a new permission of this group through its policy, which numbers it.
        /// </summary>
        public Permmision BuildPermission()
        {
            // The group passes itself, so the policy knows which group the new permission belongs
            // to.
            return Policy.BuildPermmision(this);
        }

        public Permmision GetPermmision(int idAction)
        {
            return null;
        }
    }
}
