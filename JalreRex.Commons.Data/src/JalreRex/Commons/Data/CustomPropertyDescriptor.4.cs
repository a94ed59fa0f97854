/*
 * Routes a descriptor's reads and writes through a component's ICustomPropertyStore, keyed by
 * PropertyInfo. Components without that store read as null and ignore writes and resets.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace JalreRex.Commons.Data
{
	/// <summary>
	/// Property "bag" descriptors.
	/// </summary>
	public partial class CustomPropertyDescriptor : PropertyDescriptor
	{
		/// <inheritdoc/>
		public override bool CanResetValue(object component) => true;

		/// <inheritdoc/>
		public override Type ComponentType
		{
			get => typeof(CustomPropertyDescriptor);
		}

		/// <inheritdoc/>
		public override object GetValue(object component)
		{
			// A component that is not a store yields null rather than throwing.
			return (component is ICustomPropertyStore pBag) ? pBag.GetCustomPropertyValue(PropertyInfo) : null;
		}

		/// <inheritdoc/>
		public override bool IsReadOnly => PropertyInfo.IsReadOnly;

		/// <inheritdoc/>
		public override Type PropertyType => PropertyInfo.PropertyType;

		/// <inheritdoc/>
		public override void ResetValue(object component)
		{
			// Resetting stores null and, unlike SetValue, raises no ValueChanged event.
			if (component is ICustomPropertyStore pBag)
			{
				// First reset value.
				pBag.SetCustomPropertyValue(PropertyInfo, null);
			}
		}

		/// <inheritdoc/>
		public override void SetValue(object component, object value)
		{
			// The value is stored before OnValueChanged runs, so observers that read it back see
			// the new value.
			if (component is ICustomPropertyStore pBag)
			{
				// First set value.
				pBag.SetCustomPropertyValue(PropertyInfo, value);

				// Now notify observers.
				OnValueChanged(component, EventArgs.Empty);
			}
		}

		/// <inheritdoc/>
		public override bool ShouldSerializeValue(object component) => false;
	}
}
