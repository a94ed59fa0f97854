using JalreRex.Data;
using JalreRex.Domain;


namespace Opus.Control.Aplicacion.Services.EstructuraDeCostos
{
    using NHibernate;
    using NHibernate.Linq;

    ///<summary>
    /// Genera las claves para las diferentes estructuras de manejo de costos
    ///</summary>
    public static class ConstructorClaveEstructura
    {
        /// <summary>
		/// Construye la clave de una estructura de un tipo en particular
		/// </summary>
        /// <typeparam name="T">Tipo que tendra la estructura, debe implementar ITreeEntity</typeparam>
        /// <param name="context">Contexto de base de datos donde se ejecutara la accion</param>
        /// <param name="idEstructura">Id de la estructura</param>
        /// <returns>la clave del modulo dependiendo del id</returns>
        public static string Construye<T>(ProjectDataContext context, int idEstructura) where T : class, ITreeEntity
        {
            var session = context.Session;

            T objeto;

            // Load may return a lazy proxy without querying, so a missing id fails only when Clave
            // is first read.
            objeto = session.Load<T>(idEstructura);

            var resultado = objeto.Clave;

            // Parent keys are added in front, joined by "-", all the way up to the root. For
            // example, root "A" with child "B" and grandchild "C" gives "A-B-C". A cycle in Padre
            // would loop forever.
            while (objeto.Padre != null)
            {
                // The cast assumes every parent is of the same type T and throws
                // InvalidCastException if it is not.
                var padre = (T)objeto.Padre;

                resultado = padre.Clave + "-" + resultado;

                objeto = padre;
            }

            return resultado;
        }
    }
}
