/*
 * Routes PropertyDescriptor reads and writes for one custom property through components
 * implementing ICustomPropertyStore, keyed by this descriptor's CustomPropertyInfo. Other
 * components are ignored: reads yield null, and writes and resets do nothing.
 */
using System;
using System.ComponentModel;

namespace JalreRex.Commons.Data {
    /// <summary>
    /// Represents a descriptor for a custom property, extending the base class <see cref="PropertyDescriptor"/>.
    /// It allows getting, setting, and resetting the property value.
    /// </summary>
    public partial class CustomPropertyDescriptor : PropertyDescriptor {
        /// <summary>
        /// Always true, because a reset just stores null through ResetValue.
        /// </summary>
        public override bool CanResetValue(Object component) {
            return true;
        }

        public override Type ComponentType {
            get { return typeof(ICustomPropertyStore); }
        }

        public override Object GetValue(Object component) {
            var accessor = component as ICustomPropertyStore;

            if (accessor != null) {
                return accessor.GetCustomPropertyValue(this.CustomPropertyInfo);
            }

            return null;
        }

        public override bool IsReadOnly {
            get { return this.CustomPropertyInfo.IsReadOnly; }
        }

        public override Type PropertyType {
            get { return this.CustomPropertyInfo.PropertyType; }
        }

        public override void ResetValue(Object component) {
            var accessor = component as ICustomPropertyStore;

            if (accessor != null) {
                // A reset stores null but, unlike SetValue, raises no ValueChanged notification.
                accessor.SetCustomPropertyValue(this.CustomPropertyInfo, null);
            }
        }

        public override void SetValue(Object component, Object value) {
            var accessor = component as ICustomPropertyStore;

            if (accessor != null) {
                accessor.SetCustomPropertyValue(this.CustomPropertyInfo, value);

                // Listeners are notified only after the store has taken the value, and only for
                // ICustomPropertyStore components.
                this.OnValueChanged(component, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Always false, so the value is never flagged as needing serialization.
        /// </summary>
        public override bool ShouldSerializeValue(Object component) {
            return false;
        }
    }
}
