using System;
using System.Collections;
using System.Collections.Generic;
using JalreRex.Commons.Data;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.BusinessDomain
{
    public class Aduable : IAduable
    {
        private Hashtable baseCustomProperties = new Hashtable();
        private Hashtable derivedCustomProperties = new Hashtable();

        Dictionary<string, Hashtable> customProperties = new Dictionary<string,Hashtable> ();

        /// <summary>
        /// The dictionary is rebuilt on every call. Clear must come first because Add throws on a
        /// key already present. A null table is replaced with an empty one, so the result is never
        /// null. Only the two keys below exist; any other key throws KeyNotFoundException.
        /// </summary>
        public virtual Hashtable GetAdusCollection(string key)
        {
            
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
        /// Adus
        /// </summary>
        [Reportable(false)]
        public virtual Object Adus { get; set; }
    }
}
