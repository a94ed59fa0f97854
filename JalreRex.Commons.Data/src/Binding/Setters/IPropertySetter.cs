/*
 * Declares an untyped operation that assigns a value on a given instance.
 */
namespace Binding.Setters
{
    internal interface IPropertySetter
    {
        void SetValue(object instance, object value);
    }
}
