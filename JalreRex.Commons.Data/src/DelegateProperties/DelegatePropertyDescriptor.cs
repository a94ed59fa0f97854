namespace DelegateProperties
{
    #region Usings

    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    #endregion

    #region Documentation

    /// <summary>
    /// This class represents a property definition for a custom
    /// <see cref="ICustomTypeDescriptor"/> implementation. An instance
    /// of this class is returned when <see cref="ICustomTypeDescriptor.GetProperties()"/>
    /// or <see cref="ICustomTypeDescriptor.GetProperties(Attribute[])"/> is called to return
    /// a list with all custom properties.
    /// </summary>
    /// <seealso cref="System.ComponentModel.PropertyDescriptor" />
    #endregion Documentation
    class DelegatePropertyDescriptor
        : PropertyDescriptor
    {
        #region Fields

        /// <summary>
        /// Delegate to retrieve the property value.
        /// </summary>
        Func<object, object> _getValue;

        /// <summary>
        /// Delegate to set the property value.
        /// </summary>
        Action<object, object> _setValue;

        /// <summary>
        /// The owner component class.
        /// </summary>
        Type _componentType;

        /// <summary>
        /// The property value type.
        /// </summary>
        Type _propertyType;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DelegatePropertyDescriptor" /> class.
        /// </summary>
        /// <param name="name">The property name.</param>
        /// <param name="ownerType">Type of the owner class.</param>
        /// <param name="propertyType">Type of the property value.</param>
        /// <param name="getValueCallback">The getValue delegate.</param>
        /// <param name="setValueCallback">The setValue delegate (may be null!).</param>
        #region Documentation
        /// <seealso cref="System.ComponentModel.PropertyDescriptor(string, Attribute[])" />.
        #endregion Documentation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegatePropertyDescriptor(String name, Type ownerType, Type propertyType, Func<Object, Object> getValueCallback, Action<Object, Object> setValueCallback)
            : base(name, null)
        {
            // Null is passed as the attribute array to the base, so this descriptor carries no
            // attributes of its own. The getter is stored without a null check; a null getter only
            // fails later, when GetValue is called.
            _getValue = getValueCallback;
            // A null setter is allowed and is what makes the property read-only; IsReadOnly and
            // SetValue both depend on this field being null or not.
            _setValue = setValueCallback;
            // The owner type is stored as given and is not checked against the components later
            // passed to GetValue or SetValue.
            _componentType = ownerType;
            _propertyType = propertyType;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Returns whether resetting an object changes its value.
        /// </summary>
        /// <param name="component">The component to test for reset capability.</param>
        /// <returns>
        /// Always <c>false</c> because resetting is not allowed.
        /// </returns>
        #region Documentation
        /// <seealso cref="System.ComponentModel.PropertyDescriptor.CanResetValue(object)" />.
        #endregion Documentation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Boolean CanResetValue(Object component)
        {
            // Default implementation.

            return false;
        }

        /// <summary>
        /// Gets the <see cref="Type"/> of the component this property is bound to.
        /// </summary>
        /// <value>
        /// A <see cref="Type" /> that represents the type of component this property is bound to.
        /// </value>
        #region Documentation
        /// <seealso cref="System.ComponentModel.PropertyDescriptor.ComponentType" />.
        #endregion Documentation
        public override Type ComponentType
        {
            // Returns the owner type supplied at construction; it is not derived from any
            // component instance.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _componentType; }
        }

        /// <summary>
        /// Gets the current value of the property on a component.
        /// </summary>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        /// <returns>
        /// The value of a property for a given component.
        /// </returns>
        #region Documentation
        /// <seealso cref="System.ComponentModel.PropertyDescriptor.GetValue(object)" />.
        #endregion Documentation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Object GetValue(Object component)
        {
            // The component is passed to the callback unchanged, whether null or of another type,
            // so whatever the callback does with it, including throwing, reaches the binding
            // caller directly.
            return _getValue.Invoke(component);
        }

        /// <summary>
        /// Gets a value indicating whether this property is read-only.
        /// </summary>
        /// <value>
        /// <c>true</c> if the property is read-only; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// A property is read-only only when no setter method is specified.
        /// </remarks>
        #region Documentation
        /// <seealso cref="System.ComponentModel.PropertyDescriptor.IsReadOnly" />.
        #endregion Documentation
        public override Boolean IsReadOnly
        {
            // True exactly when no setter callback was supplied; there is no other way to mark the
            // property read-only.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _setValue == null; }
        }

        /// <summary>
        /// Gets the <see cref="Type" /> of the property.
        /// </summary>
        /// <value>
        /// A <see cref="Type" /> that represents the type of the property.
        /// </value>
        #region Documentation
        /// <seealso cref="System.ComponentModel.PropertyDescriptor.PropertyType" />.
        #endregion Documentation
        public override Type PropertyType
        {
            // Reports the type supplied at construction; the value the getter returns is never
            // checked against it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _propertyType; }
        }

        /// <summary>
        /// When overridden in a derived class, resets the value for this property of the component.
        /// </summary>
        /// <param name="component">The component with the property value that is to be reset to the default value.</param>
        /// <remarks>
        /// Resetting is not allowed.
        /// </remarks>
        #region Documentation
        /// <seealso cref="System.ComponentModel.PropertyDescriptor.ResetValue(object)" />.
        #endregion Documentation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ResetValue(Object component)
        {
            // Default implementation.
        }

        /// <summary>
        /// Sets the value of the component to a different value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="InvalidOperationException">If property is read-only.</exception>
        /// <remarks>
        /// You must invoke <see cref="GetValue(object)" /> after <see cref="SetValue(object, object)" />
        /// because the value of the property for the component might have changed.
        /// </remarks>
        #region Documentation
        /// <seealso cref="System.ComponentModel.PropertyDescriptor.SetValue(object, object)" />.
        #endregion Documentation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetValue(Object component, Object value)
        {
            // The callback is responsible for applying the value; no conversion to PropertyType is
            // done first. With no setter the call throws, matching IsReadOnly being true, so
            // binding code should check IsReadOnly before writing. OnValueChanged is not raised
            // here, so listeners added through AddValueChanged are not notified by this method.
            if (_setValue != null) _setValue.Invoke(component, value);
            else throw new InvalidOperationException();
        }

        /// <summary>
        /// Determines a value indicating whether the value of this property does need to be persisted in
        /// e.g. XML.
        /// </summary>
        /// <param name="component">The component with the property to be examined for persistence.</param>
        /// <returns>
        /// Always <c>false</c>.
        /// </returns>
        #region Documentation
        /// <seealso cref="System.ComponentModel.PropertyDescriptor.ShouldSerializeValue(object)" />.
        #endregion Documentation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Boolean ShouldSerializeValue(Object component)
        {
            // Returning false means designers and serializers treat the value as not needing to be
            // persisted, whatever it currently is.
            return false;
        }

        #endregion Methods
    }
}
