/*
 * Describes a unit of measure by a text key and a type. It maps many spellings of hour-based and
 * day-based keys onto the single codes "H" and "J". Two CompareTo overloads behave differently:
 * the typed one reports only equal or not equal, and the object one gives an ordinal ordering of
 * the keys.
 */
using System;

namespace Opus.Control.Domain.Recursos
{
    public class UnidadMedida : IComparable
    {
        private string claveUnidad;
        private TipoUnidadMedida tipoUnidad;

        public UnidadMedida()
        { }

        public UnidadMedida(TipoUnidadMedida tipo, string clave)
        {
            claveUnidad = clave;
            tipoUnidad = tipo;
        }

        public virtual string Clave
        {
            get { return claveUnidad; }
            set { claveUnidad = value; }
        }

        public virtual TipoUnidadMedida Tipo
        {
            get { return tipoUnidad; }
            set { tipoUnidad = value; }
        }

        /// <summary>
        /// Upper-cases the key, then matches it against hour spellings (result "H") and day or
        /// shift spellings (result "J"); anything else yields an empty string. For example, "hrs"
        /// becomes "HRS" and then "H", "jornada" gives "J", and "m3" gives "". A null key throws
        /// NullReferenceException at ToUpper.
        /// </summary>
        public string ObtieneUnidadDelRecurso()
        {
            string unidad = claveUnidad;
            switch(unidad.ToUpper())
            {
                case "H":
                case "HR":
                case "HORA":
                case "HR/HOMBRE":
                case "HRS/HOMBRE":
                case "HORAS/HOMBRE":
                case "HORAS":
                case "HRS":
                case "HH":
                    unidad = "H";
                    break;
                case "JOR":
                case "DIA":
                case "DÍA":
                case "DIAS":
                case "DÍAS":
                case "JORNADA":
                case "JORNADAS":
                    unidad = "J";
                    break;
                default:
                    unidad = String.Empty;
                    break;
            }
            return unidad;
        }

        /// <summary>
        /// Returns 1 whenever the keys differ and 0 when they match, never -1. It only tests
        /// equality and cannot sort units.
        /// </summary>
        public int CompareTo(UnidadMedida other)
        {
            if(other.Clave != Clave)
            {
                return 1;
            }
            return 0;
        }

        public override string ToString()
        {
            return claveUnidad;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not a UnidadMedida, and a
        /// null argument fails when its Clave is read. A null key sorts before any non-null key
        /// under the ordinal comparison.
        /// </summary>
        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(Clave, ((UnidadMedida)obj).Clave);
        }
    }
}
