/*
 * Bundles a NaturalezaDeRecurso value with the FormulaMoneda and NuevaFormula strings into one
 * object. The constructor stores all three without checks, so null strings pass through, and every
 * property stays writable afterwards.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using JalreRex.Presentation;

namespace Opus.Modulo1.Application.SmartParts 
{
    public class ActualizarFormulaRecursosEventArgs
    {
        public ActualizarFormulaRecursosEventArgs(BusinessDomain.Recursos.NaturalezaDeRecurso naturaleza, string formulaMoneda, string nuevaFormula)
        {
            Naturaleza = naturaleza;
            FormulaMoneda = formulaMoneda;
            NuevaFormula = nuevaFormula;
        }

        public BusinessDomain.Recursos.NaturalezaDeRecurso Naturaleza { get; set; }
        public string FormulaMoneda { get; set; }
        public string NuevaFormula { get; set; }
    }
}
