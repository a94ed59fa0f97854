/*
 * Stores a record's user-defined field values in two hashtables, one for persistent fields and one
 * for calculated fields, and sends each read or write to one of them by the field's IsPersistent
 * flag. All access goes through GetAdusCollection, which replaces a null table with an empty one,
 * so the Adus setter may leave null behind without breaking later calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalreRex.Commons.Data;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.BusinessDomain
{
    /// <summary>
    /// A record with user-defined fields: the stored ones (the data session's dynamic component
    /// Adus) in baseCustomProperties, the calculated ones in derivedCustomProperties, each keyed by
    /// its field name.
    /// </summary>
    public class Aduable : IAduable, ICustomPropertyStore
    {
        private Hashtable baseCustomProperties = new Hashtable();
        private Hashtable derivedCustomProperties = new Hashtable();

        Dictionary<string, Hashtable> customProperties = new Dictionary<string,Hashtable> ();

        public virtual Hashtable GetAdusCollection(string key)
        {
            
            // The map is rebuilt on each call so it holds any table swapped in through Adus since
            // the last call; any key but the two below makes the indexer throw
            // KeyNotFoundException.
            customProperties.Clear();
            if (baseCustomProperties == null)
                baseCustomProperties = new Hashtable();
            customProperties.Add("baseCustomProperties", baseCustomProperties);

            if (derivedCustomProperties == null)
                derivedCustomProperties = new Hashtable();
            customProperties.Add("derivedCustomProperties", derivedCustomProperties);

            return customProperties[key];
        }

        /// <summary>
        /// Adus: the stored fields' values, as the data session hands them in (any dictionary).
        /// </summary>
        [Reportable(false)]
        public virtual Object Adus
        {
            get { return baseCustomProperties; }
            // A Hashtable is kept as the same instance, any other IDictionary is copied into a new
            // Hashtable, and anything else, null included, stores null.
            set { baseCustomProperties = value as Hashtable ?? (value is IDictionary values ? new Hashtable(values) : null); }
        }

        public virtual object GetCustomPropertyValue(CustomPropertyInfo propertyInfo)
        {
            // A name with no entry returns null, as the Hashtable indexer does.
            return GetCustomProperties(propertyInfo)[propertyInfo.PropertyName];
        }

        public virtual bool SetCustomPropertyValue(CustomPropertyInfo propertyInfo, object value)
        {
            GetCustomProperties(propertyInfo)[propertyInfo.PropertyName] = value;
            return true;
        }

        public virtual void SetCustomPropertiesValues(IDictionary values)
        {
            // Existing keys are overwritten and keys absent from values are kept.
            foreach (DictionaryEntry value in values)
                GetAdusCollection("baseCustomProperties")[value.Key] = value.Value;
        }

        public virtual IDictionary GetCustomPropertiesValues()
        {
            // Returns the live table, so changes made to it change this record.
            return GetAdusCollection("baseCustomProperties");
        }

        private Hashtable GetCustomProperties(CustomPropertyInfo propertyInfo)
        {
            return GetAdusCollection(propertyInfo.IsPersistent ? "baseCustomProperties" : "derivedCustomProperties");
        }
    }
}
