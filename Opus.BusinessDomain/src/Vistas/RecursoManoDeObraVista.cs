/*
 * View of a labor resource: CopiarEstado copies wages, payroll contribution amounts and factors,
 * and the FSR sheet reference from a RecursoManoDeObra, while a few wage values are computed on
 * read from those copies. Rounding goes through Precision with digit settings from a per-instance
 * CalculosDecimalesInfo fetched lazily. FactorDeDemanda is derived from the base and tabulated
 * wages whenever it is read as zero.
 */
using System;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using JalreRex.Commons.Rounding;

namespace Opus.BusinessDomain.Vistas
{
    public class RecursoManoDeObraVista : RecursoVista
    {
        /// <summary>
        /// Zero means not yet computed; see FactorDeDemanda.
        /// </summary>
        private decimal factorDeDemanda;
        private CalculosDecimalesInfo calculoDecimalesInfo;

        private CalculosDecimalesInfo decInfo
        {
            get
            {
                if (calculoDecimalesInfo == null)
                {
                    // Fetched on first use with an empty key and then reused by this instance.
                    calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(string.Empty);
                }
                return calculoDecimalesInfo;
            }
        }

        public RecursoManoDeObraVista()
        { }

        public RecursoManoDeObraVista(RecursoManoDeObra recurso) : base(recurso)
        {
            CopiarEstado(recurso);
        }

        public virtual decimal SalarioBase { get; set; }
        public virtual decimal SalarioTabulado { get; set; }
        
        public virtual decimal FactorDeDemanda
        {
            get
            {
                // A stored zero is recomputed on each read, e.g. SalarioBase 300 and
                // SalarioTabulado 250 give 1.2; a nonzero value stays cached, so later wage
                // changes do not update it unless the setter resets it to zero.
                if (factorDeDemanda == decimal.Zero)
                {
                    // A zero tabulated wage yields zero instead of a division by zero.
                    if (SalarioTabulado != decimal.Zero)
                        factorDeDemanda = SalarioBase / SalarioTabulado;
                    else factorDeDemanda = Decimal.Zero;
                }
                return factorDeDemanda;
            }
            set { factorDeDemanda = value; }
        }
        public virtual decimal SalarioBaseMonedaNacional { get; set; }
        public virtual decimal SalarioBaseMonedaExtranjera { get; set; }
        public virtual decimal FactorDeSalarioReal { get; set; }

        #region Reactivos

        public virtual decimal VecesSalarioMin { get; set; }
        public virtual decimal FactorSalarioBase { get; set; }
        public virtual decimal SalarioBaseCotizacion
        {
            // SalarioBase goes through Precision with the Costos setting, is multiplied by
            // FactorSalarioBase, and the product goes through Precision again.
            get { return (SalarioBase.Precision((int)decInfo.Costos) * FactorSalarioBase).Precision((int)decInfo.Costos); }
            set
            {
                // Writing stores only the ratio to SalarioBase, under the CantidadesFASAR
                // precision, so a later read may differ from the value written; with SalarioBase
                // zero the write is ignored. E.g. base 300 and a written 345 store 1.15.
                if (SalarioBase != 0.0M)
                {
                    FactorSalarioBase = (value / SalarioBase)
                        .Precision((int)decInfo.CantidadesFASAR);
                }
            }
        }
        public virtual decimal ExcendenteTresSalarios { get; set; }
        public virtual decimal AplicacionIMMS { get; set; }
        public virtual decimal CuotaFija { get; set; }
        public virtual decimal PrestacionesEnEspecie { get; set; }
        public virtual decimal PrestacionesEnDinero { get; set; }
        public virtual decimal InvalidezVida { get; set; }
        public virtual decimal CesantiaEdadAvanzada { get; set; }
        public virtual decimal RiesgosDeTrabajo { get; set; }
        public virtual decimal Guarderias { get; set; }
        public virtual decimal SAR { get; set; } //No confundirse sar y FAS-SAR.
        public virtual decimal SumaPrestacionesIMSS { get; set; }
        public virtual decimal FactorCuotaPatronalIMSS { get; set; }
        public virtual decimal INFONAVIT { get; set; }
        public virtual decimal ImpuestoSobreNomina { get; set; }
        public virtual decimal SumaPrestaciones { get; set; }
        public virtual decimal ObligacionObreroPatronal { get; set; }
        public virtual decimal FactorSalarioGravable { get; set; }
        /// <summary>
        /// Computed on each read from FactorSalarioGravable and SalarioBase; nothing stores it.
        /// </summary>
        public virtual decimal SalarioGravable { get { return FactorSalarioGravable * SalarioBase; } }
        public virtual bool UtilizarHojaDeFsr { get; set; } //Saber si es necesario utilizar la hoja de FSR para almacenar los datos del usuario. 
        public virtual string CategoriaFasar { get; set; } //Nombre de la Hoja de FSR utilizada por el recurso.
        public virtual int CategoriaFasarId { get; set; }
        /// <summary>
        /// Uses the national-currency base wage, while SalarioReal below uses SalarioBase; the
        /// foreign-currency real wage is a stored value instead.
        /// </summary>
        public virtual decimal SalarioRealMonedaNacional { get { return SalarioBaseMonedaNacional * FactorDeSalarioReal; } }
        public virtual decimal SalarioRealMonedaExtranjera { get; set; }
        public virtual decimal SalarioReal { get { return SalarioBase * FactorDeSalarioReal; } }
        #endregion

        /// <summary>
        /// Throws ArgumentException for any resource other than RecursoManoDeObra before copying
        /// anything.
        /// </summary>
        public override void CopiarEstado(Recurso recurso)
        {
            var otroRecurso = recurso as RecursoManoDeObra;
            if (otroRecurso == null)
            {
                var mensaje = string.Format("El insumo {0} no es de tipo Mano de Obra.", recurso.Clave);
                throw new ArgumentException(mensaje);
            }
            base.CopiarEstado(recurso);
            SalarioBase = otroRecurso.SalarioBase;
            SalarioBaseMonedaNacional = otroRecurso.SalarioBaseMonedaNacional;
            SalarioBaseMonedaExtranjera = otroRecurso.SalarioBaseMonedaExtranjera;
            FactorDeSalarioReal = otroRecurso.FactorDeSalarioReal;
            VecesSalarioMin = otroRecurso.VecesSalarioMin;

            FactorSalarioBase = otroRecurso.FactorSalarioBase;

            ExcendenteTresSalarios = otroRecurso.ExcendenteTresSalarios;
            AplicacionIMMS = otroRecurso.AplicacionIMMS;
            CuotaFija = otroRecurso.CuotaFija;
            PrestacionesEnEspecie = otroRecurso.PrestacionesEnEspecie;
            PrestacionesEnDinero = otroRecurso.PrestacionesEnDinero;
            InvalidezVida = otroRecurso.InvalidezVida;
            CesantiaEdadAvanzada = otroRecurso.CesantiaEdadAvanzada;
            RiesgosDeTrabajo = otroRecurso.RiesgosDeTrabajo;
            Guarderias = otroRecurso.Guarderias;
            SAR = otroRecurso.SAR;
            SumaPrestacionesIMSS = otroRecurso.SumaPrestacionesIMSS;
            FactorCuotaPatronalIMSS = otroRecurso.FactorCuotaPatronalIMSS;
            INFONAVIT = otroRecurso.INFONAVIT;
            ImpuestoSobreNomina = otroRecurso.ImpuestoSobreNomina;
            SumaPrestaciones = otroRecurso.SumaPrestaciones;
            ObligacionObreroPatronal = otroRecurso.ObligacionObreroPatronal;
            FactorSalarioGravable = otroRecurso.FactorSalarioGravable;
            UtilizarHojaDeFsr = otroRecurso.UtilizarHojaDeFsr;
            SalarioRealMonedaExtranjera = otroRecurso.SalarioRealMonedaExtranjera;
            // FactorDeDemanda is not copied; if still zero it is derived from SalarioBase and
            // SalarioTabulado on the next read.
            SalarioTabulado = otroRecurso.SalarioTabulado;
            // A missing FSR category gives an empty name but leaves CategoriaFasarId at its
            // current value, zero for a new view.
            CategoriaFasar = otroRecurso.CategoriaFasar == null ? string.Empty : otroRecurso.CategoriaFasar.Nombre;
            CategoriaFasarId = otroRecurso.CategoriaFasar == null ? CategoriaFasarId : otroRecurso.CategoriaFasar.Oid;
        }
    }
}
