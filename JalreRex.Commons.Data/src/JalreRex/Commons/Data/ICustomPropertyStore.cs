/*
 * Declares read and write access to custom property values, either one at a time through a
 * CustomPropertyInfo descriptor or all at once through an IDictionary.
 */
using System.Collections;

namespace JalreRex.Commons.Data
{
	public interface ICustomPropertyStore
	{
		object GetCustomPropertyValue(CustomPropertyInfo propertyInfo);

		bool SetCustomPropertyValue(CustomPropertyInfo propertyInfo, object value);

		void SetCustomPropertiesValues(IDictionary values);

		IDictionary GetCustomPropertiesValues();
	}
}
