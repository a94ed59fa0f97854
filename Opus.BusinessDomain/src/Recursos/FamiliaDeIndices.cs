/*
 * Keyed, named grouping of indices linked to a ReferenciaDeIndices, whose identity for equality
 * and hashing is its numeric Oid alone.
 */
using System;

namespace Opus.BusinessDomain.Recursos
{
    public class FamiliaDeIndices : IDomainObject
    {
        private ReferenciaDeIndices referenciaDeIndices;

        public FamiliaDeIndices()
        {
        }

        public FamiliaDeIndices(
            string clave,
            ReferenciaDeIndices referencia) : this()
        {
            Clave = clave;
            Referencia = referencia;
        }

        public FamiliaDeIndices(
            string clave,
            string nombre,
            ReferenciaDeIndices referencia) : this()
        {
            Clave = clave;
            Nombre = nombre;
            Referencia = referencia;
        }

        public virtual int Oid { get; set; }
        public virtual string Clave { get; set; }
        public virtual string Nombre { get; set; }

        /// <summary>
        /// Joins key and name with " - ", so Clave A1 and Nombre Acero give "A1 - Acero".
        /// </summary>
        public virtual string ClaveNombre
        {
            get { return Clave + " - " + Nombre; }
        }

        public virtual ReferenciaDeIndices Referencia
        {
            get
            {
                return referenciaDeIndices;
            }
            set
            {
                referenciaDeIndices = value;
            }
        }

        /// <summary>
        /// Returns only Nombre, so the result is null when no name has been set.
        /// </summary>
        public override string ToString()
        {
            return Nombre;
        }

        /// <summary>
        /// Equality requires the exact same runtime type, so a subclass instance never equals a
        /// base instance, and then compares only Oid. Two objects that both still hold the default
        /// Oid of 0 therefore compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj == this)
            {
                return true;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            var familia = obj as FamiliaDeIndices;
            if (familia != null)
            {
                return (familia.Oid.Equals(Oid));
            }

            return false;
        }

        /// <summary>
        /// Hashes the same Oid that Equals compares, keeping the two consistent. Changing Oid while
        /// the object sits in a set or dictionary key would make it unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return Oid.GetHashCode();
        }
    }
}
