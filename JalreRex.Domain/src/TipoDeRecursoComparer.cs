namespace JalreRex.Domain
{
    using System.Collections.Generic;

    /// <summary>
    /// Clase para ordenar los <see cref="JalreRex.Domain.TipoRecurso"/>.
    /// </summary>
    public class TipoDeRecursoComparer : IComparer<TipoRecurso>
    {
        /// <summary>
        /// Método de comparación entre <see cref="JalreRex.Domain.TipoRecurso"/>.
        /// </summary>
        /// <param name="x">Primer <see cref="JalreRex.Domain.TipoRecurso"/> a comparar.</param>
        /// <param name="y">Segundo <see cref="JalreRex.Domain.TipoRecurso"/> a comparar.</param>
        /// <returns>Entero con el resultado de la comparación.</returns>
        public int Compare(TipoRecurso x, TipoRecurso y)
        {
            // Orders by the enum's stored number, ascending.
            return ((int)x).CompareTo((int)y);
        }
    }
}
