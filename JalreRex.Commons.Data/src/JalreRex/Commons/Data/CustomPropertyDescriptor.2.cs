/*
 * Exposes one custom property of an ICustomPropertyStore through the ComponentModel descriptor
 * API, forwarding every read and write to the store keyed by CustomPropertyInfo.
 */
namespace JalreRex.Commons.Data
{
    using System;
    using System.ComponentModel;

    public partial class CustomPropertyDescriptor : PropertyDescriptor
    {
        #region [  PROPERTIES  ]

        public override Type ComponentType => typeof(ICustomPropertyStore);

        public override bool IsReadOnly => CustomPropertyInfo.IsReadOnly;

        public override Type PropertyType => CustomPropertyInfo.PropertyType;

        #endregion [  PROPERTIES  ]

        #region [  METHODS  ]

        public override bool CanResetValue(object component) => true;

        /// <summary>
        /// Components that are not stores yield null rather than throwing.
        /// </summary>
        public override object GetValue(object component) => (component as ICustomPropertyStore)?.GetCustomPropertyValue(CustomPropertyInfo);

        public override void ResetValue(object component)
        {
            if (component is ICustomPropertyStore store)
            {
                // Reset stores null and, unlike SetValue, raises no change notification.
                store.SetCustomPropertyValue(CustomPropertyInfo, null);
            }
        }

        public override void SetValue(object component, object value)
        {
            if (component is ICustomPropertyStore store)
            {
                store.SetCustomPropertyValue(CustomPropertyInfo, value);

                // Listeners are notified only after the store has taken the value, and never for
                // non-store components.
                OnValueChanged(component, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Always false, so these values are never reported as needing serialization.
        /// </summary>
        public override bool ShouldSerializeValue(object component) => false;

        #endregion [  METHODS  ]
    }
}
