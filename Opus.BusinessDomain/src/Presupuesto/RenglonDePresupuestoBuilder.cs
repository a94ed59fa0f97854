using System;

namespace Opus.BusinessDomain.Presupuesto
{
    /// <summary>
    /// Esta clase construye renglones de presupuesto. 
    /// Tiene métodos que agregan un renglon como hermano o como hijo de un renglon existente.
    /// </summary>
    internal class RenglonDePresupuestoBuilder
    {
        #region Attributes {

        /// <summary>
        /// The sheet whose Renglones list receives every row this builder adds.
        /// </summary>
        private readonly HojaDePresupuesto presupuesto;

        #endregion Attributes }

        #region Constructors {

        /// <summary>
        /// All rows created here point back to this sheet.
        /// </summary>
        public RenglonDePresupuestoBuilder(HojaDePresupuesto unPresupuesto)
        {
            this.presupuesto = unPresupuesto;
        }

        #endregion Constructors }

        #region Metodos {

        /// <summary>
        /// Agrega un renglon raíz al presupuesto.
        /// Un arbol de un presupuesto solo puede tener un elemento raíz.
        /// </summary>
        /// <returns>El renglon raíz del arbol de Presupuestos</returns>
        internal RenglonDePresupuesto AgregarRaiz()
        {
            // The check counts rows already in the sheet's list, not rows of type Raiz.
            if (this.presupuesto.Renglones.Count > 1)
                throw new ApplicationException("El presupuesto ya tiene un renglon raíz.");

            // The root has index 1 and level -1, so its direct children get level 0 when Insertar
            // adds one to the parent's level.
            RenglonDePresupuesto renglon = this.CrearRenglon(TipoDeRenglonPresupuesto.Raiz);
            renglon.Indice = 1;
            renglon.Nivel = -1;

            // The root is appended to the same flat list that holds all other rows.
            this.presupuesto.Renglones.Add(renglon);
            return renglon;
        }

        /// <summary>
        /// Crea un renglon de presupuesto.
        /// </summary>
        /// <param name="tipo">Es el tipo del renglon.</param>
        /// <returns>El nuevo renglon</returns>
        internal RenglonDePresupuesto CrearRenglon(TipoDeRenglonPresupuesto tipo)
        {
            // A new row has no parent and level 0 and is not added to the sheet; Insertar or
            // AgregarRaiz must attach and add it.
            return new RenglonDePresupuesto
            {
                HojaDePresupuesto = this.presupuesto,
                Tipo = tipo,
                RenglonPadre = null,
                Nivel = 0
            };
        }

        /// <summary>
        /// Inserta un renglon debajo del padre de referencia. Si esHijo = true, el renglon será hijo de referencia.
        /// </summary>
        /// <param name="renglon">Es el renglon a insertar.</param>
        /// <param name="referencia">Es el renglon de referencia.</param>
        /// <param name="esHijo">Indica si insertamos al renglon como hijo de referencia.</param>
        internal void Insertar(RenglonDePresupuesto renglon, RenglonDePresupuesto referencia, bool esHijo)
        {
            // A root reference always takes the new row as a child, because the root has no parent
            // to make it a sibling under. Otherwise esHijo picks the reference itself or the
            // reference's parent.
            RenglonDePresupuesto renglonPadre = 
                referencia.Tipo == TipoDeRenglonPresupuesto.Raiz || esHijo ? referencia : referencia.RenglonPadre;

            renglon.RenglonPadre = renglonPadre;
            // The level is always one more than the chosen parent's. A non-root reference with no
            // parent makes this line throw.
            renglon.Nivel = renglonPadre.Nivel + 1;

            // The row is appended to the end of the flat list. Its place in the tree comes only
            // from RenglonPadre and Nivel.
            this.presupuesto.Renglones.Add(renglon);
        }

        #endregion Metodos }
    }
}
