/*
 * Models one budget-sheet charge, optionally tied to a row, and exposes it as a data contract, an
 * expression and a formula variable. Its name is its key: equality and hashing use only Nombre,
 * and Variable prefixes that name with P. Parallel fields suffixed Mn, Me and Mo hold the
 * evaluated expression text, the per-charge result, the total result and the variable value. Clone
 * and the Update overloads copy these fields between instances. Clone drops the sheet, the row and
 * the id, and the Update methods never touch Oid, sheet or row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    [DataContract]
    [KnownType(typeof(TipoSobrecosto))]
    public class Sobrecosto: ISobrecosto, IDomainObject, IExpresionSobrecosto, IVariableSobrecosto
    {
        #region Constructors
        /// <summary>
        /// Leaves every member at its default: nulls, zeros and false. Unlike the other
        /// constructor, SumaEnTotal and SeImprime start false here, and Nombre starts null.
        /// </summary>
        public Sobrecosto() { }

        public Sobrecosto(HojaDePresupuesto hojaDePresupuesto, RenglonDePresupuesto renglonDePresupuesto, string nombre, string descripcion, 
            int posicion, TipoSobrecosto tipoSobrecosto)
        {
            // Both null and empty names are rejected, and both with ArgumentNullException. A name
            // is required because Equals, GetHashCode, Variable and ToString all build on Nombre.
            if (string.IsNullOrEmpty(nombre))
            {
                throw new ArgumentNullException("nombre");
            }

            InitializeSobrecosto(hojaDePresupuesto, renglonDePresupuesto, nombre, descripcion, posicion, tipoSobrecosto);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Oid is part of the data contract, but the sheet and row references below are not, so a
        /// serialized copy carries no links back to them.
        /// </summary>
        [DataMember]
        public virtual int Oid { get; set; }

        [Reportable(false)]
        public virtual HojaDePresupuesto HojaDePresupuesto { get; set; }

        [Reportable(false)]
        public virtual RenglonDePresupuesto RenglonDePresupuesto { get; set; }

        /// <summary>
        /// Posicion is also the source of IdFormula, so moving a charge changes its formula id.
        /// </summary>
        [Reportable(false)]
        [DataMember]
        public virtual int Posicion { get; set; }

        [DataMember]
        public virtual string Descripcion { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual TipoSobrecosto Tipo { get; set; }

        /// <summary>
        /// The initializing constructor sets this flag and SeImprime to true, and the two financing
        /// flags to false.
        /// </summary>
        [Reportable(false)]
        [DataMember]
        public virtual bool SumaEnTotal { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual bool SeImprime { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual bool IngresoDeFinanciamiento { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual bool EgresoDeFinanciamiento { get; set; }

        /// <summary>
        /// The ResultadoTotal fields are a second set of results, separate from the Resultado
        /// fields in the expression section. Each set has its own Mn, Me and Mo values and its own
        /// setters.
        /// </summary>
        [Reportable(false)]
        [DataMember]
        public virtual decimal ResultadoTotalMn { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual decimal ResultadoTotalMe { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual decimal ResultadoTotalMo { get; set; }

        /// <summary>
        /// Joins name and description with a spaced dash. For example, "A" and "B" give "A - B",
        /// and a null description gives "A - ".
        /// </summary>
        public virtual string NombreDesc
        {
            get { return Nombre + " - " + Descripcion; }
        }

        #endregion

        #region ExpresionSobrecosto Members

        [DataMember]
        public virtual string Nombre { get; set; }

        /// <summary>
        /// Starts as an empty string through the initializing constructor. The three evaluated
        /// texts below likewise start empty, one for each of Mo, Mn and Me.
        /// </summary>
        [DataMember]
        public virtual string Expresion { get; set; }

        [DataMember]
        public virtual string ExpresionEvaluadaMo { get; set; }

        [DataMember]
        public virtual string ExpresionEvaluadaMn { get; set; }

        [DataMember]
        public virtual string ExpresionEvaluadaMe { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual decimal ResultadoMn { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual decimal ResultadoMe { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual decimal ResultadoMo { get; set; }

        #endregion

        #region VariableSobrecosto Members

        /// <summary>
        /// Built from the name on each read, so a Nombre of "IND" yields "PIND". Renaming the
        /// charge changes its variable name too.
        /// </summary>
        [Reportable(false)]
        public virtual string Variable
        {
            get { return string.Format("P{0}", Nombre); }
        }

        /// <summary>
        /// The Valor fields are the values this charge contributes as a variable. Update skips them
        /// when its flag is false.
        /// </summary>
        [Reportable(false)]
        [DataMember]
        public virtual decimal ValorMn { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual decimal ValorMe { get; set; }

        [Reportable(false)]
        [DataMember]
        public virtual decimal ValorMo { get; set; }

        /// <summary>Condition of a contingent charge; a charge that has one adds nothing.</summary>
        [Reportable(false)]
        public virtual string Eventual { get; set; }

        /// <summary>Variables of the formula that stand for factors.</summary>
        [Reportable(false)]
        public virtual IList<VariableDeFormula> Variables { get; set; } = new List<VariableDeFormula>();

        /// <summary>The sheet's id; its charges carry national amounts.</summary>
        [Reportable(false)]
        public virtual int IdPresupuesto => HojaDePresupuesto?.Oid ?? 0;

        /// <summary>A footer charge is a factor: its id is its position, negated and counted from one.</summary>
        [Reportable(false)]
        public virtual int IdFormula => -(Posicion + 1);

        /// <summary>
        /// Matches only on Nombre, ignoring Oid, Posicion, Tipo and the owning sheet. Two charges
        /// from different sheets with the same name are therefore equal, and one of them drops out
        /// of a set. A subclass instance can match, but a VarSobrecosto with the same name cannot.
        /// </summary>
        public override bool Equals(object obj)
        {
            var otro = obj as Sobrecosto;
            return otro != null && Nombre == otro.Nombre;
        }

        /// <summary>
        /// Kept consistent with Equals by hashing only Nombre. Keep the name unchanged while the
        /// object sits in a hashed collection, or lookups will use the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Nombre.GetHashCode();
        }

        public override string ToString()
        {
            return Nombre;
        }

        #endregion

        #region Domain Actions

        /// <summary>
        /// These setters only assign their result field, with no checks. Clone uses them to restore
        /// results after construction.
        /// </summary>
        public virtual void SetResultadoMe(decimal resultado)
        {
            ResultadoMe = resultado;
        }

        public virtual void SetResultadoMo(decimal resultado)
        {
            ResultadoMo = resultado;
        }

        public virtual void SetResultadoMn(decimal resultado)
        {
            ResultadoMn = resultado;
        }

        public virtual void SetResultadoTotalMn(decimal resultado)
        {
            ResultadoTotalMn = resultado;
        }

        public virtual void SetResultadoTotalMe(decimal resultado)
        {
            ResultadoTotalMe = resultado;
        }

        public virtual void SetResultadoTotalMo(decimal resultado)
        {
            ResultadoTotalMo = resultado;
        }

        /// <summary>
        /// The copy is detached: it gets a null sheet and row and Oid 0. Eventual is not copied,
        /// and Variables starts as a new empty list. Because it goes through the validating
        /// constructor, an empty Nombre throws here too.
        /// </summary>
        public virtual IExpresionSobrecosto Clone()
        {
            var copia = new Sobrecosto(null, null, Nombre, Descripcion, Posicion, Tipo)
                            {
                                Oid = 0,
                                Expresion = Expresion,
                                ExpresionEvaluadaMo = ExpresionEvaluadaMo,
                                ExpresionEvaluadaMn = ExpresionEvaluadaMn,
                                ExpresionEvaluadaMe = ExpresionEvaluadaMe,
                                ValorMn = ValorMn,
                                ValorMe = ValorMe,
                                ValorMo = ValorMo,
                                SumaEnTotal = SumaEnTotal,
                                SeImprime = SeImprime,
                                IngresoDeFinanciamiento = IngresoDeFinanciamiento,
                                EgresoDeFinanciamiento = EgresoDeFinanciamiento
                            };
            // The constructor runs before the initializer and zeroes all six result fields, so
            // they are restored here after construction.
            copia.SetResultadoMn(ResultadoMn);
            copia.SetResultadoMe(ResultadoMe);
            copia.SetResultadoMo(ResultadoMo);
            copia.SetResultadoTotalMn(ResultadoTotalMn);
            copia.SetResultadoTotalMe(ResultadoTotalMe);
            copia.SetResultadoTotalMo(ResultadoTotalMo);

            return copia;
        }

        /// <summary>
        /// Same as passing true, so the Valor fields are copied as well.
        /// </summary>
        public virtual void Update(Sobrecosto sobrecosto)
        {
            Update(sobrecosto, true);
        }

        /// <summary>
        /// Copies name, type, description, position, expressions, flags and all six results. Oid,
        /// the sheet and row references, Eventual and Variables are left untouched.
        /// </summary>
        public virtual void Update(Sobrecosto sobrecosto, bool updatePorcentajes)
        {
            if (sobrecosto == null)
                throw new ArgumentNullException("sobrecosto");

            Nombre = sobrecosto.Nombre;
            Tipo = sobrecosto.Tipo;
            Descripcion = sobrecosto.Descripcion;
            Posicion = sobrecosto.Posicion;
            Expresion = sobrecosto.Expresion;
            ExpresionEvaluadaMo = sobrecosto.ExpresionEvaluadaMo;
            ExpresionEvaluadaMn = sobrecosto.ExpresionEvaluadaMn;
            ExpresionEvaluadaMe = sobrecosto.ExpresionEvaluadaMe;
            SumaEnTotal = sobrecosto.SumaEnTotal;
            SeImprime = sobrecosto.SeImprime;
            IngresoDeFinanciamiento = sobrecosto.IngresoDeFinanciamiento;
            EgresoDeFinanciamiento = sobrecosto.EgresoDeFinanciamiento;
            ResultadoMn = sobrecosto.ResultadoMn;
            ResultadoMe = sobrecosto.ResultadoMe;
            ResultadoMo = sobrecosto.ResultadoMo;
            ResultadoTotalMn = sobrecosto.ResultadoTotalMn;
            ResultadoTotalMe = sobrecosto.ResultadoTotalMe;
            ResultadoTotalMo = sobrecosto.ResultadoTotalMo;

            // With false, this object keeps its current ValorMn, ValorMe and ValorMo, and only the
            // fields above change.
            if (updatePorcentajes)
            {
                ValorMn = sobrecosto.ValorMn;
                ValorMe = sobrecosto.ValorMe;
                ValorMo = sobrecosto.ValorMo;
            }
        }

        /// <summary>
        /// Reachable only through an IExpresionSobrecosto reference. It copies the name, the
        /// expression texts and the three Resultado values, but not the totals, Valor fields or
        /// flags. A null argument fails with NullReferenceException on the first line.
        /// </summary>
        void IExpresionSobrecosto.Update(IExpresionSobrecosto expresionSobrecosto)
        {
            Nombre = expresionSobrecosto.Nombre;
            Expresion = expresionSobrecosto.Expresion;
            ExpresionEvaluadaMo = expresionSobrecosto.ExpresionEvaluadaMo;
            ExpresionEvaluadaMn = expresionSobrecosto.ExpresionEvaluadaMn;
            ExpresionEvaluadaMe = expresionSobrecosto.ExpresionEvaluadaMe;
            ResultadoMn = expresionSobrecosto.ResultadoMn;
            ResultadoMe = expresionSobrecosto.ResultadoMe;
            ResultadoMo = expresionSobrecosto.ResultadoMo;
        }

        /// <summary>
        /// Sets the starting state for a new charge: empty expression texts, zero values and
        /// results, printing and summing on, and both financing flags off.
        /// </summary>
        private void InitializeSobrecosto(HojaDePresupuesto hojaDePresupuesto, RenglonDePresupuesto renglonDePresupuesto, 
            string nombre, string descripcion, int posicion, TipoSobrecosto tipoSobrecosto)
        {
            HojaDePresupuesto = hojaDePresupuesto;
            RenglonDePresupuesto = renglonDePresupuesto;
            Nombre = nombre;
            Descripcion = descripcion;
            Posicion = posicion;
            Tipo = tipoSobrecosto;
            Expresion = string.Empty;
            ExpresionEvaluadaMo = string.Empty;
            ExpresionEvaluadaMn = string.Empty;
            ExpresionEvaluadaMe = string.Empty;
            ValorMn = decimal.Zero;
            ValorMe = decimal.Zero;
            ValorMo = decimal.Zero;
            SumaEnTotal = true;
            SeImprime = true;
            IngresoDeFinanciamiento = false;
            EgresoDeFinanciamiento = false;
            ResultadoMn = decimal.Zero;
            ResultadoMe = decimal.Zero;
            ResultadoMo = decimal.Zero;
            ResultadoTotalMn = decimal.Zero;
            ResultadoTotalMe = decimal.Zero;
            ResultadoTotalMo = decimal.Zero;
        }

        #endregion
    }
}
