/*
 * Contract for reading and writing the properties of a wrapped object through its PropertyInfo.
 */
using System.Reflection;

namespace PropertyWrapping {
    internal interface IPropertyWrapper {
        object WrappedInstance { get; }
        object ReadProperty(PropertyInfo property);
        void WriteProperty(PropertyInfo property, object value);
    }
}
