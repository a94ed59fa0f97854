/*
 * Redirects the formatter's type resolution. Both Sobrecosto type names resolve to
 * SobrecostoBridge, TipoDeSobrecosto resolves to the local enum, and every other name resolves to
 * List<SobrecostoBridge>.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Opus.Modulo1.DatabaseUpdate
{
    internal sealed class SobrecostoDeserializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // assemblyName is never consulted, and typeName alone picks the result.
            if (typeName == "Opus.BusinessDomain.Presupuesto.Sobrecosto" || typeName == "Opus.BusinessDomain.Presupuesto.ISobrecosto")
            {
                return typeof(SobrecostoBridge);
            }
            else if (typeName == "Opus.BusinessDomain.Presupuesto.TipoDeSobrecosto")
            {
                return typeof(TipoDeSobrecosto);
            }
            else
            {
                return typeof(List<SobrecostoBridge>);
            }
        }
    }
}
