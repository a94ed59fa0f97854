/*
 * Formula function that takes one float, double or decimal argument and returns the string that
 * NumeroLetra.Convertir produces from that number's en-US text. The overrides declare the shape of
 * a call: exactly one numeric argument and a string result. Evaluate then runs the conversion. Bad
 * input never raises an error from Evaluate; it yields an empty string or "***".
 */
using System;
using System.Globalization;
using System.Resources;
using USP.Express.Pro;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    public class NumeroALetra : USP.Express.Pro.Function, IOpusFunction
    {
        private FunctionResourcesHelper resources;

        public override string Name => this.resources.Name;
        public string Description => this.resources.GetDescription("FUNC.DESC");
        public string Prototype => this.resources.GetDescription("FUNC.PROT");
        public string Example => this.resources.GetDescription("FUNC.EXEM");
        public FunctionCategory Category => FunctionCategory.LogicaCadena;

        public override object Evaluate(object[] Values)
        {
            // A missing or empty argument list gives an empty string rather than an error.
            if (Values == null || Values.Length == 0)
                return "";
            try
            {
                // Any other argument, such as an int or a null value, also gives an empty string.
                if (!(Values[0] is double || Values[0] is Single || Values[0] is Decimal))
                    return "";
                else
                {
                    NumeroLetra num = new NumeroLetra();

                    String letra;
                    // Each branch formats with en-US so the decimal separator is always a dot
                    // whatever the current culture. For example, 1234.5 reaches Convertir as
                    // "1234.5", never as "1234,5".
                    if (Values[0] is double)
                        letra = num.Convertir(Convert.ToString((double)Values[0], new CultureInfo("en-US")), true);
                    else
                        if (Values[0] is Single)
                            letra = num.Convertir(Convert.ToString((Single)Values[0], new CultureInfo("en-US")), true);
                        else
                            letra = num.Convertir(Convert.ToString((Decimal)Values[0], new CultureInfo("en-US")), true);

                    return letra;
                }
            }
            catch
            {
                // Any exception raised while converting is turned into "***" in the formula result
                // instead of propagating.
                return "***";
            }
        }

        protected override bool InputTypeSupported(Type Type, int Index)
        {
            // Only argument position 0 accepts a type. Together with MultArgsSupported returning
            // false, this limits calls to a single numeric argument.
            if (Index == 0 && (Type == typeof(Single) || Type == typeof(double) || Type == typeof(Decimal)))
                return true;

            return false;
        }

        public override Type GetReturnType(Type[] Types)
        {
            // Every path of Evaluate returns a string, so the declared type does not depend on the
            // argument types.
            return typeof(string);
        }

        public override bool MultArgsSupported(int Count)
        {
            return false;
        }

        public NumeroALetra()
            : base()
        {
            // Named as formulas call it (ParserOpus registers it as LETRA); the function lists read its name.
            resources = new FunctionResourcesHelper { Name = "LETRA" };
        }
    }
}
