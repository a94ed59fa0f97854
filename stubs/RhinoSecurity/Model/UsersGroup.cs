// Stand-in for Rhino.Security: a named group of users that permissions are given to.
using System;

namespace Rhino.Security.Model
{
    public class UsersGroup
    {
        public virtual Guid Id { get; set; }

        public virtual string Name { get; set; }
    }
}
