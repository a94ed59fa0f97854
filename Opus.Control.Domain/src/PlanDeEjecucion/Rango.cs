using System;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    /// <summary>
    /// Tipo generico para definir un rango, e.g. definir un rango de fecha sin salida a archivo de configuración
    /// </summary>
    /// <typeparam name="T">Tipo a utilizar por el rango</typeparam>
    public class Rango<T> where T : IComparable
    {
        /// <summary>
        /// La cota inferior del rango
        /// </summary>
        public T Inferior {get; set;}

        /// <summary>
        /// La cota superior del rango
        /// </summary>
        public T Superior { get; set; }

        /// <summary>
        /// Determina si un valor está dentro del rango de un rango
        /// </summary>
        /// <param name="valor">Valor a determinar si está contenido en el rango</param>
        /// <returns>Si el valor esta contenido dentro del rango</returns>
        public bool ContieneValor(T valor)
        {
            // Both bounds are inclusive: with Inferior 1 and Superior 10, values 1 and 10 are
            // contained and 11 is not.
            var inferior = valor.CompareTo(Inferior);
            var superior = valor.CompareTo(Superior);
            // No check that Inferior is not above Superior; an inverted range contains no value.
            return inferior >= 0 && superior <= 0;
        }

        /// <summary>
        /// Devuelve si un objeto es igual a este
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Exact type match means a derived range never equals a base Rango<T> with the same
            // bounds.
            if (GetType() != obj.GetType())
            {
                return false;
            }
            var rangoComparado = obj as Rango<T>;
            if (null == rangoComparado)
            {
                return false;
            }
            // Equality compares bounds with CompareTo, so a null Inferior or Superior throws
            // instead of returning false.
            if (Inferior.CompareTo(rangoComparado.Inferior) == 0)
            {
                return Superior.CompareTo(rangoComparado.Superior) == 0;
            }
            return false;
        }

        /// <summary>
        /// Devuelve el hash code de este objeto
        /// </summary>
        public override int GetHashCode()
        {
            // XOR is symmetric, so ranges 1..5 and 5..1 share a hash code; this only costs
            // collisions, not correctness.
            return Inferior.GetHashCode() ^ Superior.GetHashCode();
        }
    }
}
