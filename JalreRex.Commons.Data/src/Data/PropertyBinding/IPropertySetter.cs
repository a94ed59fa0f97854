namespace Data.PropertyBinding
{
    /// <summary>
    /// Sets a value on a target object.
    /// </summary>
    internal interface IPropertySetter
    {
        /// <summary>
        /// Implementations write value onto target for property binding.
        /// </summary>
        void SetValue(object target, object value);
    }
}
