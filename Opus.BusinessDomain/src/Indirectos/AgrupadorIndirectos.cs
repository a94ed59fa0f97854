/*
 * Represents a group of Indirecto items as a composite node. Children are kept in insertion order,
 * and each child's IndirectoPadre points back at this group. Enumeration walks the whole subtree
 * depth-first through IndirectoEnumerator.
 */
using System.Collections.Generic;
using System.Linq;

namespace Opus.BusinessDomain.Indirectos
{
    public class AgrupadorIndirectos : Indirecto
    {
        /// <summary>
        /// Holds direct children only. Nested groups keep their own lists, and the enumerator
        /// reaches those by descending.
        /// </summary>
        private readonly IList<Indirecto> desglose = new List<Indirecto>();
        private IEnumerator<Indirecto> enumerator;
        private TipoDeAgrupador tipo;

        public AgrupadorIndirectos()
        {
            tipo = TipoDeAgrupador.Indirectos;
        }

        public virtual TipoDeAgrupador Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        public override void Add(Indirecto indirecto)
        {
            indirecto.IndirectoPadre = this;
            desglose.Add(indirecto);
        }

        /// <summary>
        /// Clears the parent link even when the item is not in this group's list.
        /// </summary>
        public override void Remove(Indirecto indirecto)
        {
            indirecto.IndirectoPadre = null;
            desglose.Remove(indirecto);
        }

        /// <summary>
        /// Searches only the direct children by Oid, and returns null when none matches.
        /// </summary>
        public override Indirecto GetChild(int indirectoOid)
        {
            return desglose.FirstOrDefault(gastoIndirecto => gastoIndirecto.Oid == indirectoOid);
        }

        public override IEnumerable<Indirecto> GetEnumComponentes()
        {
            return desglose;
        }
        
        /// <summary>
        /// Builds a new enumerator on each call, so iterations running at once keep their own state.
        /// </summary>
        public override IEnumerator<Indirecto> GetEnumerator()
        {
            if (enumerator != null && ((IndirectoEnumerator)enumerator).EndOfIteration)
            {
                enumerator.Dispose();
                enumerator = null;
            }
            return enumerator = new IndirectoEnumerator(desglose.GetEnumerator());
        }
    }
}
