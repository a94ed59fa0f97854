using System.Reflection;

namespace PropertyWrapping {
    /// <summary>
    /// Contract for reading and writing properties through a PropertyInfo.
    /// </summary>
    internal interface IPropertyWrapper {
        object WrappedInstance { get; }
        object ReadProperty(PropertyInfo p0);
        void WriteProperty(PropertyInfo p0, object p1);
    }
}
