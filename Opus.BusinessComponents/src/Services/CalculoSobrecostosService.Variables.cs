using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Services;

namespace Opus.BusinessComponents.Services
{
    /// <summary>
    /// The variables and formulas that CalculoSobrecostosService hands to the parser.
    /// </summary>
    public partial class CalculoSobrecostosService
    {
        /// <summary>The price footer's charges given to InicializarSobrecostos.</summary>
        private IList<Sobrecosto> sobrecostosDelPie;

        /// <summary>The currency of the pass whose variables were generated last.</summary>
        private TipoMoneda monedaEnEvaluacion;

        /// <summary>The concept evaluated last, and its own copies of the footer's charges, which both currency passes fill.</summary>
        private RenglonDePresupuesto conceptoEnEvaluacion;

        private IList<Sobrecosto> sobrecostosDelConcepto;

        /// <summary>
        /// Direct cost and the footer's percentages as variables: a positive id carries the national
        /// amounts, its negative the foreign ones.
        /// </summary>
        private IList<IVariableSobrecosto> ObtenerVariablesSobrecosto(List<int> oIdsPresupuesto, decimal costoDirecto, decimal costoDirectoMn, decimal costoDirectoMe)
        {
            var variables = new List<IVariableSobrecosto>();
            foreach (var signo in new[] { 1, -1 })
            {
                variables.Add(new VarSobrecosto("CostoDirecto", costoDirectoMn, costoDirectoMe) { ValorMo = costoDirecto, IdPresupuesto = signo });
                foreach (var sobrecosto in sobrecostosDelPie ?? new List<Sobrecosto>())
                {
                    variables.Add(new VarSobrecosto(sobrecosto.Variable, sobrecosto.ValorMn, sobrecosto.ValorMe) { ValorMo = sobrecosto.ValorMo, IdPresupuesto = signo, IdFormula = sobrecosto.IdFormula });
                }
            }
            return variables;
        }

        /// <summary>Sets each charge's totals to its results times the quantity.</summary>
        private void CalculaSobrecostosTotal(IList<Sobrecosto> sobrecostos, decimal cantidad)
        {
            foreach (var sobrecosto in sobrecostos)
            {
                sobrecosto.SetResultadoTotalMn(sobrecosto.ResultadoMn * cantidad);
                sobrecosto.SetResultadoTotalMe(sobrecosto.ResultadoMe * cantidad);
                sobrecosto.SetResultadoTotalMo(sobrecosto.ResultadoMo * cantidad);
            }
        }

        /// <summary>
        /// Each charge's result in the work currency: the national and foreign results converted
        /// and summed, as resources' unit costs are.
        /// </summary>
        private void CalcularResultadosMonedaObra(IList<Sobrecosto> sobrecostos)
        {
            short decimales = recalculoInfo.DecimalesInfo.Costos;
            foreach (var sobrecosto in sobrecostos)
            {
                sobrecosto.SetResultadoMo(recalculoInfo.MonedaNacional.ConvertToBase(sobrecosto.ResultadoMn.Precision(decimales)).Precision(decimales)
                    + recalculoInfo.MonedaExtranjera.ConvertToBase(sobrecosto.ResultadoMe.Precision(decimales)).Precision(decimales));
            }
        }

        /// <summary>The concept's copies of the footer's charges, made on first use.</summary>
        private IList<Sobrecosto> ObtenerPieDePreciosHP(RenglonDePresupuesto concepto)
        {
            if (!ReferenceEquals(concepto, conceptoEnEvaluacion))
            {
                sobrecostosDelConcepto = (sobrecostosDelPie ?? new List<Sobrecosto>()).Select(s => (Sobrecosto)s.Clone()).ToList();
                foreach (var sobrecosto in sobrecostosDelConcepto)
                {
                    sobrecosto.RenglonDePresupuesto = concepto;
                }
                conceptoEnEvaluacion = concepto;
            }
            return sobrecostosDelConcepto;
        }

        private decimal ObtenerValorDeVariable(TipoMoneda moneda, IVariableSobrecosto variable)
        {
            switch (moneda)
            {
                case TipoMoneda.MonedaNacional: return variable.ValorMn;
                case TipoMoneda.MonedaExtranjera: return variable.ValorMe;
                default: return variable.ValorMo;
            }
        }

        private void CompletarParserVariablesMn(IList<VariableParser> parserVariables, RenglonDePresupuesto renglon)
        {
            parserVariables.Add(new VariableParser("CostoDirecto", null, 0, PrecisionCostos, null, string.Empty, null, renglon.Concepto.CostoMonedaNacional, TipoVariable.Expresion));
            foreach (var sobrecosto in ObtenerPieDePreciosHP(renglon))
            {
                parserVariables.Add(new VariableParser(sobrecosto.Variable, null, 0, PrecisionFactores, null, string.Empty, null, sobrecosto.ValorMn, TipoVariable.Expresion));
            }
        }

        private void CompletarParserVariablesMe(IList<VariableParser> parserVariables, RenglonDePresupuesto renglon)
        {
            parserVariables.Add(new VariableParser("CostoDirecto", null, 0, PrecisionCostos, null, string.Empty, renglon.Concepto.CostoMonedaExtranjera, 0, TipoVariable.Expresion));
            foreach (var sobrecosto in ObtenerPieDePreciosHP(renglon))
            {
                parserVariables.Add(new VariableParser(sobrecosto.Variable, null, 0, PrecisionFactores, null, string.Empty, sobrecosto.ValorMe, 0, TipoVariable.Expresion));
            }
        }

        /// <summary>The charges with the formulas they refer to written out in place.</summary>
        private IList<IExpresionSobrecosto> ObtenerExpresiones(IList<Sobrecosto> expresiones)
        {
            return new FormulasSobrecostosService().SustituirExpresiones(expresiones.Cast<IExpresionSobrecosto>().ToList());
        }

        /// <summary>
        /// Adds each charge's formula to the values as a variable named after the charge, in the
        /// currency of the pass, and gives them all to the parser.
        /// </summary>
        private void InicializarParser(IList<IExpresionSobrecosto> expresiones, IList<VariableParser> valores)
        {
            foreach (var expresion in expresiones)
            {
                valores.Add(new VariableParser(expresion.Nombre, null, 0, PrecisionCostos, null, expresion.Expresion,
                    monedaEnEvaluacion == TipoMoneda.MonedaExtranjera ? 1 : (decimal?)null, 0, TipoVariable.Sobrecosto));
            }
            parserAdapter.InicializarParser(expresiones, valores);
        }

        /// <summary>The charge of type Total must have a formula.</summary>
        private void ValidarFormulaTotal(IList<Sobrecosto> expresiones)
        {
            var total = expresiones.FirstOrDefault(s => s.Tipo == TipoSobrecosto.Total);
            if (total != null && string.IsNullOrWhiteSpace(total.Expresion))
            {
                throw new SobrecostosException(string.Format(CultureInfo.CurrentCulture, "El sobrecosto total '{0}' no tiene fórmula.", total.Nombre));
            }
        }
    }
}
