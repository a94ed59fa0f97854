/*
 * Parser subclass that, right after the base constructor runs, registers the application's formula
 * functions under the names formulas use to call them, such as LETRA for NumeroALetra.
 */
using JalreRex.Commons.Services.Expressions.Formulas;

namespace JalreRex.Commons.Services.Expressions
{
    public class ParserOpus : USP.Express.Pro.Parser
    {
        public ParserOpus() : base()
        {
            LoadOpusFunctions();
        }

        private void LoadOpusFunctions()
        {
            this.AddFunction("MA", new MaterialAndLabor());
            this.AddFunction("ME", new CatalogosME());
            this.AddFunction("MN", new CatalogosMN());
            this.AddFunction("GENE", new CatalogosGenerador());
            this.AddFunction("LETRA", new NumeroALetra());
            this.AddFunction("SENTENCIA", new Sentencia());

            //Uso tipo subrutina 
            this.AddFunction("SUBRUTINA", new Subrutina());
        }
    }
}
