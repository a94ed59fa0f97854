using System;

namespace PropertyAccess.Getters
{
    /// <summary>
    /// Class which implements the IValueGetter interface.  This class is used to call an object's getter property.
    /// </summary>
    /// <typeparam name="TInstance">The type of the instance which contains the method.</typeparam>
    /// <typeparam name="TProperty">The type of property.</typeparam>
    internal class DelegateGetter<TInstance, TProperty> : ValueBinding.IValueGetter
    {
        /// <summary>
        /// Prototype for the method which returns the property value
        /// </summary>
        private Func<TInstance, TProperty> getter;

        /// <summary>
        /// Constructor for this object.
        /// </summary>
        /// <param name="getValueDelegate">Delegate which is used to get the method value</param>
        public DelegateGetter(Func<TInstance, TProperty> getValueDelegate) : base()
        {
            // The delegate is not checked for null; a null delegate fails only when GetValue is
            // called.
            this.getter = getValueDelegate;
        }

        /// <summary>
        /// Method used to invoke the getter property and return its value.
        /// </summary>
        /// <returns>Return the value returned by the getter property.</returns>
        public object GetValue(object instance) => this.getter((TInstance)(instance));
    }
}
