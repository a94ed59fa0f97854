/*
 * Personnel indirect-cost item that holds salary, factor, contribution and benefit figures as
 * plain settable values. Of these, it derives only SalarioGravable and the unit text. The
 * constructor turns on UsarPlantillaFSR and sets FactorSalarioBase to 1, so a new item starts with
 * a neutral base-salary factor rather than zero. Several properties carry DisplayName labels equal
 * to property names of PersonalEnIndirecto.
 */
using System;
using JalreRex.Commons;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using System.ComponentModel;

namespace Opus.BusinessDomain.Indirectos
{
    public class PersonalIndirecto : Indirecto, IPersonalIndirectos
    {
        private Opus.BusinessDomain.Propuesta.CalculosDecimalesInfo calculoDecimalesInfo;

        public PersonalIndirecto()
        {
            UsarPlantillaFSR = true;
            FactorSalarioBase = 1.0m;
        }

        [Reportable(false)]
        public virtual UnidadMedida Unidad { get; set; }

        public virtual string UnidadMedida
        {
            // Text of Unidad, or an empty string when no unit is set. Assignments are discarded,
            // so the value always follows Unidad.
            get { return Unidad != null ? Unidad.ToString() : String.Empty; }
            set { }
        }

        public virtual decimal PersonasEnOficina { get; set; }

        public virtual decimal PersonasEnCampo { get; set; }

        public virtual decimal SalarioBaseUnidad { get; set; }

        public virtual bool UsarPlantillaFSR { get; set; }

        /// <summary>
        /// Displayed as FactorDeSalarioBaseDeCotizacion, so the shown label differs from the
        /// property name.
        /// </summary>
        [DisplayName("FactorDeSalarioBaseDeCotizacion")]
        public virtual decimal FactorSalarioBase { get; set; }

        public virtual decimal SalarioBaseCotizacion{ get; set; }

        /// <summary>
        /// Displayed as FactorDePrestaciones, the same name as a property of PersonalEnIndirecto.
        /// </summary>
        [DisplayName("FactorDePrestaciones")]
        public virtual decimal ObligacionObreroPatronal { get; set; }

        public virtual decimal FactorSalarioGravable { get; set; }

        public virtual decimal SalarioGravable
        {
            // Factor times unit base salary with no rounding; for example, 1.1 × 250 gives 275.
            get { return FactorSalarioGravable * SalarioBaseUnidad; }
        }

        /// <summary>
        /// Displayed as PrestacionesPorDia, matching the PersonalEnIndirecto property of that name.
        /// </summary>
        [DisplayName("PrestacionesPorDia")]
        public virtual decimal SumaPrestaciones { get; set; }

        public virtual decimal FSR { get; set; }

        public virtual decimal SalarioRealUnidad { get; set; }

        public virtual decimal SalarioBasePeriodo { get; set; }
        public virtual decimal SalarioRealPeriodo { get; set; }
        public virtual decimal CuotasPatronalesCampo { get; set; }
        public virtual decimal CuotasPatronalesOficina { get; set; }
        public virtual decimal PrestacionesDeLeyCampo { get; set; }
        public virtual decimal PrestacionesDeLeyOficina { get; set; }

        #region IMPLEMENTACION DE TWIN CHILD

        public override void Add(Indirecto indirecto)
        {
            throw new NotImplementedException();
        }

        public override void Remove(Indirecto indirecto)
        {
            throw new NotImplementedException();
        }

        public override Indirecto GetChild(int indirectoOid)
        {
            throw new NotImplementedException();
        }

        public override System.Collections.Generic.IEnumerable<Indirecto> GetEnumComponentes()
        {
            return null; 
        }


        #endregion
    }
}
