// Stand-in for Rhino.Security: allows or denies one operation to one users group.
using System;

namespace Rhino.Security.Model
{
    public class Permission
    {
        public virtual Guid Id { get; set; }

        public virtual Operation Operation { get; set; }

        public virtual UsersGroup UsersGroup { get; set; }

        public virtual bool Allow { get; set; }
    }
}
