/*
 * Exposes one custom property of an ICustomPropertyStore to component-model consumers by passing
 * reads and writes to the store's GetCustomPropertyValue and SetCustomPropertyValue, keyed by
 * PropertyInfo. A component that does not implement the store reads as null and ignores writes and
 * resets. Only SetValue raises the value-changed notification.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace JalreRex.Commons.Data {
    #region CustomPropertyDescriptor

    public partial class CustomPropertyDescriptor : PropertyDescriptor {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanResetValue(object component) {
            // Reset is always offered, because ResetValue can clear any value by storing null.
            return true;
        }

        /// <summary>
        /// The descriptor applies only to components that implement ICustomPropertyStore.
        /// </summary>
        public override Type ComponentType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return typeof(ICustomPropertyStore); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object GetValue(object component) {
            ICustomPropertyStore propertyStore = component as ICustomPropertyStore;

            // Any other component, including null, yields null instead of throwing.
            if (propertyStore != null) {
                return propertyStore.GetCustomPropertyValue(this.PropertyInfo);
            } else {
                return null;
            }
        }

        public override bool IsReadOnly {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.PropertyInfo.IsReadOnly; }
        }

        public override Type PropertyType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.PropertyInfo.PropertyType; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ResetValue(object component) {
            #region Reset the value of the property
            ICustomPropertyStore propertyStore = component as ICustomPropertyStore;

            if (propertyStore != null) {
                // Reset stores null rather than a type default, and unlike SetValue it raises no
                // change notification.
                propertyStore.SetCustomPropertyValue(this.PropertyInfo, null);
            }
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetValue(object component, object value) {
            #region Set the value of the property
            ICustomPropertyStore propertyStore = component as ICustomPropertyStore;

            if (propertyStore != null) {
                propertyStore.SetCustomPropertyValue(this.PropertyInfo, value);

                #region Notify our owner that our value has changed
                // Raised only after the store has taken the write, so listeners read the new
                // value.
                this.OnValueChanged(component, EventArgs.Empty);
                #endregion
            }
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ShouldSerializeValue(object component) {
            // Always false, so designers never persist this value.
            return false;
        }
    }
    #endregion
}
