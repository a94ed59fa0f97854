/*
 * Links an escalatoria to budget rows and supplies flat rows for hierarchical reports.
 * EscalatoriaConcepto holds the volume to execute and the contract and adjustment prices for one
 * budget row. Each amount is derived on read: the volume is cut to the budget-quantity decimals,
 * multiplied by the price and cut to the cost decimals. Both decimal counts come from a
 * RecalculoInfo, given either in the constructor or later through EstablecerDecimales.
 * EscalatoriaConceptoRow copies identifiers, hierarchy data and type from the budget row, and
 * takes its values either from an EscalatoriaConcepto or as zeros. Because those values are copied
 * once, the row does not follow later changes to the concept.
 */
namespace Opus.BusinessDomain.Escalatorias
{
    using System.ComponentModel;
    using JalreRex.Commons.Localization;
    using JalreRex.Commons.Rounding;
    using Jalrerex.Commons.Data.Atributos;
    using Opus.BusinessDomain.Presupuesto;
    using Opus.BusinessDomain.Recursos;

    public class EscalatoriaConcepto
    {
        #region Fields (5) 

        private decimal importeDeContrato;
        private decimal importeDeAjuste;

        private RecalculoInfo recalculoInfo;
        /// <summary>
        /// Both decimal counts stay 0 until EstablecerDecimales receives a non-null RecalculoInfo.
        /// Until then, volumes and amounts are cut to whole numbers.
        /// </summary>
        private int decCantidad;
        private int decCostos;

        #endregion Fields 

        #region Propiedades

        public virtual int Oid { get; set; }

        public virtual Escalatoria Escalatoria { get; set; }

        public virtual RenglonDePresupuesto RenglonDePresupuesto { get; set; }

        public virtual decimal VolumenPorEjecutar { get; set; }

        public virtual decimal PrecioDeContrato { get; set; }

        public virtual decimal PrecioDeAjuste { get; set; }
        #endregion Propiedades

        #region Constructors (2) 

        public EscalatoriaConcepto(RecalculoInfo recInfo, Escalatoria escalatoria, RenglonDePresupuesto renglon)
        {
            // With a null recInfo, the object keeps zero decimals for quantities and costs.
            this.EstablecerDecimales(recInfo);

            this.Escalatoria = escalatoria;
            this.RenglonDePresupuesto = renglon;

            // This sets volume and prices to zero, so both derived amounts read 0 until values are
            // assigned.
            this.InicializarEscalatoriaConcepto();
        }

        protected EscalatoriaConcepto()
        {
        }

        #endregion Constructors 

        #region Properties (4) 

        public virtual decimal ImporteDeContrato
        {
            get
            {
                // The getter always recomputes from volume and contract price, whatever was
                // assigned through the setter. Example: volume 12.3451 with 3 quantity decimals
                // gives 12.345; times a price of 10 gives 123.450, which with 2 cost decimals
                // gives 123.45.
                return (this.VolumenPorEjecutar.Precision(this.decCantidad) * this.PrecioDeContrato).Precision(this.decCostos);
            }

            set { this.importeDeContrato = value; }
        }

        public virtual decimal ImporteDeAjuste
        {
            // Same derivation as the contract amount, using the adjusted price. Example: volume
            // 12.345 times a price of 11 gives 135.795, which with 2 cost decimals is reduced to
            // two places.
            get { return (this.VolumenPorEjecutar.Precision(this.decCantidad) * this.PrecioDeAjuste).Precision(this.decCostos); }

            set { this.importeDeAjuste = value; }
        }
        #endregion Properties 

        #region Methods (4)

        private void InicializarEscalatoriaConcepto()
        {
            this.VolumenPorEjecutar = 0;
            this.PrecioDeAjuste = 0;
            this.PrecioDeContrato = 0;
            this.ImporteDeContrato = 0;
            this.ImporteDeAjuste = 0;
        }

        /// <summary>
        /// Objects built through the protected constructor get their decimals only through this
        /// call. A null argument leaves the current decimals and RecalculoInfo unchanged.
        /// </summary>
        public virtual void EstablecerDecimales(RecalculoInfo recInfo)
        {
            if (recInfo != null)
            {
                this.recalculoInfo = recInfo;
                this.decCantidad = this.recalculoInfo.DecimalesInfo.CantidadesEnPresupuesto;
                this.decCostos = this.recalculoInfo.DecimalesInfo.Costos;
            }
        }
        #endregion Methods 
    }

    /// <summary>
    /// Flat, report-ready snapshot of one escalation concept, placed in a WBS tree by parent id,
    /// level and index.
    /// </summary>
    public class EscalatoriaConceptoRow : JalreRex.Commons.Data.Programacion.IWBSReportableEntity<EscalatoriaConceptoRow, int, TipoDeRenglonPresupuesto>
    {
        #region Propiedades generadas para la lista descendente universal

        #region Ocultas de la variable ?IEntityWBSReport?

        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public int EscalatoriaConceptoId { get; set; }

        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public int EscalatoriaId { get; set; }

        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public int Oid { get; set; }

        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public int RenglonPadreOid { get; set; }

        /// <summary>
        /// No constructor here sets this reference; they copy only RenglonPadreOid. Until something
        /// assigns the parent row, WBSAgrupador returns null.
        /// </summary>
        [DisplayName("Agrupador")]
        public EscalatoriaConceptoRow RenglonPadre { get; set; }

        public int Indice { get; set; }
        #endregion


        #region Cosas básicas
        // Propias de la entidad Renglón de Presupuesto
        public string Clave { get; private set; }

        public string Descripcion { get; private set; }

        public string ClaveDeRenglon { get; private set; }

        public virtual string Unidad { get; private set; }
        #endregion

        #region Cositas de escalatoria Concepto

        public virtual decimal VolumenPorEjecutar { get; set; }

        public virtual decimal PrecioDeContrato { get; set; }

        public virtual decimal PrecioDeAjuste { get; set; }

        public virtual decimal ImporteDeContrato { get; set; }

        public virtual decimal ImporteDeAjuste { get; set; }
        #endregion
        #region Otras que no son parte de la base de datos pero que son necesarias

        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual bool EsAgrupador { get; set; }

        /// <summary>
        /// Obtiene el nombre del <see cref="TipoDeRenglonPresupuesto" />
        /// </summary>
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public string TipoDeRenglon { get; set; }
        #endregion
        #endregion

        #region Propiedades para mostrar en el TreeList

        // El tipo de renglón presupuesto

        [Reportable(false)]
        public virtual TipoDeRenglonPresupuesto Tipo { get; set; }

        [Reportable(false)]
        public virtual int Nivel { get; set; }

        [Reportable(false)]
        public string WBS { get; set; }

        [Reportable(false)]
        public string WBSAgrupador
        {
            get
            {
                // Root rows, and rows whose parent has not been assigned, have no grouping WBS.
                if (this.RenglonPadre == null)
                {
                    return null;
                }

                return this.RenglonPadre.WBS;
            }
        }

        [Reportable(false)]
        public int NumHijos { get; set; }
        #endregion

        #region Constructores (3)
        protected EscalatoriaConceptoRow()
        {
            // Nada
        }

        public EscalatoriaConceptoRow(Escalatoria escalatoria, RenglonDePresupuesto renglon)
        {
            // Builds a row for a budget row that has no escalation data yet, so every volume,
            // price and amount starts at zero. Both arguments are dereferenced and must not be
            // null.
            this.InicializarPropiedadesDeEscalatoria(escalatoria);
            this.InicializarPropiedadesDeRenglon(renglon);
            this.InicializarEscalatoriaConcepto(null);
        }

        public EscalatoriaConceptoRow(EscalatoriaConcepto escalatoriaConcepto)
        {
            // The concept, its Escalatoria and its RenglonDePresupuesto are all dereferenced here,
            // so none of them may be null.
            this.InicializarPropiedadesDeEscalatoria(escalatoriaConcepto.Escalatoria);
            this.InicializarPropiedadesDeRenglon(escalatoriaConcepto.RenglonDePresupuesto);
            this.InicializarEscalatoriaConcepto(escalatoriaConcepto);
        }

        #endregion

        #region Métodos de construcción

        private void InicializarPropiedadesDeEscalatoria(Escalatoria escalatoria)
        {
            this.EscalatoriaId = escalatoria.Oid;
        }

        private void InicializarPropiedadesDeRenglon(RenglonDePresupuesto renglon)
        {
            this.Oid = renglon.Oid;
            this.ClaveDeRenglon = renglon.ClaveDeRenglon;
            this.Clave = renglon.Clave;
            this.Descripcion = renglon.Descripcion;
            this.Nivel = renglon.Nivel;

            // Parte que cuestiona si la unidad nulla
            if (renglon.Unidad != null)
            {
                // Unidad stores the unit's Oid as text. It stays null when the budget row has no
                // unit.
                this.Unidad = renglon.Unidad.Oid;
            }

            this.Indice = renglon.Indice;

            // Root rows keep RenglonPadreOid at its default of 0.
            if (renglon.RenglonPadre != null)
            {
                this.RenglonPadreOid = renglon.RenglonPadre.Oid;
            }

            // EsAgrupador and TipoDeRenglon are both derived from the same Tipo, so they always
            // agree with each other at construction.
            this.EsAgrupador = renglon.Tipo == TipoDeRenglonPresupuesto.Agrupador;
            this.Nivel = renglon.Nivel;
            this.Tipo = renglon.Tipo;
            this.TipoDeRenglon = EnumHelper.GetName(renglon.Tipo);
        }

        private void InicializarEscalatoriaConcepto(EscalatoriaConcepto escalatoriaConcepto)
        {
            if (escalatoriaConcepto != null)
            {
                this.VolumenPorEjecutar = escalatoriaConcepto.VolumenPorEjecutar;
                this.PrecioDeContrato = escalatoriaConcepto.PrecioDeContrato;
                this.PrecioDeAjuste = escalatoriaConcepto.PrecioDeAjuste;
                // The amounts are read from the concept's getters, so they are rounded with
                // whatever decimals the concept held at the moment of copying.
                this.ImporteDeContrato = escalatoriaConcepto.ImporteDeContrato;
                this.ImporteDeAjuste = escalatoriaConcepto.ImporteDeAjuste;
            }
            else
            {
                this.VolumenPorEjecutar = 0;
                this.PrecioDeContrato = 0;
                this.PrecioDeAjuste = 0;
                this.ImporteDeContrato = 0;
                this.ImporteDeAjuste = 0;
            }
        }
        #endregion
    }
}
