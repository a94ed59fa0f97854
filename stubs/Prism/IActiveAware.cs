// Stand-in for Microsoft.Practices.Composite (Composite Application Library): an object that knows whether it is active.
using System;

namespace Microsoft.Practices.Composite
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
