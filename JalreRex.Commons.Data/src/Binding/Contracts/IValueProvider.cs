/*
 * Contract for getting a value out of a given object instance.
 */
namespace Binding.Contracts {
    internal interface IValueProvider {
        object GetValue(object instance);
    }
}
