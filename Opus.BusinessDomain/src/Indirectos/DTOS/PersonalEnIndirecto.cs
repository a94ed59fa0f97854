/*
 * Row of indirect-cost personnel that forms a tree through RenglonPadre, from which its level,
 * parent id and parent WBS code are derived. Salary figures are set from outside, while
 * SalarioGravable, a rounded Importe from Jornadas and SalarioRealUnidad, and a Porcentaje against
 * ImporteTotalPersonal are computed. ImporteTotalPersonal is not computed here; the caller must
 * fill it with the sum across rows. Per-date quantities and weekly, fortnightly and monthly
 * distributions live in dictionaries created with the object and exposed without setters, so
 * callers fill them in place.
 */
using System;
using System.ComponentModel;
using JalreRex.Commons;
using JalreRex.Commons.Data;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;
using System.Collections.Generic;


namespace Opus.BusinessDomain.Indirectos.DTOS
{
    public class PersonalEnIndirecto : IWBSReportableEntity<PersonalEnIndirecto,int,TipoDePersonalEnIndirecto>
    {
        /// <summary>
        /// Cached precision settings, filled on the first read of DecInfo.
        /// </summary>
        private Opus.BusinessDomain.Propuesta.CalculosDecimalesInfo calculoDecimalesInfo;

        /// <summary>
        /// Created with the instance and never replaced inside the class, so each getter below
        /// always returns the same dictionary.
        /// </summary>
        private IDictionary<DateTime, decimal> cantidadesPorDia = new Dictionary<DateTime, decimal>();
        private IDictionary<DateTime, decimal> distribucionSemanal = new Dictionary<DateTime, decimal>();
        private IDictionary<DateTime, decimal> distribucionQuincenal = new Dictionary<DateTime, decimal>();
        private IDictionary<DateTime, decimal> distribucionMensual = new Dictionary<DateTime, decimal>();
        private IDictionary<double, double> interrupciones = new Dictionary<double, double>();
        public virtual int Oid { get; set; }

        public TipoDePersonalEnIndirecto Tipo { get; set; }

        [DisplayName("Agrupador")]
        public PersonalEnIndirecto RenglonPadre { get; set; }

        [Reportable(false)]
        public int OidPadre
        {
            // 0 stands for no parent, so a root row reports OidPadre 0.
            get { return RenglonPadre == null ? 0 : RenglonPadre.Oid; }
        }

        public virtual string Descripcion { get; set; }

        #region Atributos no persistentes

        public virtual string Comentarios { get; set; }

        public virtual string UnidadMedida { get; set; }

        public virtual decimal Jornadas { get; set; }

        public virtual decimal Personas { get; set; }

        public virtual decimal SalarioBaseUnidad { get; set; }

        public virtual decimal FactorSalarioBaseDeCotizacion { get; set; }

        public virtual decimal SalarioBaseCotizacion { get; set; }

        public virtual decimal FactorDePrestaciones { get; set; }

        public virtual decimal FactorSalarioGravable { get; set; }

        /// <summary>
        /// Not rounded, unlike Importe. For example, SalarioBaseUnidad 300 and
        /// FactorSalarioGravable 1.05 give 315.
        /// </summary>
        public virtual decimal SalarioGravable
        {
            get { return SalarioBaseUnidad * FactorSalarioGravable; }
        }

        public virtual decimal PrestacionesPorDia { get; set; }

        public virtual decimal FSR { get; set; }

        public virtual decimal SalarioRealUnidad { get; set; }

        /// <summary>
        /// Jornadas times SalarioRealUnidad, rounded with Precision to DecInfo.Costos decimals; for
        /// example, 20 days at 412.345 give 8246.90 before rounding.
        /// </summary>
        public virtual decimal Importe
        {
            get { return (Jornadas * SalarioRealUnidad).Precision(DecInfo.Costos); }
        }

        /// <summary>
        /// Este es el resultado de la sumatoria de los Importes existentes en Renglones de
        /// Personal en Indirecto.
        /// </summary>
        [Reportable(false)]
        public virtual decimal ImporteTotalPersonal { get; set; }

        /// <summary>
        /// Share of the personnel total on a 0–100 scale: an Importe of 8246.90 out of 82469 gives
        /// 10. A zero total returns 0 instead of dividing.
        /// </summary>
        public virtual decimal Porcentaje{
            get {
                return ImporteTotalPersonal == 0.0m
                           ? 0.0m
                            : Importe/ImporteTotalPersonal*100;
            }
        }

        public virtual decimal SalarioBasePeriodo { get; set; }
        public decimal SalarioRealPeriodo { get; set; }

        public virtual DateTime FechaInicio { get; set; }

        public virtual DateTime FechaTermino { get; set; }

        public virtual decimal Duracion { get; set; }

        public virtual decimal DiasTrabajables { get; set; }

        public virtual double Esfuerzo { get; set; }

        [Reportable(false)]
        public virtual bool EstaProgramada { get; set; }

        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> CantidadesPorDia
        {
            get { return cantidadesPorDia; }
        }

        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> DistribucionSemanal
        {
            get { return distribucionSemanal; }
        }

        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> DistribucionQuincenal
        {
            get { return distribucionQuincenal; }
        }

        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> DistribucionMensual
        {
            get { return distribucionMensual; }
        }

        /// <summary>
        /// Settable slots with no initial value, so they are null until assigned.
        /// </summary>
        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribucion { get; set; }

        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribucion2 { get; set; }

        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> ColumnaTemporalDistribucion3 { get; set; }

        #endregion

        #region IImportable

        [Reportable(false)]
        public virtual int Posicion { get; set; }

        #endregion

        #region IExportableWBS<PersonalEnIndirecto,int>

        public virtual int Nivel
        {
            // Counts ancestors by recursing up RenglonPadre: a root is 0, its child 1 and a
            // grandchild 2.
            get { return RenglonPadre == null ? 0 : RenglonPadre.Nivel + 1; }
        }

        [Reportable(false)]
        public virtual string WBS { get; set; }

        [Reportable(false)]
        public virtual string WBSAgrupador
        {
            // Null for a root row.
            get { return (RenglonPadre == null ? null : RenglonPadre.WBS); }
        }

        [Reportable(false)]
        public virtual int NumHijos { get; set; }

        #endregion IExportableWBS<PersonalEnIndirecto,int>

        protected Opus.BusinessDomain.Propuesta.CalculosDecimalesInfo DecInfo
        {
            // Loads the settings from DecimalesInfoSingleton on the first read and caches them in
            // the field, so later Importe rounding reuses the same object.
            get { return calculoDecimalesInfo ?? (calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(String.Empty)); }
        }

    }
}
