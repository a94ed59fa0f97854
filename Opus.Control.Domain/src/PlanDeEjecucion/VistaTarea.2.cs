/*
 * Declares part of a task-row entity: mostly plain auto-properties for its tree placement,
 * quantities, costs, planned and actual dates, date-keyed distributions and contracting states,
 * plus a few members that derive values from them. CalculaTotal fills Total from one of two unit
 * prices depending on CostoConRecursos. WBS and WBSAgrupador read the same stored
 * WorkBreakdownStructure, the second only for scheduled Obra rows that have children. The three
 * per-category contract statuses feed both the general contract state and the text from
 * ObtenerEstadoParaContratacion, each recomputed on every read.
 */
using JalreRex.Commons;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Recursos;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public partial class VistaTarea : Entity, ITreeEntity, IEntityDTO, IWBSReportableEntity, ICosto
    {
        #region Campos persistentes

        public virtual int Nivel { get; set; }

        public virtual int LeftIndex { get; set; }

        public virtual int RightIndex { get; set; }

        public virtual int Indice { get; set; }

        public virtual TipoRenglon Tipo { get; set; }

        /// <summary>
        /// Nothing in this part keeps PadreId in step with Padre; assigning one leaves the other
        /// unchanged.
        /// </summary>
        public virtual ITreeEntity Padre { get; set; }

        public virtual int PadreId { get; set; }

        public virtual string WorkBreakdownStructure { get; set; }

        public virtual string ClaveUnidad { get; set; }

        public virtual decimal CantidadPresupuestada { get; set; }

        public virtual decimal CantidadExtraordinaria { get; set; }

        /// <summary>
        /// Has no setter, so it can only get a value during construction or through an override of
        /// this virtual getter; CalculaTotal multiplies both of its unit-price choices by it.
        /// </summary>
        public virtual decimal Cantidad { get; }

        public virtual decimal CostoPlaneacion { get; set; }

        public virtual decimal Total { get; set; }

        public virtual string Familia { get; set; }

        public virtual string SubFamilia { get; set; }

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

        public virtual Brush TaskBrush { get; set; }

        /// <summary>
        /// The constructor does not create this or any other dictionary property, so each stays
        /// null until a caller assigns it and readers must allow for that.
        /// </summary>
        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion { get; set; }

        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion2 { get; set; }

        public virtual Dictionary<DateTime, decimal> ColumnaTemporalDistribucion3 { get; set; }

        public virtual DateTime InicioRealOriginal { get; set; }

        public virtual decimal CantidadProgramada { get; set; }

        public virtual decimal Remanente { get; set; }

        public virtual decimal RemanentePorContratar { get; set; }

        public virtual bool EstaProgramada { get; set; }

        public virtual decimal DiasTrabajables { get; set; }

        public virtual decimal TotalPrecioUnitario { get; set; }

        public virtual decimal TotalCostoDirecto { get; set; }

        public virtual decimal TotalProgramado { get; set; }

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

        public virtual string ContratistaPrincipal { get; set; }

        public virtual string ContratistaEquipo { get; set; }

        public virtual string ContratistaFletes { get; set; }

        public virtual string ContratistaServicios { get; set; }

        public virtual IDictionary<DateTime, decimal> CantidadesPorDia { get; set; }

        public virtual IDictionary<DateTime, decimal> DistribucionSemanal { get; set; }

        public virtual IDictionary<DateTime, decimal> DistribucionQuincenal { get; set; }

        public virtual IDictionary<DateTime, decimal> DistribucionMensual { get; set; }

        /// <summary>
        /// Unlike the other maps this one is keyed and valued by double rather than by DateTime and
        /// decimal.
        /// </summary>
        public virtual IDictionary<double, double> Interrupciones { get; set; }

        public virtual IDictionary<DateTime, DateTime> InterrupcionesFechas { get; set; }

        public virtual Composicion Composicion { get; set; }

        public virtual bool CantidadesDistribuidas { get; set; }

        public virtual TipoPronosticoContrato TipoPronosticoContrato { get; set; }

        public virtual Confiabilidad Confiabilidad { get; set; }

        public virtual int IdOferta { get; set; }

        public virtual bool SalidasBodegaCompletadas { get; set; }

        public virtual bool BloquearCosto { get; set; }

        public virtual int EDCId { get; set; }

        #endregion

        /// <summary>
        /// Leaves every member at its default: 0 for numbers, false for flags, DateTime.MinValue
        /// for dates and null for strings, references and dictionaries.
        /// </summary>
        public VistaTarea()
        {
        }

        #region Getters de DTO (Se llaman sólo al devolver el objeto como json o dto)

        /// <summary>
        /// Renders the enum name of Tipo; a numeric value with no named member comes back as its
        /// digits.
        /// </summary>
        public virtual string TipoDeRenglon
        {
            get
            {
                return Tipo.ToString();
            }
        }

        public virtual decimal DuracionAvanzada { get; set; }
        public virtual decimal DuracionAvanzadaFisico { get; set; }

        public virtual string PorcentajeAvance { get; set; }

        public virtual int AlertaGantt { get; set; }

        /// <summary>
        /// Falls back to the base text only when Nombre is exactly the empty string; any other
        /// value of Nombre is returned as it is.
        /// </summary>
        public override string ToString()
        {
            if (Nombre == String.Empty)
                return base.ToString();
            else
                return Nombre;
        }
        #endregion
        #region KPIs Financieros del Avance Físico y Financiero

        /// <summary>
        /// Chooses the unit price by CostoConRecursos and scales it by Cantidad. For example, with
        /// CostoConRecursos 0, CostoPlaneacion 10 and Cantidad 5 the Total is 50. With a nonzero
        /// CostoConRecursos, TotalPrecioUnitario 12 and the same Cantidad it is 60.
        /// </summary>
        public virtual void CalculaTotal()
        {

            // Debug.WriteLine is compiled only into builds that define DEBUG, so this trace has no
            // effect in release builds.
            Debug.WriteLine("VT.CalculaTotal: " + ClaveTarea);

            if (CostoConRecursos == 0)
                Total = CostoPlaneacion * Cantidad;
            else
                Total = TotalPrecioUnitario * Cantidad;

            return;
        }

        /// <summary>
        /// This KPI and the ones after it are plain stored values; nothing here computes them, so
        /// they hold whatever a caller last set.
        /// </summary>
        public virtual decimal ImporteEjecutadoAPrecioPromedioContratado
        {
            set; get;
        }

        public virtual decimal VariacionDelCosto
        {
            set; get;
        }

        public virtual decimal VariacionDelPrograma
        {
            set; get;
        }

        public virtual decimal EstimadoALaTerminacion
        {
            set; get;
        }

        public virtual decimal EstimadoParaCompletar
        {
            set; get;
        }

        public virtual decimal VariacionALaTerminacion
        {
            set; get;
        }

        /// <summary>
        /// Get-only like Cantidad, so nothing in this class can assign it after construction.
        /// </summary>
        public virtual decimal CantidadAvanzadaAFechaCorte
        {
            get;
        }

        public virtual decimal PorcentajeAvanzadoAFechaCorte
        {
            get;
        }

        #endregion

        #region Campos no necesarios para BD. Campos para contratos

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

        #endregion

        #region Campos no necesarios para BD

        /// <summary>
        /// Exposes the inherited Id under another name; it has no storage of its own.
        /// </summary>
        public virtual int Oid { get { return Id; } }

        /// <summary>
        /// Always returns null; it does not follow Padre or PadreId.
        /// </summary>
        public virtual VistaTarea RenglonPadre
        {
            get
            {
                return null;
            }

        }

        /// <summary>
        /// Alias over WorkBreakdownStructure; both names read and write the same value.
        /// </summary>
        public virtual string WBS
        {
            get
            {
                return WorkBreakdownStructure;
            }
            set
            {
                WorkBreakdownStructure = value;
            }
        }

        /// <summary>
        /// Returns the WBS only for rows that have children, are scheduled and are of type Obra.
        /// For example, NumHijos 3, EstaProgramada true and Tipo Obra give WBS. NumHijos 0 gives
        /// null whatever the other two are.
        /// </summary>
        public virtual string WBSAgrupador
        {
            get
            {
                if (NumHijos > 0 && EstaProgramada && Tipo == TipoRenglon.Obra)
                    return WBS;
                return null;
            }

        }

        #endregion

        #region NumHijos

        // Enforces NHibernate to use the off NumHijos typep (Hizo falta cuando se abrió el archivo .hbm e FWII con Open XML SDK)
        public virtual int NumHijos
        {
            get;
            set;
        }

        #endregion NumHijos

        #region Contrato

        #region estatusContratos

        /// <summary>
        /// Has no backing field; each read re-evaluates the three category statuses.
        /// </summary>
        public virtual EstatusContratos EstadoGeneralContrato
        {
            get { return GetEstadoGeneralContrato(); }
        }

        /// <summary>
        /// Inprime loestado de contratación de la clave
        /// </summary>
        /// <returns></returns>
        public virtual string ObtenerEstadoParaContratacion()
        {

            // Lists the statuses in a fixed order (equipment, freight, works) and drops the
            // NoContratado ones. The filter is lazy and runs twice, once for Count and once for
            // Join.
            var estatus = new List<EstatusContratoFleteTrabajoEquipo> {
                EstatusContratosEquipos,
                EstatusContratosFletes,
                EstatusContratosTrabajos
            }.Where(x => x != EstatusContratoFleteTrabajoEquipo.NoContratado);

            // Joins the remaining enum names with commas, in list order. For example, Equipos
            // ConClave, Fletes NoContratado and Trabajos NoRequerido give "ConClave,NoRequerido".
            // When all three are NoContratado the result is just "NoContratado".
            return estatus.Count() == 0 ? EstatusContratoFleteTrabajoEquipo.NoContratado.ToString() : String.Join(",", estatus);
        }
        /// <summary>
        /// The checks run in priority order, so their sequence decides the result. Three
        /// NoRequerido give NoRequerido. Otherwise any ConClave gives Requerido, then any
        /// NoContratado gives RequeridoYNoContratado. For example, Equipos NoRequerido, Fletes
        /// ConClave and Trabajos NoContratado yield Requerido, because the ConClave test comes
        /// first.
        /// </summary>
        private EstatusContratos GetEstadoGeneralContrato()
        {
            if (EstatusContratosEquipos == EstatusContratoFleteTrabajoEquipo.NoRequerido
            && EstatusContratosFletes == EstatusContratoFleteTrabajoEquipo.NoRequerido
            && EstatusContratosTrabajos == EstatusContratoFleteTrabajoEquipo.NoRequerido)
            {
                return EstatusContratos.NoRequerido;
            }

            if (EstatusContratosEquipos == EstatusContratoFleteTrabajoEquipo.ConClave
            || EstatusContratosFletes == EstatusContratoFleteTrabajoEquipo.ConClave
            || EstatusContratosTrabajos == EstatusContratoFleteTrabajoEquipo.ConClave)
            {
                return EstatusContratos.Requerido;
            }

            if (EstatusContratosEquipos == EstatusContratoFleteTrabajoEquipo.NoContratado
            || EstatusContratosFletes == EstatusContratoFleteTrabajoEquipo.NoContratado
            || EstatusContratosTrabajos == EstatusContratoFleteTrabajoEquipo.NoContratado)
            {
                return EstatusContratos.RequeridoYNoContratado;
            }

            // Reached only when none of the three is ConClave or NoContratado and at least one is
            // not NoRequerido.
            return EstatusContratos.RequeridoYContratado;

        }

        #endregion

        public virtual TipoPrecioAvanceSinContrato TipoPrecioAvanceSinContrato { get; set; }

        #endregion

    }
}
