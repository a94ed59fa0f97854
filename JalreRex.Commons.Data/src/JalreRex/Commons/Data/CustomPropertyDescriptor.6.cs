using System;
using System.ComponentModel;

namespace JalreRex.Commons.Data
{
    /// <summary>
    /// Implementation of <see cref="System.ComponentModel.PropertyDescriptor"/> defines property of <see cref="ICustomPropertyStore"/>.
    /// </summary>
    public partial class CustomPropertyDescriptor : PropertyDescriptor
    {
        private readonly CustomPropertyInfo customPropertyInfo;

        /// <summary>
        /// Describes the custom property <paramref name="customPropertyInfo"/> under its property name.
        /// </summary>
        /// <param name="customPropertyInfo">The custom property this descriptor reads and writes.</param>
        public CustomPropertyDescriptor(CustomPropertyInfo customPropertyInfo)
            : base(customPropertyInfo.PropertyName, null)
        {
            this.customPropertyInfo = customPropertyInfo;
        }

        /// <summary>
        /// Gets the custom property this descriptor stands for.
        /// </summary>
        public CustomPropertyInfo Component
        {
            get { return this.customPropertyInfo; }
        }

        /// <summary>
        /// Gets a value indicating whether reset operations for the property is supported.
        /// </summary>
        /// <param name="component">Copmonent that requests the opertaion.</param>
        /// <returns>This property always returns <code>true</code>.</returns>
        /// <seealso cref="PropertyDescriptor.CanResetValue"/>
        public override bool CanResetValue(object component)
        {
            // Always true so property editors offer Reset for every component, which then clears
            // the value through ResetValue.
            return true;
        }

        /// <summary>
        /// Gets the type of the component this property is bound to.
        /// </summary>
        /// <value><see cref="JalreRex.Commons.Data.ICustomPropertyStore"/> implementors.</value>
        /// <seealso cref="PropertyDescriptor.ComponentType"/>
        public override Type ComponentType
        {
            get
            {
                // Reports the interface rather than a concrete class, so the descriptor applies to
                // any implementor.
                return typeof(ICustomPropertyStore);
            }
        }

        /// <summary>
        /// Gets the current value of the property of <code>component</code>
        /// </summary>
        /// <param name="component">The component whose property value to get a value for</param>
        /// <returns>The property value of <code>component</code>.</returns>
        /// <seealso cref="PropertyDescriptor.GetValue"/>
        public override object GetValue(object component)
        {
            var store = component as ICustomPropertyStore;
            // Components that are not stores yield null instead of throwing.
            return store != null ? store.GetCustomPropertyValue(Component) : null;
        }

        /// <summary>
        /// Gets a value indicating whether this property is read-only.
        /// </summary>
        /// <value>True if the property is read-only; otherwise, false.</value>
        /// <seealso cref="PropertyDescriptor.IsReadOnly"/>
        public override bool IsReadOnly
        {
            get
            {
                // Read-only state and type come from Component, so every store shares them for
                // this property.
                return Component.IsReadOnly;
            }
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>A <code>System.Type</code> that represents the type of the property.</value>
        /// <seealso cref="PropertyDescriptor.PropertyType"/>
        public override Type PropertyType
        {
            get
            {
                return Component.PropertyType;
            }
        }

        /// <summary>
        /// Resets the value for this property of given component by clearing it.
        /// </summary>
        /// <param name="component">The component whose value to get a reset value for.</param>
        /// <seealso cref="PropertyDescriptor.ResetValue"/>
        public override void ResetValue(object component)
        {
            var store = component as ICustomPropertyStore;
            if (store != null)
            {
                // Clearing writes null through the same store call SetValue uses; non-store
                // components are left untouched.
                store.SetCustomPropertyValue(Component, null);
            }
        }

        /// <summary>
        /// Sets <paramref name="value" /> as the value of <paramref name="component" />.
        /// </summary>
        /// <param name="component">The component to set the value of.</param>
        /// <param name="value">A new value to set.</param>
        /// <seealso cref="PropertyDescriptor.SetValue"/>
        public override void SetValue(object component, object value)
        {
            var store = component as ICustomPropertyStore;
            if (store != null)
            {
                store.SetCustomPropertyValue(Component, value);
                // Watchers are told only after the store has taken the value, so a handler reading
                // it sees the new one. Non-store components get neither a write nor an event.
                OnValueChanged(component, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Determines whether the value of this property needs to be persisted.
        /// </summary>
        /// <param name="component">The component to investigate persistence for.</param>
        /// <returns>This method always returns <c>false</c>.</returns>
        public override bool ShouldSerializeValue(object component)
        {
            // False keeps serializers from persisting this value.
            return false;
        }
    }
}
