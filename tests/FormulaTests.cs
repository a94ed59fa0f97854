/*
 * Checks user formulas through ParserOpus and ParserAdapter, plus individual report functions and
 * the amount-to-words conversion. Parse turns text into an ExpressionTree, which is evaluated with
 * values given by position. ParserAdapter adds the editor's checks for syntax and for circular
 * references across columns. It reports its findings through a ref message.
 */
using System;
using JalreRex.Commons.Services.Expressions;
using JalreRex.Commons.Services.Expressions.Variables;
using USP.Express.Pro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// User formulas as the program evaluates them: through ParserOpus, and through ParserAdapter
    /// as the formula editor checks them.
    /// </summary>
    public class FormulaTests
    {
        [Fact]
        public void ResourceCostFormulaIsEvaluatedWithItsVariablesInOrder()
        {
            // As a resource evaluates its national-currency cost formula.
            Parser parser = new ParserOpus();
            // Variables are registered in this order, and Evaluate below takes its values by
            // position in the same order.
            parser.Variables.Add(new Variable("CostoMonedaNacional", typeof(decimal)));
            parser.Variables.Add(new Variable("Indice1", typeof(decimal)));
            parser.Variables.Add(new Variable("Indice2", typeof(decimal)));
            parser.Variables.Add(new Variable("Indice3", typeof(decimal)));
            ExpressionTree tree = parser.Parse("[CostoMonedaNacional] * (1 + Indice1 / 100) ^ 2 - -Indice3 + MAX(Indice2, 3)");

            // Traced: 100 * (1 + 50/100)^2 = 225, minus -2 (Indice3) gives 227, and MAX(2, 3) adds
            // 3 for 230.
            Assert.Equal(230m, Convert.ToDecimal(tree.Evaluate(new object[] { 100m, 50m, 2m, 2m })));
        }

        [Fact]
        public void EditorRejectsMalformedFormulaWithTheParsersMessage()
        {
            var parser = new ParserOpus();
            parser.Variables.Add(new OpusVariable("Cantidad", typeof(decimal)));
            var adapter = new ParserAdapter(parser);
            string message = null;

            Assert.True(adapter.ValidateFormula("[Cantidad] * 2", typeof(decimal), ref message));
            // The unclosed parenthesis fails validation, and the adapter fills message with the
            // parser's text.
            Assert.False(adapter.ValidateFormula("[Cantidad] * (2 +", typeof(decimal), ref message));
            Assert.False(string.IsNullOrEmpty(message));
        }

        [Fact]
        public void EditorReportsCircularReferenceThroughAnotherColumnsFormula()
        {
            var parser = new ParserOpus();
            parser.Variables.Add(new OpusVariable("Importe", typeof(decimal)) { Formula = "[Total] * 2" });
            parser.Variables.Add(new OpusVariable("Total", typeof(decimal)));
            var adapter = new ParserAdapter(parser);
            string message = null;

            // Importe's formula reads Total, so a formula for Total that reads Importe loops back.
            // The check returns false and names Importe.
            Assert.False(adapter.CheckForCircularReferences("[Importe] + 1", "Total", ref message));
            Assert.Contains("Importe", message);
        }

        // A report expression Si([Total] > 0, [Total], 'Sin importe'): the editor checks each operand's type.
        [Fact]
        public void TheReportsSiFunctionTakesAnyTypeInItsTrueAndFalseBranches()
        {
            var si = new Opus.Planet.AdministradorReportes.Services.SiFunction();

            // The arguments are the operand index, the operand count (3) and the operand's type.
            // The condition takes bool, and each branch takes a different type.
            Assert.True(si.IsValidOperandType(0, 3, typeof(bool)));
            Assert.True(si.IsValidOperandType(1, 3, typeof(decimal)));
            Assert.True(si.IsValidOperandType(2, 3, typeof(string)));
        }

        // A report expression ReemplazarTexto([Descripcion], [Clave], '') over a row with no key.
        [Fact]
        public void TheReportsReemplazarTextoFunctionLeavesTheTextAsItIsForAnEmptySearchText()
        {
            var reemplazar = new Opus.Planet.AdministradorReportes.Services.ReemplazarTextoFunction();

            Assert.Equal("Muro de block", reemplazar.Evaluate("Muro de block", "", "X"));
        }

        [Fact]
        public void AUserFieldsAmountIsSpelledOutWithItsCents()
        {
            // 2534.25 is spelled as words for 2534 with the cents written as 25/100.
            Assert.Equal("dos mil quinientos treinta y cuatro con 25/100", JalreRex.Data.Services.UserDefinedFields.Expressions.NumeroALetra.Letra(2534.25m));
        }
    }
}
