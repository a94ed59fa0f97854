using System.Collections.Generic;

namespace Opus.BusinessDomain.Commons
{
    /// <summary>
    /// Joins lists of model objects.
    /// </summary>
    public static class MapModelTool
    {
        /// <summary>Adds to destino each item of origen it does not hold yet, and returns destino.</summary>
        public static IList<T> AddRange<T>(IList<T> origen, IList<T> destino)
        {
            foreach (var item in origen)
            {
                if (!destino.Contains(item))
                {
                    destino.Add(item);
                }
            }
            return destino;
        }
    }
}
