using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;

namespace JalreRex.Commons.Data
{
	/// <summary>
	/// Base class for business objects that manages the object identifier.
	/// </summary>
	public abstract partial class BaseBusinessObject: IBusinessObject, ICustomTypeDescriptor, ICustomPropertyStore
	{
		/// <summary>
		/// Object identifier.
		/// </summary>
		private int _oid;

		/// <summary>
		/// Custom type information.
		/// </summary>
		private CustomTypeInfo _customTypeInfo;

		/// <summary>
		/// Empty constructor.
		/// </summary>
		protected BaseBusinessObject()
		{
			InitializeOid();
		}

		/// <summary>
		/// Constructor to be used by subclasses.
		/// </summary>
		/// <param name="customTypeInfo"></param>
		protected BaseBusinessObject(CustomTypeInfo customTypeInfo)
		{
			InitializeOid();
			_customTypeInfo = customTypeInfo;
		}

		/// <summary>
		/// Starts the object without an identifier.
		/// </summary>
		private void InitializeOid()
		{
			_oid = 0;
		}

		/// <summary>
		/// Managed properties store.
		/// </summary>
		private IDictionary _customPropertyStore;
		/// <summary>
		/// Reading this creates the store as a side effect, so checking it is enough to enable the
		/// store.
		/// </summary>
		protected bool HasCustomPropertyStore
		{
			get
			{
				return CustomPropertyStore != null;
			}
		}
		protected IDictionary CustomPropertyStore
		{
			get
			{
				// The store is created on first access, and only when type info was supplied.
				// Objects built with the empty constructor always report no store.
				if ((_customTypeInfo != null) && (_customPropertyStore == null))
				{
					_customPropertyStore = new HybridDictionary();
				}

				return _customPropertyStore;
			}
		}

		/// <summary>
		/// Object identifier.
		/// </summary>
		public virtual int Oid
		{
			get
			{
				return _oid;
			}

			set
			{
				_oid = value;
			}
		}

		/// <summary>
		/// Initializes the object.
		/// </summary>
		public virtual void InitializeObject()
		{
			// This goes through the virtual setter, so overrides of Oid see the reset.
			this.Oid = 0;
		}

		/// <summary>
		/// Custom attribute collection.
		/// </summary>
		/// <returns></returns>
		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		/// <summary>
		/// Component class name.
		/// </summary>
		/// <returns></returns>
		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		/// <summary>
		/// Component name.
		/// </summary>
		/// <returns></returns>
		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		/// <summary>
		/// Type converter.
		/// </summary>
		/// <returns></returns>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		/// <summary>
		/// Default event descriptor.
		/// </summary>
		/// <returns></returns>
		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		/// <summary>
		/// Default property descriptor.
		/// </summary>
		/// <returns></returns>
		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		/// <summary>
		/// Editor for the specified type.
		/// </summary>
		/// <param name="editorBaseType"></param>
		/// <returns></returns>
		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		/// <summary>
		/// Event descriptor collection.
		/// </summary>
		/// <param name="attributes"></param>
		/// <returns></returns>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		/// <summary>
		/// Event descriptor collection.
		/// </summary>
		/// <returns></returns>
		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		/// <summary>
		/// Property descriptor collection.
		/// </summary>
		/// <param name="attributes"></param>
		/// <returns></returns>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc;

			pdc = new PropertyDescriptorCollection(null);

			// Passing true skips this object's own ICustomTypeDescriptor, which would otherwise
			// call back into this method without end. The results are copied into a new collection
			// so the custom descriptors can be added after them.
			foreach(PropertyDescriptor d in TypeDescriptor.GetProperties(this, attributes, true))
			{
				pdc.Add(d);
			}

			if (HasCustomPropertyStore)
			{
				CustomPropertyInfo[] infos;
				CustomPropertyDescriptor cpd;

				// A store exists only when _customTypeInfo is set, so this is not null here.
				infos = _customTypeInfo.GetCustomProperties();
				for (int i=0; i<infos.Length; i++)
				{
					cpd = new CustomPropertyDescriptor(infos[i]);
					pdc.Add(cpd);
				}
			}

			return pdc;
		}

		/// <summary>
		/// Property descriptor collection.
		/// </summary>
		/// <returns></returns>
		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		/// <summary>
		/// Property owner.
		/// </summary>
		/// <param name="pd"></param>
		/// <returns></returns>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		/// <summary>
		/// Gets a custom property value.
		/// </summary>
		/// <param name="propertyInfo"></param>
		/// <returns></returns>
		object ICustomPropertyStore.GetCustomPropertyValue(CustomPropertyInfo propertyInfo)
		{
			return GetCustomPropertyValue(propertyInfo);
		}

		private object GetCustomPropertyValue(CustomPropertyInfo propertyInfo)
		{
			object propertyValue = null;

			if (HasCustomPropertyStore)
			{
				// A missing key gives null, so an unset property and one set to null read the
				// same.
				propertyValue = CustomPropertyStore[propertyInfo.PropertyName];
			}

			return propertyValue;
		}

		/// <summary>
		/// Sets a custom property value.
		/// </summary>
		/// <param name="propertyInfo"></param>
		/// <param name="value"></param>
		bool ICustomPropertyStore.SetCustomPropertyValue(CustomPropertyInfo propertyInfo, object value)
		{
			return SetCustomPropertyValue(propertyInfo, value);
		}

		private bool SetCustomPropertyValue(CustomPropertyInfo propertyInfo, object value)
		{
			// Null means remove. This returns true even when the key was not stored, but false
			// when there is no store.
			if (value == null)
			{
				if (HasCustomPropertyStore)
				{
					CustomPropertyStore.Remove(propertyInfo.PropertyName);
					return true;
				}
			}
			else if (HasCustomPropertyStore)
			{
				//only set if different from previous value.
				if (!IsEqualValue(CustomPropertyStore[propertyInfo.PropertyName], value))
				{
					CustomPropertyStore[propertyInfo.PropertyName] = value;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Sets the entire collection of custom managed properties at once.
		/// </summary>
		/// <param name="propertiesValues"></param>
		void ICustomPropertyStore.SetCustomPropertiesValues(IDictionary propertiesValues)
		{
			SetCustomPropertiesValues(propertiesValues);
		}

		private void SetCustomPropertiesValues(IDictionary propertiesValues)
		{
			if (HasCustomPropertyStore && (propertiesValues != null))
			{
				foreach(DictionaryEntry entry in propertiesValues)
				{
					// Add throws when a key is already stored, so none of the given keys may
					// already be present.
					CustomPropertyStore.Add(entry.Key, entry.Value);
				}
			}
		}

		/// <summary>
		/// Gets all managed custom properties values at once.
		/// </summary>
		/// <returns></returns>
		IDictionary ICustomPropertyStore.GetCustomPropertiesValues()
		{
			// This returns the live store rather than a copy, and null when there is no type info.
			return CustomPropertyStore;
		}

		/// <summary>
		/// Checks to see if two objects are identical.
		/// Useful for comparing different objects before updating them in storage.
		/// </summary>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <returns></returns>
		internal static bool IsEqualValue(object first, object second)
		{
			if (object.ReferenceEquals(first, second))
			{
				//same instances/reference, same values
				return true;
			}

			// object.Equals on boxed values also compares their types, so a boxed 1 (int) and 1L
			// (long) are not equal.
			if ((first is ValueType) && (second is ValueType))
			{
				//boxed values are compared by value
				return object.Equals(first, second);
			}

			if ((first is string) && (second is string))
			{
				//comparing two string instances using the default euqals operator will
				//compare values
				return first.Equals(second);
			}

			// Any other pair, including null against non-null, counts as different. Other
			// reference types are equal only when they are the same instance.
			return false;
		}
	}
}
