/*
 * Applies the formula tools to lists of IExpresionSobrecosto items identified by Nombre.
 * RemplazarReferencias renames references and an item's own name in place. SustituirExpresiones
 * returns cloned items whose expressions have every reference to another named item expanded.
 * Expansion shares one cache across the whole list, so each name is expanded only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;

namespace Opus.BusinessDomain.Services
{
    public class FormulasSobrecostosService
    {
        private const string  RemplazoNoDefinidoError = "Variables de remplazo no definidas";

        /// <summary>
        /// Modifies the given items: every pair in variablesRemplazo renames matching operands in
        /// each Expresion, and an item whose Nombre equals nombreRemplazo.Key takes its Value. A
        /// null list does nothing; a null dictionary throws.
        /// </summary>
        public void RemplazarReferencias(IEnumerable<IExpresionSobrecosto> expresiones, IDictionary<string,string> variablesRemplazo, KeyValuePair<string,string> nombreRemplazo)
        {
            if(expresiones == null) return;

            if(variablesRemplazo == null)
            {
                throw new ArgumentNullException(RemplazoNoDefinidoError);
            }

            FormulasManagerService formulasManager = new FormulasManagerService();
            foreach (IExpresionSobrecosto sobrecosto in expresiones)
            {
                foreach (var ele in variablesRemplazo)
                {
                    sobrecosto.Expresion = formulasManager.RemplazarOperando(sobrecosto.Expresion, ele.Key, ele.Value);    
                }

                if(sobrecosto.Nombre == nombreRemplazo.Key)
                {
                    sobrecosto.Nombre = nombreRemplazo.Value;
                }
            }
        }

        /// <summary>
        /// Returns the result of Clone for each input, in input order, with Expresion replaced by
        /// its full expansion; duplicate names make ToDictionary throw. For X = Y+1 and Y = 2, X
        /// becomes "(2)+1", and Y, already cached while X was expanded, keeps "2".
        /// </summary>
        public IList<IExpresionSobrecosto> SustituirExpresiones(IList<IExpresionSobrecosto> expresiones)
        {
            IDictionary<string, string> ecuacionesEvaluadas = new Dictionary<string, string>();
            IList<string> ecuacionesPendientesEvaluar = new List<string>();
            IList<IExpresionSobrecosto> expresionesSustituidas = new List<IExpresionSobrecosto>();
            IDictionary<string, string> ecuaciones = expresiones.ToDictionary(sobrecosto => sobrecosto.Nombre, sobrecosto => sobrecosto.Expresion);

            var formulasManager = new FormulasManagerService();
            foreach (IExpresionSobrecosto expresion in expresiones)
            {
                IExpresionSobrecosto expresionSustituida = expresion.Clone();
                if (ecuacionesEvaluadas.ContainsKey(expresionSustituida.Nombre))
                {
                    string formula = ecuacionesEvaluadas[expresionSustituida.Nombre];
                    expresionSustituida.Expresion = formula;
                    expresionesSustituidas.Add(expresionSustituida);
                    continue;
                }

                // Marking the item as pending first makes a self-reference such as X = X+1 fail as
                // circular instead of recursing.
                ecuacionesPendientesEvaluar.Add(expresionSustituida.Nombre);
                string formulaEvaluada = formulasManager.EvaluarExpresion(expresionSustituida.Expresion, ecuaciones, ecuacionesEvaluadas, ecuacionesPendientesEvaluar);
                expresionSustituida.Expresion = formulaEvaluada;
                expresionesSustituidas.Add(expresionSustituida);
                ecuacionesPendientesEvaluar.Remove(expresionSustituida.Nombre);
                if (!ecuacionesEvaluadas.ContainsKey(expresionSustituida.Nombre))
                {
                    ecuacionesEvaluadas.Add(expresionSustituida.Nombre, formulaEvaluada);
                }
            }

            return expresionesSustituidas;
        }
    }
}
