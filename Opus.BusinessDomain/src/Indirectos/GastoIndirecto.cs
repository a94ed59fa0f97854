/*
 * Models a leaf cost item with no children: the tree-editing members throw NotSupportedException,
 * and enumeration yields nothing through the inherited empty enumerator.
 */
using System.Collections.Generic;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.BusinessDomain.Indirectos
{
    public class GastoIndirecto : Indirecto
    {
        public GastoIndirecto()
        {
            Tipo = TipoDeAplicacion.Ninguna;
        }

        /// <summary>
        /// This is a TipoDeAplicacion, separate from the base class's TipoDeIndirecto Tipo, which
        /// still answers through an Indirecto reference.
        /// </summary>
        public virtual TipoDeAplicacion Tipo { get; set; }

        public override void Add(Indirecto indirecto)
        {
            throw new System.NotSupportedException();
        }

        public override void Remove(Indirecto indirecto)
        {
            throw new System.NotSupportedException();
        }

        public override Indirecto GetChild(int indirectoOid)
        {
            throw new System.NotSupportedException();
        }

        public override IEnumerable<Indirecto> GetEnumComponentes()
        {
            return null;
        }

    }
}
