using System;

namespace Opus.BusinessDomain
{
    /// <summary>
    /// Bounds are compared only through IComparable. The constructors do not check that Inferior is
    /// at most Superior, and the default constructor leaves both at default(T).
    /// </summary>
    public class Rango<T> where
        T : IComparable
    {
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public Rango()
        {}

        /// <summary>
        /// Constructor con parámetros
        /// </summary>
        /// <param name="inferior">limite inferior del intervalo</param>
        /// <param name="superior">limite superior del intervalo</param>
        public Rango(T inferior, T superior)
        {
            Inferior = inferior;
            Superior = superior;
        }

        /// <summary>
        /// Constructor copia
        /// </summary>
        /// <param name="rango">Rango que se copiará</param>
        public Rango(Rango<T> rango)
        {
            Inferior = rango.Inferior;
            Superior = rango.Superior;
        }

        #region Propiedades

        public T Inferior { get; set; }
        public T Superior { get; set; }

        #endregion Propiedades

        #region Métodos

        /// <summary>
        /// Determina si un valor está contenido dentro del intervalo de 
        /// este objeto considerando los extremos como parte del mismo.
        /// </summary>
        /// <param name="valor">Valor que se busca en el intervalo</param>
        /// <returns>Devuelve true cuando el valor se encuentra dentro del intervalo, de lo contrario
        /// devuelve false</returns>
        public bool ContieneValor(T valor)
        {

            // Both ends count as inside. When Inferior is greater than Superior, no value is
            // contained. A null valor throws NullReferenceException.
            var compInferior = valor.CompareTo(Inferior);
            var compSuperior = valor.CompareTo(Superior);

            return (compInferior >= 0 && compSuperior <= 0);
        }

        #endregion Métodos

        ///<summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// Two range is equal if both the inferior and superior limits are the same
        ///</summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
                return false;

            // If parameter is self return true.
            if (obj == this)
                return true;

            // If run-time types are not exactly the same, return false.
            if (GetType() != obj.GetType())
                return false;

            // Return true if the fields match:
            Rango<T> auxiliar = obj as Rango<T>;
            if (auxiliar == null)
                return false;

            // Equality uses CompareTo rather than Equals on the bounds, so two ranges are equal
            // when each pair of bounds compares as 0.
            if (Inferior.CompareTo(auxiliar.Inferior) == 0 && Superior.CompareTo(auxiliar.Superior) == 0)
                return true;

            return false;
        }

        ///<summary>
        /// Serves as a hash function for a particular type.
        ///</summary>
        public override int GetHashCode()
        {
            // XOR makes swapped bounds hash alike, e.g. (1,2) and (2,1), and gives 0 whenever both
            // bounds hash alike, e.g. (5,5). A null bound throws.
            return (Inferior.GetHashCode() ^ Superior.GetHashCode());
        }
    }
}
