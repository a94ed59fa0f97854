using System.Reflection;

namespace Reflection.Contracts
{
    /// <summary>
    /// Reads and writes properties by PropertyInfo on the object it wraps.
    /// </summary>
    internal interface IPropertyAccessor
    {
        object WrappedInstance { get; }

        object ReadProperty(PropertyInfo p0);

        void WriteProperty(PropertyInfo p0, object p1);
    }
}
