/*
 * Holds one row of an execution-plan task tree. Each row is a leaf, a grouping row or the root, as
 * set by Tipo, and carries planned, real, physical-progress and contracting figures. Several
 * values are derived on every read. TotalProgramado recomputes leaf totals from CostoPlaneacion
 * and CantidadProgramada, using digit counts from the culture format resolved in the constructor.
 * The progress, duration and percentage properties divide by TotalProgramado or CantidadProgramada
 * and return zero when the divisor is zero. Total is filled only by CalculaTotal, which must run
 * after the cost and quantities are in place. Contracting readiness and the overall contract state
 * come from the main status combined with the freight, work and equipment statuses.
 */
namespace Opus.Control.Domain.PlanDeEjecucion
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Comunes;
    using Jalrerex.Container;
    using JalreRex.Commons.Data.Programacion;
    using JalreRex.Commons.Localization;
    using JalreRex.Commons.Rounding;
    using JalreRex.Domain;
    using Opus.Control.Domain.Recursos;

    public class VistaTarea : Entity, ITreeEntity, IWBSReportableEntity<VistaTarea, int, TipoRenglon>, ICosto
    {
        /// <summary>
        /// Marker meaning no Gantt alert; grouping rows are always held at this value.
        /// </summary>
        private const int NotAlert = -1;

        /// <summary>
        /// Cached product written only by CalculaTotal and returned by Total.
        /// </summary>
        private decimal total;
        /// <summary>
        /// Resolved once per instance; supplies the decimal digit counts applied in
        /// TotalProgramado.
        /// </summary>
        private ICultureFormat cultureFormat;
        private decimal costoPlaneacion;
        private decimal totalPrecioUnitario;
        private decimal totalCostoDirecto;
        /// <summary>
        /// For leaf rows this is overwritten on every read of TotalProgramado; for other rows it
        /// keeps whatever the setter stored.
        /// </summary>
        private decimal totalProgramado;
        private int alertaGantt;

        /// <summary>
        /// Starts with no Gantt alert, every date at the current local time and an undefined
        /// forecast type, and resolves ICultureFormat from the container, so the container must be
        /// configured before any instance is built.
        /// </summary>
        public VistaTarea()
        {
            this.alertaGantt = NotAlert;
            InicioPlaneado = DateTime.Now;
            InicioAvanceFisico = DateTime.Now;
            InicioReal = DateTime.Now;
            InicioRealOriginal = DateTime.Now;
            TerminoReal = DateTime.Now;
            TerminoPlaneado = DateTime.Now;
            this.TipoPronosticoContrato = TipoPronosticoContrato.SinDefinir;
            this.cultureFormat = IocContainer.Instance.GetContainer().Resolve<ICultureFormat>();
        }

        public virtual int Nivel { get; set; }

        public virtual int LeftIndex { get; set; }

        public virtual int RightIndex { get; set; }

        public virtual int Indice { get; set; }

        public virtual TipoRenglon Tipo { get; set; }

        /// <summary>
        /// Typed as ITreeEntity, but RenglonPadre and WBSAgrupador cast it to VistaTarea, so
        /// parents are expected to be VistaTarea rows.
        /// </summary>
        public virtual ITreeEntity Padre { get; set; }

        public virtual int PadreId { get; set; }

        #region Propiedades

        public virtual string WorkBreakdownStructure { get; set; }

        public virtual string ClaveUnidad { get; set; }

        public virtual decimal CantidadPresupuestada { get; set; }

        public virtual decimal CantidadExtraordinaria { get; set; }

        /// <summary>
        /// Example: 100 budgeted plus 20 extraordinary gives 120; CalculaTotal and
        /// RemanentePorContratar both build on this sum.
        /// </summary>
        public virtual decimal Cantidad => this.CantidadPresupuestada + this.CantidadExtraordinaria;

        /// <summary>
        /// Returns the backing field that CalculaTotal multiplies and that TotalProgramado and
        /// CantidadAvanzadaAFechaCorte read through this property.
        /// </summary>
        public virtual decimal CostoPlaneacion
        {
            get
            {
                 return this.costoPlaneacion;                                                                
            }

            set
            {
                
            }
        }

        /// <summary>
        /// Returns the value cached by CalculaTotal, which is zero until that method has run.
        /// </summary>
        public virtual decimal Total
        {
            get
            {
                return total;
            }

            set
            {
                
            }
        }

        public virtual string Familia { get; set; }

        public virtual string SubFamilia { get; set; }

        /// <summary>
        /// Maps Tipo to a display label; any value not listed yields Ninguno.
        /// </summary>
        public virtual string TipoDeRenglon
        {
            get
            {
                switch (this.Tipo)
                {
                    case TipoRenglon.Hoja:
                        return "Precio unitario";
                    case TipoRenglon.Agrupador:
                        return "Agrupador";
                    case TipoRenglon.Raiz:
                        return "Raiz";
                    default:
                        return "Ninguno";
                }
            }
        }

        public virtual DateTime InicioPlaneado { get; set; }

        public virtual DateTime TerminoPlaneado { get; set; }

        public virtual decimal DuracionPlaneada { get; set; }

        public virtual DateTime InicioReal { get; set; }

        public virtual DateTime TerminoReal { get; set; }

        public virtual decimal DiasCalendario { get; set; }

        public virtual string FullKeyEDC { get; set; }

        public virtual string DescripcionEDC { get; set; }

        public virtual string ResponsableEDO { get; set; }

        public virtual decimal PrecioOferta { get; set; }

        public virtual string Vinculos { get; set; }

        public virtual System.Drawing.Brush TaskBrush { get; set; }

        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion { get; set; }

        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion2 { get; set; }

        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion3 { get; set; }

        public virtual DateTime InicioRealOriginal { get; set; }

        public virtual decimal CantidadProgramada { get; set; }

        public virtual decimal Remanente { get; set; }

        /// <summary>
        /// Quantity still open for contracting, e.g. 120 total minus 80 contracted gives 40;
        /// ObtenerEstadoParaContratacion treats exactly zero as already contracted.
        /// </summary>
        public virtual decimal RemanentePorContratar
        {
            get
            {
                return this.Cantidad - this.CantidadContratada;
            }

            set
            {
                
            }
        }

        public virtual bool EstaProgramada { get; set; }

        public virtual decimal DiasTrabajables { get; set; }

        public virtual decimal TotalPrecioUnitario
        {
            get
            {
                return this.totalPrecioUnitario;
            }

            set
            {

            }
        }

        public virtual decimal TotalCostoDirecto
        {
            get
            {
                return this.totalCostoDirecto;
            }

            set
            {

            }
        }

        public virtual decimal TotalProgramado
        {
            get
            {
                // En programacion, solo las hojas pueden multilpicar cantidad por precio;
                if (this.Tipo == TipoRenglon.Hoja)
                {
                    // Only leaf rows recompute. Cost is passed through Precision with the currency
                    // digits and quantity with the execution-plan digits, then the product goes
                    // through Precision with the currency digits again. For example, cost 12.5
                    // times quantity 4 gives 50.
                    this.totalProgramado = (this.CostoPlaneacion.Precision(this.cultureFormat.CurrencyDecimalDigits) * this.CantidadProgramada.Precision(this.cultureFormat.ExecutionPlanDigits)).Precision(this.cultureFormat.CurrencyDecimalDigits);
                    return this.totalProgramado;
                }
                
                // Grouping and root rows return the value last assigned through the setter, or
                // zero if none was assigned.
                return this.totalProgramado;
            }

            // For leaf rows an assigned value survives only until the next read, which replaces
            // it.
            set
            {
                this.totalProgramado = value;
            }
        }

        public virtual decimal DuracionReal { get; set; }

        public virtual decimal MontoContratado { get; set; }

        public virtual decimal CostoContratado { get; set; }

        public virtual decimal CantidadContratada { get; set; }

        public virtual TipoCalculoRendimiento TipoRendimiento { get; set; }

        public virtual EstatusContratos EstatusContratos { get; set; }

        public virtual EstatusContratoFleteTrabajoEquipo EstatusContratosFletes { get; set; }

        public virtual EstatusContratoFleteTrabajoEquipo EstatusContratosTrabajos { get; set; }

        public virtual EstatusContratoFleteTrabajoEquipo EstatusContratosEquipos { get; set; }

        public virtual decimal Avanzado { get; set; }

        public virtual decimal ImporteEjecutado { get; set; }

        public virtual decimal AvanceACobrar { get; set; }

        public virtual decimal EjecutadoFisico { get; set; }

        public virtual decimal TotalProgramadoAFechaCorte { get; set; }

        public virtual decimal AvanceRealPrecioPactadoAFechaCorte { get; set; }

        public virtual decimal AvanceRealPrecioPlaneadoAFechaCorte { get; set; }

        public virtual decimal IndiceDesempenoPrograma { get; set; }

        public virtual decimal IndiceDesempenoCosto { get; set; }

        public virtual DateTime InicioAvanceFisico { get; set; }

        public virtual decimal AvanzadoFisico { get; set; }

        public virtual decimal ConsumoMateriales { get; set; }

        public virtual decimal ConsumoManoDeObra { get; set; }

        public virtual decimal ConsumoEquipos { get; set; }

        public virtual decimal ConsumoSubcontratos { get; set; }

        public virtual decimal ConsumoFletes { get; set; }

        public virtual decimal DuracionAvanzada
        {
            get
            {
                if (this.Tipo == TipoRenglon.Agrupador)
                {
                    // Grouping rows scale DuracionReal by executed amount over programmed total,
                    // e.g. 500 of 1000 over 20 days gives 10. Other rows use Avanzado over
                    // CantidadProgramada instead. A zero divisor yields zero.
                    return this.TotalProgramado != decimal.Zero ? ((this.ImporteEjecutado / this.TotalProgramado) * this.DuracionReal) : decimal.Zero;
                }

                return this.CantidadProgramada != decimal.Zero ? ((this.Avanzado / this.CantidadProgramada) * this.DuracionReal) : decimal.Zero;
            }

            set
            {
            }
        }

        public virtual decimal DuracionAvanzadaFisico
        {
            get
            {
                // Same ratio built from AvanzadoFisico, multiplying before dividing: 30 of 60
                // units over 10 days gives 300 / 60 = 5.
                return this.CantidadProgramada != decimal.Zero ? (this.AvanzadoFisico * this.DuracionReal) / this.CantidadProgramada : decimal.Zero;
            }

            set
            {
            }
        }

        public virtual string PorcentajeAvance
        {
            get
            {
                if (this.Tipo == TipoRenglon.Agrupador)
                {
                    // Returns an empty string when nothing has been executed. With progress but no
                    // programmed base it returns zero in P2 format. Otherwise the ratio is rounded
                    // to four decimals and then formatted with P2 in the current culture, e.g. 1 /
                    // 3 gives 0.3333, shown as 33.33 percent.
                    return this.ImporteEjecutado == decimal.Zero ? string.Empty : (this.TotalProgramado == decimal.Zero ? 0.ToString("P2") : Math.Round((this.ImporteEjecutado / this.TotalProgramado), 4).ToString("P2"));
                }

                return this.Avanzado == decimal.Zero ? string.Empty : (this.CantidadProgramada == decimal.Zero ? 0.ToString("P2") : Math.Round((this.Avanzado / this.CantidadProgramada), 4).ToString("P2"));
            }

            set
            {
            }
        }

        public virtual int AlertaGantt
        {
            get
            {
                return alertaGantt;
            }

            set
            {
                // Grouping rows discard the assigned value and keep NotAlert. Tipo is checked at
                // assignment time, so Tipo has to be set before AlertaGantt.
                if (this.Tipo == TipoRenglon.Agrupador)
                {
                    this.alertaGantt = NotAlert;
                    return;
                }

                alertaGantt = value;
            }
        }

        public virtual decimal CantidadAvanzadaAFechaCorte
        {
            get
            {
                // Converts the cut-off progress amount at planned price back into a quantity by
                // dividing by the planning cost, e.g. 250 at cost 25 gives 10; zero cost yields
                // zero.
                return this.CostoPlaneacion != decimal.Zero ? this.AvanceRealPrecioPlaneadoAFechaCorte / this.CostoPlaneacion : decimal.Zero;
            }
        }

        public virtual decimal PorcentajeAvanzadoAFechaCorte
        {
            get
            {
                // Returns a fraction of TotalProgramado, not a percentage. Reading it triggers
                // TotalProgramado's recomputation for leaf rows.
                return this.TotalProgramado != decimal.Zero ? this.AvanceRealPrecioPlaneadoAFechaCorte / this.TotalProgramado : decimal.Zero;
            }
        }

        public virtual string ContratistaPrincipal { get; set; }

        public virtual string ContratistaEquipo { get; set; }

        public virtual string ContratistaFletes { get; set; }

        public virtual string ContratistaServicios { get; set; }

        public virtual IDictionary<DateTime, decimal> CantidadesPorDia { get; set; }

        public virtual IDictionary<DateTime, decimal> DistribucionSemanal { get; set; }

        public virtual IDictionary<DateTime, decimal> DistribucionQuincenal { get; set; }

        public virtual IDictionary<DateTime, decimal> DistribucionMensual { get; set; }

        public virtual IDictionary<double, double> Interrupciones { get; set; }

        public virtual IDictionary<DateTime, DateTime> InterrupcionesFechas { get; set; }

        public virtual decimal ImporteEjecutadoAPrecioPromedioContratado
        {
            get
            {
                // Progress quantity priced at the contracted cost, e.g. 10 units at 25 give 250.
                return this.Avanzado * this.CostoContratado;
            }

            set
            {
            }
        }

        public virtual Composicion Composicion { get; set; }

        public virtual decimal VariacionDelCosto { get; set; }

        public virtual decimal VariacionDelPrograma { get; set; }

        public virtual decimal EstimadoALaTerminacion { get; set; }

        public virtual decimal EstimadoParaCompletar { get; set; }

        public virtual decimal VariacionALaTerminacion { get; set; }

        public virtual bool CantidadesDistribuidas { get; set; }

        public virtual TipoPronosticoContrato TipoPronosticoContrato { get; set; }

        public virtual Confiabilidad Confiabilidad { get; set; }

        public virtual decimal PrecioTotalContratista { get; set; }

        public virtual decimal PrecioManoDeObraContratista { get; set; }

        public virtual decimal ImporteTotalContratista { get; set; }

        public virtual string ObraContratista { get; set; }

        public virtual string Comentarios { get; set; }

        public virtual int Frente { get; set; }

        public virtual string FrenteDatos1 { get; set; }

        public virtual string FrenteDatos2 { get; set; }

        public virtual string FrenteDatos3 { get; set; }

        public virtual string FrenteDatos4 { get; set; }

        public virtual string FrenteDatos5 { get; set; }

        public virtual int IdOferta { get; set; }

        public virtual bool SalidasBodegaCompletadas { get; set; }

        public virtual bool BloquearCosto { get; set; }

        public virtual int EDCId { get; set; }

        public virtual int Oid
        {
            get
            {
                // Read-only alias of the entity Id.
                return this.Id;
            }
        }

        public virtual VistaTarea RenglonPadre
        {
            get
            {
                // Direct cast, so a parent of another ITreeEntity type throws
                // InvalidCastException; a null parent yields null.
                return (VistaTarea)this.Padre;
            }
        }

        public virtual string WBS { get; set; }

        public virtual string WBSAgrupador
        {
            get
            {
                // WBS of the parent row, or null for a row with no parent.
                return this.Padre != null ? ((VistaTarea)this.Padre).WBS : null;
            }
        }

        public virtual int NumHijos { get; set; }
        #endregion

        /// <summary>
        /// Returns null when the task can be contracted, otherwise a Spanish message for the first
        /// failing check. The checks run in this order: leaf without Clave, not programmed, status
        /// other than SinContratar or FaltaPorContratar, nothing left to contract, and uncontracted
        /// with recorded progress.
        /// </summary>
        public virtual string ObtenerEstadoParaContratacion()
        {
            var estadosValidos = new List<Opus.Control.Domain.PlanDeEjecucion.EstatusContratos>()
            {
                Opus.Control.Domain.PlanDeEjecucion.EstatusContratos.SinContratar,
                Opus.Control.Domain.PlanDeEjecucion.EstatusContratos.FaltaPorContratar
            };

            // Only leaf rows require a key; the message identifies the row by Id because Clave is
            // empty.
            if (this.Tipo == TipoRenglon.Hoja && string.IsNullOrEmpty(this.Clave))
            {
                return string.Format("La tarea con Id {0} no tiene clave.", this.Id);
            }

            if (!this.EstaProgramada)
            {
                return string.Format("La tarea {0} no está programada.", this.Clave);
            }

            if (!estadosValidos.Contains(this.EstatusContratos))
            {
                return string.Format("La tarea {0} ya está contratada.", this.Clave);
            }

            // Compares against exactly zero, so any remainder from a partial contract lets the
            // task through.
            if (this.RemanentePorContratar == decimal.Zero)
            {
                return string.Format("La tarea {0} ya está contratada.", this.Clave);
            }

           // Progress recorded before any contract blocks contracting, while a FaltaPorContratar
           // row with progress still passes.
           if (this.EstatusContratos == EstatusContratos.SinContratar && this.Avanzado > decimal.Zero)
            {
                return string.Format("La tarea {0} tiene avances sin contrato por lo que ya no es posible contratarla.", this.Clave);
            }

            // Reached only by programmed tasks, so the result here is null.
            return this.EstaProgramada ? null : string.Format("La tarea {0} no está programada.", this.Clave);
        }

        /// <summary>
        /// Obtiene el estado general del contrato cuando la tarea en ejecución tiene Mano de Obra, Equipo's o Fletes
        /// </summary>
        /// <returns></returns>
        private EstatusContratos GetEstadoGeneralContrato()
        {
            // MO-Equipo -Flete
            if (this.EstatusContratos == EstatusContratos.SinContratar)
            {
                // A sub-status with numeric value zero counts as matching, so an unset freight,
                // work or equipment status does not block SinContratar. For example, a main
                // SinContratar with freight TotalmenteContratado misses both blocks and ends as
                // FaltaPorContratar.
                if (this.EstatusContratosFletes == EstatusContratoFleteTrabajoEquipo.SinContratar || (int)this.EstatusContratosFletes == 0)
                {
                    if (this.EstatusContratosTrabajos == EstatusContratoFleteTrabajoEquipo.SinContratar || (int)this.EstatusContratosTrabajos == 0)
                    {
                        if (this.EstatusContratosEquipos == EstatusContratoFleteTrabajoEquipo.SinContratar || (int)this.EstatusContratosEquipos == 0)
                        {
                            return EstatusContratos.SinContratar;
                        }
                    }
                }
            }

            // MO Equipo Flete
            if (this.EstatusContratos == EstatusContratos.TotalmenteContratada)
            {
                // Fully contracted only when the main status is TotalmenteContratada and each
                // sub-status is either fully contracted or zero.
                if (this.EstatusContratosFletes == EstatusContratoFleteTrabajoEquipo.TotalmenteContratado || (int)this.EstatusContratosFletes == 0)
                {
                    if (this.EstatusContratosTrabajos == EstatusContratoFleteTrabajoEquipo.TotalmenteContratado || (int)this.EstatusContratosTrabajos == 0)
                    {
                        if (this.EstatusContratosEquipos == EstatusContratoFleteTrabajoEquipo.TotalmenteContratado || (int)this.EstatusContratosEquipos == 0)
                        {
                            return EstatusContratos.TotalmenteContratada;
                        }
                    }
                }
            }

            // Any mixed combination, or a main status other than these two, is reported as still
            // pending.
            return EstatusContratos.FaltaPorContratar;
        }

        public override string ToString()
        {
            return "VistaTarea";
        }

        /// <summary>
        /// Calcula el total de la tarea multiplicando el precion por la cantidad
        /// </summary>
        public virtual void CalculaTotal()
        {
            // Uses the cost backing field and Cantidad, which includes extraordinary quantity,
            // with no rounding, e.g. 12.5 times 120 gives 1500. Total keeps this value until the
            // next call.
            this.total = this.costoPlaneacion * this.Cantidad;
        }

        public virtual TipoPrecioAvanceSinContrato TipoPrecioAvanceSinContrato { get; set; }

        public virtual EstatusContratos EstadoGeneralContrato
        {
            get
            {
                // Recomputed from the four status properties on every read; nothing is stored.
                return GetEstadoGeneralContrato();
            }
        }
    }
}
