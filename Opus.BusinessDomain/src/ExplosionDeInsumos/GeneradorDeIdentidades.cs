using System;
using System.Collections.Generic;
using JalreRex.Commons.Data;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    /// <summary>
    /// Esta clase permite generar ids consecutivos
    /// para múltiples tipos, llevando un contador por cada tipo.
    /// </summary>
    public class GeneradorDeIdentidades
    {
        /// <summary>
        /// Keeps one counter per type; ids start at 1 for each type and increase by one on every
        /// call. This counter is not thread-safe.
        /// </summary>
        private Dictionary<Type,int> identidades = new Dictionary<Type, int>();

        public int GeneraIdentidad(Type type)
        {
            // The first request for a type returns 1; every later request for that type returns
            // the previous value plus 1.
            if (identidades.ContainsKey(type))
                identidades[type]++;
            else
                identidades.Add(type,1);
            return identidades[type];
        }

    }
}
