// Stand-in for Rhino.Security: an operation that permissions allow or deny, such as "/Admin/Users".
using System;

namespace Rhino.Security.Model
{
    public class Operation
    {
        public virtual Guid Id { get; set; }

        public virtual string Name { get; set; }

        public virtual Guid ParentId { get; set; }

        public virtual string VisibleName { get; set; }
    }
}
