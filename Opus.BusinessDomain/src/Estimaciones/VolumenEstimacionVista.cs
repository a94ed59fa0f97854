/*
 * Represents one budget row inside an estimation and tracks how much of its contracted volume is
 * estimated. The constructor requires the budget row and the decimal settings. It copies
 * identifiers, hierarchy data, keys, prices and budget quantities rounded to budget decimals, and
 * for unit-price rows also the budget amounts. Assigning VolumenDeEstimacion checks the new value
 * against accumulated and contracted volumes, moves VolumenGlobalEstimado by the difference, and
 * saves the amount at the old volume in ImportePrevio. Accumulated and pending figures are derived
 * from these stored values, with pending values floored at zero.
 */
namespace Opus.BusinessDomain.Estimaciones
{
    using System;
    using System.ComponentModel;
    using JalreRex.Commons.Data.Programacion;
    using JalreRex.Commons.Localization;
    using JalreRex.Commons.Rounding;
    using Jalrerex.Commons.Data.Atributos;
    using Opus.BusinessDomain.Presupuesto;
    using Opus.BusinessDomain.Propuesta;

    public class VolumenEstimacionVista : IWBSReportableEntity<VolumenEstimacionVista, int, TipoDeRenglonPresupuesto>, IDomainObject
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards; it supplies the decimals for
        /// quantities and costs.
        /// </summary>
        private CalculosDecimalesInfo decInfo;
        private decimal volumenDeEstimacion;
        private decimal importeEstimacion;

        public VolumenEstimacionVista(RenglonDePresupuestoVista renglonDePresupuesto, CalculosDecimalesInfo decInfo)
        {
            if (renglonDePresupuesto == null)
            {
                throw new ArgumentNullException("renglonDePresupuesto");
            }

            if (decInfo == null)
            {
                throw new ArgumentNullException("decInfo");
            }

            this.decInfo = decInfo;

            this.FillRenglonPresupuestoData(renglonDePresupuesto);
        }

        public virtual int Oid { get; set; }

        [Reportable(false)]
        public virtual int EstimacionOid { get; set; }

        [Reportable(false)]
        public virtual int VolumenEstimacionOid { get; set; }

        [Reportable(false)]
        public virtual int RecursoConceptoId { get; set; }

        [Reportable(false)]
        public virtual int Indice { get; set; }

        [Reportable(false)]
        public virtual int RenglonPadreOid { get; set; }

        /// <summary>
        /// The constructor copies only RenglonPadreOid. The parent reference must be assigned
        /// later, otherwise WBSAgrupador returns null.
        /// </summary>
        [DisplayName("Agrupador")]
        public VolumenEstimacionVista RenglonPadre { get; set; }

        [Reportable(false)]
        public int Nivel { get; set; }

        [Reportable(false)]
        public int NumHijos { get; set; }

        [Reportable(false)]
        public string WBS { get; set; }

        [Reportable(false)]
        public string WBSAgrupador
        {
            get
            {
                if (this.RenglonPadre == null)
                {
                    return null;
                }

                return this.RenglonPadre.WBS;                   
            }
        }

        public virtual TipoDeEstimacion TipoDeEstimacion { get; set; }

        [Reportable(false)]
        public virtual TipoDeRenglonPresupuesto Tipo { get; set; }

        public virtual OrigenRenglon Origen { get; set; }

        public string TipoDeRenglon
        {
            get
            {
                // Unit-price rows that come from outside the catalog get a fixed label; every
                // other row shows the enum name.
                if (this.Origen == OrigenRenglon.FueraDeCatalogo && this.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
                {
                    return "Concepto fuera de catálogo";
                }

                return EnumHelper.GetName(this.Tipo);
            }
        }

        public virtual string ClaveDeConcepto { get; set; }

        public virtual string DescripcionDeConcepto { get; set; }

        public virtual string ClaveDeMatriz { get; set; }

        public virtual string DescripcionDeMatriz { get; set; }

        public virtual string Unidad { get; set; }

        public virtual decimal PrecioUnitario { get; set; }

        public virtual decimal PrecioUnitarioMonedaNacional { get; set; }

        public virtual decimal PrecioUnitarioMonedaExtranjera { get; set; }

        public virtual decimal VolumenDePresupuesto { get; set; }

        public virtual decimal VolumenDePresupuestoExtra { get; set; }

        public virtual decimal VolumenTotalContratado
        {
            get { return this.VolumenDePresupuesto + this.VolumenDePresupuestoExtra; }
        }

        public virtual decimal VolumenAcumuladoAnterior { get; set; }

        [Reportable(false)]
        public virtual decimal VolumenGlobalEstimado { get; set; }

        public virtual decimal VolumenDeEstimacion
        {
            get { return this.volumenDeEstimacion; }

            set
            {
                // Rounding comes before the checks, so they validate exactly the value that will
                // be stored.
                value = value.Precision(this.decInfo.CantidadesEnPresupuesto);

                // Example: with 10 already accumulated before this estimation, a value of -12
                // would make the total -2, so it is rejected.
                if ((this.VolumenAcumuladoAnterior + value) < 0)
                {
                    throw new ArgumentException("El volumen capturado genera un volumen acumulado menor que cero. Capture un volumen válido.");
                }

                if (this.TipoDeEstimacion == TipoDeEstimacion.Normal)
                {
                    // The current volume is swapped out of the global total before the new one is
                    // added. Example: 100 contracted, 80 estimated globally including 20 here; a
                    // new value of 30 leaves 100 - 90 = 10, which is accepted, while 45 leaves -5
                    // and is rejected.
                    if ((this.VolumenTotalContratado - (this.VolumenGlobalEstimado - this.VolumenDeEstimacion + value)) < 0)
                    {
                        throw new ArgumentException("La cantidad capturada hará que se rebase la suma de la cantidad presupuestada. Capture un volumen válido");
                    }
                }
                else if (this.VolumenPorEjecutar > 0)
                {
                    throw new ArgumentException("Solo se pueden estimar volumenes extraordinarios en conceptos que ya han estimado todo su volumen contratado.");
                }

                // Example: a global 80 minus the old 20 plus the new 30 gives 90. ImportePrevio is
                // read before the field changes, so it holds the amount at the old volume.
                this.VolumenGlobalEstimado = this.VolumenGlobalEstimado - this.volumenDeEstimacion + value;
                this.ImportePrevio = this.ImporteEstimacion;

                this.volumenDeEstimacion = value;
            }
        }

        public virtual decimal VolumenAcumulado
        {
            get { return this.VolumenDeEstimacion + this.VolumenAcumuladoAnterior; }
        }

        public virtual decimal VolumenPorEjecutar
        {
            get { return Math.Max(this.VolumenTotalContratado - this.VolumenAcumulado, 0.0M); }
        }

        public virtual decimal ImporteDePresupuesto { get; set; }

        public virtual decimal ImporteDePresupuestoExtra { get; set; }

        public virtual decimal ImporteTotalContratado
        {
            get { return this.ImporteDePresupuesto + this.ImporteDePresupuestoExtra; }
        }

        public virtual decimal ImporteAcumuladoAnterior { get; set; }

        public virtual decimal ImporteEstimacion
        {
            get
            {
                if (this.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
                {
                    // Unit-price rows always recompute their amount. Example: 2.5 times a price of
                    // 40 gives 100, cut to the cost decimals.
                    return (this.VolumenDeEstimacion * this.PrecioUnitario).Precision(this.decInfo.Costos);
                }

                return this.importeEstimacion;
            }

            set
            {
                // Only grouping rows keep an assigned amount; assignments for any other type are
                // dropped.
                if (this.Tipo == TipoDeRenglonPresupuesto.Agrupador)
                {
                    this.importeEstimacion = value;
                }
            }
        }

        [Reportable(false)]
        public virtual decimal ImportePrevio { get; set; }

        public virtual decimal ImporteAcumulado
        {
            get { return this.ImporteAcumuladoAnterior + this.ImporteEstimacion; }
        }

        public virtual decimal ImportePorEjecutar
        {
            // Over-estimation never produces a negative pending amount, because the result is
            // floored at zero.
            get { return Math.Max(this.ImporteTotalContratado - this.ImporteAcumulado, 0.0M); }
        }

        /// <summary>
        /// Loads a stored volume without the setter's checks and without changing
        /// VolumenGlobalEstimado. It then records the resulting amount as the previous one.
        /// </summary>
        public void InicializaVolumenDeEstimacion(decimal unVolumenDeEstimacion)
        {
            this.volumenDeEstimacion = unVolumenDeEstimacion;
            this.ImportePrevio = this.ImporteEstimacion;
        }

        private void FillRenglonPresupuestoData(RenglonDePresupuestoVista renglonDePresupuesto)
        {
            this.Oid = renglonDePresupuesto.Oid;
            this.RenglonPadreOid = renglonDePresupuesto.RenglonPadreOid;
            this.RecursoConceptoId = renglonDePresupuesto.RecursoConceptoId;

            this.Tipo = renglonDePresupuesto.Tipo;
            this.Origen = renglonDePresupuesto.Origen;
            this.Nivel = renglonDePresupuesto.Nivel;

            this.Indice = renglonDePresupuesto.Indice;

            this.ClaveDeConcepto = renglonDePresupuesto.ClaveDeRenglon;
            this.DescripcionDeConcepto = renglonDePresupuesto.Descripcion;

            this.ClaveDeMatriz = renglonDePresupuesto.Clave;
            this.DescripcionDeMatriz = renglonDePresupuesto.DescripcionDeMatriz;

            this.Unidad = renglonDePresupuesto.Unidad;

            this.PrecioUnitario = renglonDePresupuesto.PrecioUnitario;
            this.PrecioUnitarioMonedaNacional = renglonDePresupuesto.PrecioUnitarioMonedaNacional;
            this.PrecioUnitarioMonedaExtranjera = renglonDePresupuesto.PrecioUnitarioMonedaExtranjera;

            // Budget quantities are rounded here so that the volume checks compare values at the
            // same precision as the rounded estimated volume.
            this.VolumenDePresupuesto = renglonDePresupuesto.Cantidad.Precision(this.decInfo.CantidadesEnPresupuesto);
            this.VolumenDePresupuestoExtra = renglonDePresupuesto.CantidadExtra.Precision(this.decInfo.CantidadesEnPresupuesto);

            // Rows that are not unit-price keep both budget amounts at 0.
            if (this.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
            {
                this.ImporteDePresupuesto = renglonDePresupuesto.Total;
                this.ImporteDePresupuestoExtra = renglonDePresupuesto.TotalExtra;
            }
        }
    }
}
