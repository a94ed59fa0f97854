/*
 * Exposes one custom property as a PropertyDescriptor: reads and writes go to an
 * ICustomPropertyStore component, keyed by customPropertyInfo. Components that are not stores read
 * as null, and writes to them do nothing.
 */
using System;
using System.ComponentModel;

namespace JalreRex.Commons.Data
{
    public partial class CustomPropertyDescriptor : PropertyDescriptor
    {

        public override bool CanResetValue(object component)
        {
            // Reset is always offered. ResetValue clears the value by storing null.
            return true;
        }

        public override Type ComponentType => typeof(ICustomPropertyStore);

        public override object GetValue(object component)
        {
            if (component is ICustomPropertyStore customPropertyStore)
            {
                return customPropertyStore.GetCustomPropertyValue(customPropertyInfo);
            }

            return null;
        }

        public override bool IsReadOnly => customPropertyInfo.IsReadOnly;

        public override Type PropertyType => customPropertyInfo.PropertyType;

        public override void ResetValue(object component)
        {
            if (component is ICustomPropertyStore customPropertyStore)
            {
                customPropertyStore.SetCustomPropertyValue(customPropertyInfo, null);
            }
        }

        public override void SetValue(object component, object value)
        {
            if (component is ICustomPropertyStore customPropertyStore)
            {
                customPropertyStore.SetCustomPropertyValue(customPropertyInfo, value);
                // Listeners are notified after the store has taken the value, so handlers that
                // read it back see the new value.
                OnValueChanged(component, EventArgs.Empty);
            }
        }

        public override bool ShouldSerializeValue(object component)
        {
            // False reports the value as never needing to be persisted, whatever it holds.
            return false;
        }
    }
}
