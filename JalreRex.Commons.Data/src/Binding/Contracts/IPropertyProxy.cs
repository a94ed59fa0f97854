/*
 * Declares property reads and writes against the object exposed as WrappedInstance.
 */
namespace Binding.Contracts
{
    internal interface IPropertyProxy
    {
        object WrappedInstance { get; }

        object ReadProperty(System.Reflection.PropertyInfo property);
        void WriteProperty(System.Reflection.PropertyInfo property, object value);
    }
}
