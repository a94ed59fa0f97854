namespace Opus.BusinessDomain.Repositories
{
    using System.Collections.Generic;
    using System.Linq;
    using Opus.BusinessDomain.Presupuesto;
    using Opus.BusinessDomain.Propuesta;

    /// <summary>
    /// Registro de los renglones del presupuesto.
    /// </summary>
    public class RenglonDePresupuestoRegistry
    {
        /// <summary>
        /// Renglones que pertenencen al registro.
        /// </summary>
        private IEnumerable<RenglonDePresupuesto> renglones;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="renglones">Renglones.</param>
        public RenglonDePresupuestoRegistry(IEnumerable<RenglonDePresupuesto> renglones)
        {
            // The sequence is kept as given; a lazy query is run again on every search.
            this.renglones = renglones;
        }

        /// <summary>
        /// Obtiene los renglones.
        /// </summary>
        public IEnumerable<RenglonDePresupuesto> Renglones
        {
            get { return this.renglones; }
        }

        /// <summary>
        /// Obtiene los renglones cuyo padre es la raíz.
        /// </summary>
        /// <returns>Renglones raíz.</returns>
        public IEnumerable<RenglonDePresupuesto> ObtenerRenglonesRaiz()
        {
            // Root rows are those whose parent is of type Raiz; rows with no parent are left out.
            // Sorted by Indice.
            return this.renglones.Where(r => r.RenglonPadre != null && r.RenglonPadre.Tipo == TipoDeRenglonPresupuesto.Raiz).OrderBy(r => r.Indice);
        }

        /// <summary>
        /// Obtiene los renglones de tipo agrupador.
        /// </summary>
        /// <returns>Renglones agrupadores.</returns>
        public IEnumerable<RenglonDePresupuesto> ObtenerRenglonesAgrupadores()
        {
            return this.renglones.Where(r => r.Tipo == TipoDeRenglonPresupuesto.Agrupador);
        }

        /// <summary>
        /// Obtiene los renglones hijo de acuerdo con su padre.
        /// </summary>
        /// <param name="renglonPadreOid">Renglón padre.</param>
        /// <returns>Renglones a partir de su padre.</returns>
        public IEnumerable<RenglonDePresupuesto> ObtenerRenglonesHijo(int renglonPadreOid)
        {
            // A parent id of zero or less means the root, so the top-level rows are returned.
            return renglonPadreOid > 0 ? this.renglones.Where(r => r.RenglonPadre != null && r.RenglonPadre.Oid == renglonPadreOid).OrderBy(r => r.Indice) : this.ObtenerRenglonesRaiz();
        }

        /// <summary>
        /// Obtiene los renglones a partir de su concepto.
        /// </summary>
        /// <param name="claveConcepto">Clave del concepto.</param>
        /// <returns>Renglones del concepto.</returns>
        public IEnumerable<RenglonDePresupuesto> ObtenerRenglonesPorConcepto(string claveConcepto)
        {
            return this.renglones.Where(r => r.Concepto != null && r.Concepto.Clave == claveConcepto);
        }

        /// <summary>
        /// Obtiene los renglones a partir de su concepto y la cantidad del concepto sea cero.
        /// </summary>
        /// <param name="claveConcepto">Clave del concepto.</param>
        /// <returns>Renglones del concepto.</returns>
        public IEnumerable<RenglonDePresupuesto> ObtenerRenglonesPorConceptoConCantidadCero(string claveConcepto)
        {
            // The match requires exactly zero quantity.
            return this.renglones.Where(r => r.Concepto != null && r.Concepto.Clave == claveConcepto && r.Cantidad == decimal.Zero);
        }

        /// <summary>
        /// Obtiene los renglones de tipo precio unitario.
        /// </summary>
        /// <returns>Renglones precio unitario.</returns>
        public IEnumerable<RenglonDePresupuesto> ObtenerRenglonesPrecioUnitario()
        {
            return this.renglones.Where(r => r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario);
        }
    }
}
