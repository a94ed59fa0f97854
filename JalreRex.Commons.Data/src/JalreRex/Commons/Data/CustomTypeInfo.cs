/*
 * Holds the custom properties of a type, keyed by property name. CreateCustomProperty checks its
 * input and builds a CustomPropertyInfo, whose constructor calls back into AddProperty, so
 * creation and registration happen in one step. Lookups return null or an array copy rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons.Data.Resources;

namespace JalreRex.Commons.Data
{
    public class CustomTypeInfo
    {
        private readonly Dictionary<string, CustomPropertyInfo> properties;

        public virtual void AddProperty(CustomPropertyInfo newProperty)
        {
            // First registration wins: a duplicate name is ignored without error. For example,
            // creating "Total" twice keeps the first object, and the second one is returned but
            // not stored.
            if (!this.properties.ContainsKey(newProperty.PropertyName))
                this.properties.Add(newProperty.PropertyName, newProperty);
        }

        public virtual CustomPropertyInfo GetCustomProperty(string propertyName)
        {
            if (this.properties.ContainsKey(propertyName))
                return this.properties[propertyName];
            return null;
        }

        public virtual CustomPropertyInfo[] GetCustomProperties()
        {
            return this.properties.Values.ToArray();
        }

        public virtual CustomPropertyInfo CreateCustomProperty(string propertyName, Type propertyType,
                                                               string entityName, string name, string formula,
                                                               bool isPersistent, Attribute[] attributes)
        {
            // Both an empty name and a null type raise ArgumentNullException.
            if (string.IsNullOrEmpty(propertyName) || propertyType == null)
                throw new ArgumentNullException(LibResStrings.InvalidParameter("propertyName"));

            return new CustomPropertyInfo(this, propertyName, name, propertyType, entityName, formula, isPersistent);
        }

        public CustomTypeInfo()
        {
            this.properties = new Dictionary<string, CustomPropertyInfo>();
        }
    }
}
