/*
 * Declares access to a wrapped object's properties, read and written by PropertyInfo.
 */
using System.Reflection;

namespace Reflection.Contracts
{
    internal interface IPropertyAccessor
    {
        object WrappedInstance { get; }

        object ReadProperty(PropertyInfo property);

        void WriteProperty(PropertyInfo property, object value);
    }
}
