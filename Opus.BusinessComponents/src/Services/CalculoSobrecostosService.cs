/*
 * Evaluates overhead (sobrecosto) formulas for budget rows with a USP Express parser and writes
 * each solved value back onto the matching Sobrecosto item. CalcularSobrecostos collects variables
 * for a set of budget ids and runs the unit passes and then the total. EvaluarSobrecostos does the
 * same for one row, choosing variables by the sign of their budget id. Variables stored under the
 * negated budget id feed the foreign-currency pass, and positive ids feed the national one.
 * InicializarSobrecostos sets uspParser, proyecto and sobrecostosDelPie, so it must run before any
 * evaluation; the first constructor calls it.
 */
using System;
using System.Collections;
using USP.Express.Pro;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Recursos;
using System.Collections.Generic;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.Propuesta;
using JalreRex.Dao;
using Jalrerex.Windows.ProjectSession.Services;
using Opus.BusinessDomain.Commons;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using System.Linq;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;

namespace Opus.BusinessComponents.Services
{
    /// <summary>
    /// Servicio para el calculo del costo de un concepto. No realiza modificaciones en la base de datos ni en ningun objeto.
    /// </summary>
    public partial class CalculoSobrecostosService : ICalculoSobrecostosService
    {
        /// <summary>
        /// Selects which currency pass GenerarVariablesParser builds variables for. For rows that
        /// are not general concepts, MonedaObra matches no switch case there, so no completion step
        /// runs.
        /// </summary>
        private enum TipoMoneda
        {
            MonedaObra,
            MonedaNacional,
            MonedaExtranjera
        }

        /// <summary>
        /// Holds a parsed expression together with its variable values and source formula text, and
        /// is the value type of listaDeFormulas.
        /// </summary>
        private class ExpressionStruct
        {
            public ExpressionTree Expression { get; set; }

            public VariableValuesCollection Variables { get; set; }

            public string Formula { get; set; }
        }

        #region Propiedades

        /// <summary>
        /// Copied from parserAdapter.UspParser in InicializarSobrecostos. Every pass goes through
        /// this one instance, so each Evaluar call reloads it with that pass's expressions and
        /// values.
        /// </summary>
        private USP.Express.Pro.Parser uspParser;

        private Dictionary<string, ExpressionStruct> listaDeFormulas;

        /// <summary>
        /// Key for ProjectSessionServices.GetProject and for the explosion service. Only the first
        /// constructor assigns it.
        /// </summary>
        private string ProjectSessionId;

        /// <summary>
        /// Cached by InicializarSobrecostos and read by CalcularSobrecostosUnitarios.
        /// EvaluarSobrecostos instead loads the project again on every call.
        /// </summary>
        private ProyectoPropuesta proyecto;

        /// <summary>
        /// The parser adapter.
        /// </summary>
        private readonly SobrecostosParserAdapter parserAdapter;

        /// <summary>
        /// The recalculo info.
        /// </summary>
        private readonly RecalculoInfo recalculoInfo;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculoSobrecostosService"/> class.
        /// </summary>
        /// <param name="recalculoInfo">The recalculo info.</param>
        /// <param name="sesionId">The sesion id.</param>
        public CalculoSobrecostosService(RecalculoInfo recalculoInfo, string sesionId)
        {
            // Order matters here: recalculoInfo must be set before the adapter is built, because
            // PrecisionCostos reads it. ProjectSessionId must also be set before
            // InicializarSobrecostos, which loads the project by that id.
            this.ProjectSessionId = sesionId;
            this.recalculoInfo = recalculoInfo;
            this.parserAdapter = new SobrecostosParserAdapter(PrecisionCostos, PrecisionFactores);
            this.InicializarSobrecostos(recalculoInfo.SobrecostosPresupuestos);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculoSobrecostosService"/> class.
        /// </summary>
        /// <param name="parser">The parser.</param>
        /// <param name="recalculoInfo">The recalculo info.</param>
        public CalculoSobrecostosService(SobrecostosParserAdapter parser, RecalculoInfo recalculoInfo)
        {
            // This constructor does not call InicializarSobrecostos, so uspParser and proyecto
            // stay unset until it is called. It also never assigns ProjectSessionId.
            this.parserAdapter = parser;
            this.recalculoInfo = recalculoInfo;
        }

        #endregion

        /// <summary>
        /// Cost and factor precision come from the recalculation's decimals at the time the
        /// constructor runs.
        /// </summary>
        private int PrecisionCostos => recalculoInfo.DecimalesInfo.Costos;

        /// <summary>
        /// Passed to the adapter as its second precision, next to the cost precision.
        /// </summary>
        private int PrecisionFactores => recalculoInfo.DecimalesInfo.FactoresSobrecostos;

        #region ICalculoSobrecostosService implementation

#pragma warning disable SA1611 // Element parameters should be documented
#pragma warning disable SA1615 // Element return value should be documented

        ///<inheritdoc />
        public IList<Sobrecosto> CalcularSobrecostos(IList<Sobrecosto> sobrecostos, List<int> oIdsPresupuesto, decimal costoDirecto, decimal costoDirectoMn, decimal costoDirectoMe)
        {
            // Obtengo las variables para el calculo de los sobrecostos del proyecto
            IList<IVariableSobrecosto> variablesSobrecosto = this.ObtenerVariablesSobrecosto(oIdsPresupuesto, costoDirecto, costoDirectoMn, costoDirectoMe);

            // Realizo los sobrecostos unitarios
            return CalcularSobrecostosUnitarios(sobrecostos, variablesSobrecosto);
        }
        ///<inheritdoc />
        public PresupuestoParaExplosion ObtenerRecursosExplosion(List<int> oIdsPresupuesto)
        {
            // Explodes down to the basic-resource level.
            var explosion = new ServicioExplosionPorConcepto(ProjectSessionId, new ParametrosDeExplosionArgs(NivelDeExplosion.RecursosBasicos));
            return explosion.ExplotarConceptos(explosion.ObtenerConceptos(ProjectSessionId, oIdsPresupuesto, FiltroOrigenRenglon.Todos).Cast<IConceptoExplosionable>().ToList(), true, true);
        }

        ///<inheritdoc />
        public void InicializarSobrecostos(IList<Sobrecosto> sobrecostos)
        {
            // The parser must come from the adapter before any evaluation, since
            // GenerarVariablesParser and Evaluar call uspParser directly.
            uspParser = parserAdapter.UspParser;
            sobrecostosDelPie = sobrecostos;
            // Replaces any previously cached project with the one for the current session id.
            proyecto = ProjectSessionServices.GetProject<ProyectoPropuesta>(ProjectSessionId);
        }

        ///<inheritdoc />
        public IList<Sobrecosto> EvaluarSobrecostos(RenglonDePresupuesto concepto, IList<IVariableSobrecosto> variables)
        {
            // Starts empty, and each pass below merges its results into it with
            // MapModelTool.AddRange.
            IList<Sobrecosto> sobrecostos = new List<Sobrecosto>();
            var idPresupuesto = concepto.HojaDePresupuesto.Oid;
            ProyectoPropuesta proy = ProjectSessionServices.GetProject<ProyectoPropuesta>(ProjectSessionId);
            int idMonedaNacional = proy.Moneda.Id;
            int idMonedaExt = 0;
            int idMonedaActual = 0;
            // With no exchange rates, idMonedaExt and idMonedaActual both stay 0, and 0 is also
            // the condition for the foreign pass of work rows below.
            if (proy.TipoCambio.Count > 0)
            {
                // The foreign id is whichever side of the first exchange rate is not the national
                // currency. Example: national id 1 and a rate of Moneda 1 to MonedaCambio 2 gives
                // 2; a rate of Moneda 2 to MonedaCambio 1 also gives 2.
                idMonedaExt = proy.TipoCambio[0].Moneda.Id == proy.Moneda.Id
                    ? proy.TipoCambio[0].MonedaCambio.Id
                    : proy.TipoCambio[0].Moneda.Id;
                // MonedaEnUso is read only when at least one exchange rate exists.
                idMonedaActual = proy.MonedaEnUso;
            }

            if (parserAdapter.EsConceptoGeneral(concepto))
            {
                // Conceptos Generales
                IList<IVariableSobrecosto> variable;
                // In national currency only the variables stored under this budget's own id are
                // used.
                if (idMonedaActual == idMonedaNacional)
                {
                    variable = (from v in variables where v.IdPresupuesto == idPresupuesto select v).ToList();
                }
                else if (idMonedaActual == idMonedaExt)
                {
                    // In foreign currency both the positive and the negated id are kept. Example:
                    // budget 15 keeps variables with id 15 and with id -15.
                    variable = (from v in variables where v.IdPresupuesto == idPresupuesto || v.IdPresupuesto == idPresupuesto * -1 select v).ToList();
                }
                else
                {
                    // Any other current currency keeps only the negated-id variables.
                    variable = (from v in variables where v.IdPresupuesto == idPresupuesto * -1 select v).ToList();
                }

                // The formulas are taken from the full variables list, while only the filtered
                // list supplies the values.
                var listHP = this.parserAdapter.ObtenerSobrecostosHP(variables);

                var listaParser = this.GenerarVariablesParser(concepto, listHP, variable, TipoMoneda.MonedaObra);
                var res = this.Evaluar(listHP, listaParser);
                // Adds the general-concept results to the empty list.
                sobrecostos = MapModelTool.AddRange(res, sobrecostos);
            }
            else
            {
                // Mano de obra
                var variableMn = variables.Where(v => v.IdPresupuesto == idPresupuesto).ToList();

                IList<Sobrecosto> sobrecostoMn = new List<Sobrecosto>();
                // Formulas for work rows come from the row's own price footer, not from the
                // variables.
                var sobrecostosHpMn = ObtenerPieDePreciosHP(concepto);
                var parserVariablesMn = GenerarVariablesParser(concepto, sobrecostosHpMn, variableMn, TipoMoneda.MonedaNacional);
                sobrecostoMn = this.Evaluar(sobrecostosHpMn, parserVariablesMn);
                sobrecostos = MapModelTool.AddRange(sobrecostoMn, sobrecostos);

                // Material y equipo extranjero
                if (idMonedaActual == 0)
                {
                    IList<Sobrecosto> sobrecostoMe = new List<Sobrecosto>();
                    // The foreign pass uses the variables stored under the negated id, so budget
                    // 15 reads id -15.
                    var variableNeg = variables.Where(v => v.IdPresupuesto == idPresupuesto * -1).ToList();
                    // The footer formulas are fetched again for the foreign pass.
                    var sobrecostosHpMoMe = ObtenerPieDePreciosHP(concepto);
                    var variablesSobrecostosMe = GenerarVariablesParser(concepto, sobrecostosHpMoMe, variableNeg, TipoMoneda.MonedaExtranjera);
                    sobrecostoMe = this.Evaluar(sobrecostosHpMoMe, variablesSobrecostosMe);
                    sobrecostos = MapModelTool.AddRange(sobrecostoMe, sobrecostos);
                }
            }
            // Holds the national results and, when the foreign pass ran, the foreign results too.
            return sobrecostos;
        }

        #endregion

        /// <summary>
        /// Runs one national-currency pass chosen by the current currency, then a foreign pass when
        /// the current currency id is 0, and finally the total. It needs at least one exchange rate
        /// on proyecto and a non-empty sobrecostos list, because TipoCambio[0] and First() throw
        /// otherwise.
        /// </summary>
        private IList<Sobrecosto> CalcularSobrecostosUnitarios(
            IList<Sobrecosto> sobrecostos,
            IList<IVariableSobrecosto> variables)
        {
            try
            {
                var idMonedaNacional = proyecto.Moneda.Id;
                // Same rule as in EvaluarSobrecostos: the side of the first rate that is not the
                // national currency is the foreign one.
                var idMonedaExtranjera = proyecto.TipoCambio[0].Moneda.Id == proyecto.Moneda.Id
                    ? proyecto.TipoCambio[0].MonedaCambio.Id
                    : proyecto.TipoCambio[0].Moneda.Id;
                var idMonedaActual = proyecto.MonedaEnUso;
                var idMonedaObra = proyecto.MonedaObra.Id;

                #region Variables variablesSobrecostosMn
                // Variables generales entidad RenglonDePresupuesto
                IList<VariableParser> parserVariables;

                if (idMonedaActual == idMonedaNacional)
                {
                    // National currency takes every variable with a positive budget id.
                    var variablesSobrecostosMn = from v in variables where v.IdPresupuesto > 0 select v;
                    var sobrecostosHpMn = this.parserAdapter.ObtenerSobrecostosHP(sobrecostos);
                    // The first item's row is the one used to decide general versus work concept
                    // and to complete the variables.
                    parserVariables = this.GenerarVariablesParser(sobrecostos.First().RenglonDePresupuesto, sobrecostosHpMn, variablesSobrecostosMn.ToList(), TipoMoneda.MonedaNacional);
                    IList<Sobrecosto> sobrecostoMn = this.Evaluar(sobrecostosHpMn, parserVariables);
                    sobrecostos = MapModelTool.AddRange(sobrecostoMn, sobrecostos);
                }
                else if (idMonedaActual == idMonedaExtranjera)
                {
                    // Foreign currency keeps only positive ids below 1000000. Example: id 999999
                    // is kept and 1000000 is dropped.
                    var variablesSobrecostosMn = from v in variables where v.IdPresupuesto > 0 && v.IdPresupuesto < 1000000 select v;
                    var sobrecostosHpMn = this.parserAdapter.ObtenerSobrecostosHP(sobrecostos);
                    parserVariables = this.GenerarVariablesParser(sobrecostos.First().RenglonDePresupuesto, sobrecostosHpMn, variablesSobrecostosMn.ToList(), TipoMoneda.MonedaNacional);
                    IList<Sobrecosto> sobrecostoMn = this.Evaluar(sobrecostosHpMn, parserVariables);
                    sobrecostos = MapModelTool.AddRange(sobrecostoMn, sobrecostos);
                }
                else if (idMonedaActual == idMonedaObra)
                {
                    // NO EXISTEN SOBRECOSTOS EN MONEDA OBRA
                }
                else
                {
                    // Any current currency that is not national, foreign or the work currency
                    // stops the calculation.
                    throw new ApplicationException("Error al calcular sobrecostos. Moneda actual no pertinente.");
                }
                #endregion

                #region Variables variablesSobrecostosMe
                // Variables generales entidad RenglonDePresupuesto
                if (idMonedaActual == 0)
                {
                    // The foreign pass takes every variable with a negative budget id.
                    var variablesSobrecostosMe = from v in variables where v.IdPresupuesto < 0 select v;
                    var sobrecostosHpMoMe = this.parserAdapter.ObtenerSobrecostosHP(sobrecostos);
                    parserVariables = this.GenerarVariablesParser(sobrecostos.First().RenglonDePresupuesto, sobrecostosHpMoMe, variablesSobrecostosMe.ToList(), TipoMoneda.MonedaExtranjera);
                    IList<Sobrecosto> sobrecostoMe = this.Evaluar(sobrecostosHpMoMe, parserVariables);
                    sobrecostos = MapModelTool.AddRange(sobrecostoMe, sobrecostos);
                }
                #endregion

                // Calculo el sobrecosto TOTAL
                CalculaSobrecostosTotal(sobrecostos, 1);
            }
            catch (Exception e)
            {
                // Any failure, including the currency error above, propagates to the caller.
                throw e;
            }
            // The same items now hold the per-pass results and the total.
            return sobrecostos;
        }

        private IList<VariableParser> GenerarVariablesParser(RenglonDePresupuesto renglon, IList<Sobrecosto> sobrecostos, IList<IVariableSobrecosto> variables, TipoMoneda moneda)
        {
            // Stored on the instance, so the currency of the last pass stays set after this call
            // returns.
            this.monedaEnEvaluacion = moneda;
            // Formula-level variables with a negative IdFormula and no parser variables yet become
            // Factor variables with the text value "1". Their scale, precision and mask come from
            // the adapter for that formula id.
            var parserVariables = from expresion in sobrecostos
                                  select expresion.Variables into vs
                                  from vXs in vs
                                  where vXs.IdFormula < 0 && vXs.VariablesParser == null
                                  select new VariableParser(
                                                            vXs.VariablePadre,
                                                            null,
                                                            parserAdapter.GeneradorFactorAbs(vXs.IdFormula),
                                                            parserAdapter.GeneradorPrecision(vXs.IdFormula),
                                                            parserAdapter.GeneradorMascara(vXs.IdFormula),
                                                            "1",
                                                            null,
                                                            1,
                                                            TipoVariable.Factor);

            // General concepts add one Expression variable per supplied variable, with its value
            // picked by ObtenerValorDeVariable for the pass currency.
            if (parserAdapter.EsConceptoGeneral(renglon))
            {
                // Conceptos generales (numérica)
                parserVariables = parserVariables.Concat(
                                                                from v in variables
                                                                select new VariableParser(
                                                                                            v.Nombre,
                                                                                            null,
                                                                                            parserAdapter.GeneradorFactorAbs(v.IdFormula),
                                                                                            parserAdapter.GeneradorPrecision(v.IdFormula),
                                                                                            parserAdapter.GeneradorMascara(v.IdFormula),
                                                                                            string.Empty,
                                                                                            null,
                                                                                            ObtenerValorDeVariable(moneda, v),
                                                                                            TipoVariable.Expresion));
            }

            // Every variable the parser exposes is added under the name Prefix.Variable, with an
            // empty text value and 0.
            parserVariables = parserVariables.Concat(
                                                        from ve in uspParser.GetAvailableVariables()
                                                        select new VariableParser(
                                                                                    ve.Prefix + "." + ve.Variable,
                                                                                    ve.Prefix,
                                                                                    ve.FactorAbs,
                                                                                    ve.Presicion,
                                                                                    ve.Mascara,
                                                                                    string.Empty,
                                                                                    null,
                                                                                    0,
                                                                                    TipoVariable.Factor));

            // Materialized here because the completion methods below call Add on this list.
            var listaVariables = parserVariables.ToList();

            // General concepts get their overhead values from the row's IndirectosPorFormula, and
            // work rows use the completion step for the pass currency.
            if (parserAdapter.EsConceptoGeneral(renglon))
            {
                // Conceptos generales
                CompletarParserVariables(listaVariables, renglon);
            }
            else
            {
                // Concepto de obra
                switch (moneda)
                {
                    case TipoMoneda.MonedaNacional:
                        CompletarParserVariablesMn(listaVariables, renglon);
                        break;
                    case TipoMoneda.MonedaExtranjera:
                        CompletarParserVariablesMe(listaVariables, renglon);
                        break;
                }
            }

            // The list can hold the same name more than once; Evaluar handles that.
            return listaVariables;
        }

        private void CompletarParserVariables(IList<VariableParser> parserVariables, RenglonDePresupuesto renglon)
        {
            #region Variables para Cálculo de Sobrecostos - General

            // Each Sobrecosto-type variable takes CostoMonedaActual of the first
            // IndirectosPorFormula entry whose Llave equals the variable id, and "0" when there is
            // none. Example: id 7 with a matching entry of 120.5 gives "120.5", formatted by
            // ToString in the current culture.
            foreach (var ve in uspParser.GetVariablesPorTipo(TipoVariable.Sobrecosto))
            {
                string valor;
                var temp = renglon.IndirectosPorFormula.Where(elemento => elemento.Llave == ve.Id).ToList();
                valor = temp.Any() ? temp.First().CostoMonedaActual.ToString() : "0";

                // Appended rather than replaced, so the same name can already be in the list as a
                // blank Factor added by GenerarVariablesParser.
                parserVariables.Add(new VariableParser(ve.Prefix + "." + ve.Variable, ve.Prefix, ve.FactorAbs, ve.Presicion, ve.Mascara, valor, null, 0, TipoVariable.Factor));
            }
            #endregion
        }

        private IList<Sobrecosto> Evaluar(IList<Sobrecosto> expresiones, IList<VariableParser> valores)
        {
            // The parser is loaded with this pass's expressions and values before solving; without
            // this step Solve would run on the previous pass's data.
            this.InicializarParser(this.ObtenerExpresiones(expresiones), valores);
            // Each variable name maps to null in the solve input, once even when it is given twice
            // (a parser variable blank and then with its value; the parser keeps the later one).
            var variables = valores.GroupBy(v => v.Name).ToDictionary(g => g.Key, g => (object)null);
            // The result is read by variable name in the loop below.
            var result = this.uspParser.Solve(variables);

            // Runs after solving, against the same expressions.
            this.ValidarFormulaTotal(expresiones);

            foreach (var v in valores)
            {
                // Matches by CompareTo, a culture-sensitive comparison where 0 means equal names.
                var sobrecosto = expresiones.Where(s => s.Nombre.CompareTo(v.Name) == 0);

                // Where never returns null, so the count decides whether the variable names an
                // overhead item.
                if (sobrecosto != null && sobrecosto.Count() > 0)
                {
                    // A positive dollar value marks a foreign amount, which fills ResultadoMe.
                    // Otherwise the solved value fills ResultadoMn.
                    if (v.Vdolar > 0)
                    {
                        var sobrecostoMe = sobrecosto.FirstOrDefault();
                        if (sobrecostoMe != null)
                        {
                            sobrecostoMe.ResultadoMe = Convert.ToDecimal(result[v.Name]);
                        }
                    }
                    else
                    {
                        var sobrecostoMn = sobrecosto.FirstOrDefault();
                        if (sobrecostoMn != null)
                        {
                            sobrecostoMn.ResultadoMn = Convert.ToDecimal(result[v.Name]);
                        }
                    }
                }
            }
            // The input items themselves receive their results, and the same list is returned.
            this.CalcularResultadosMonedaObra(expresiones);
            // The same list that came in is returned, now holding the results of this pass.
            return expresiones;
        }
    }
}
