/*
 * A standalone IVariableSobrecosto holding a variable name with its values. Nombre simply returns
 * Variable. The constructor sets only the name and the Mn and Me values, so ValorMo, IdPresupuesto
 * and IdFormula start at zero.
 */
namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    public class VarSobrecosto : IVariableSobrecosto
    {
        public VarSobrecosto(string variable, decimal valorMn, decimal valorMe)
        {
            Variable = variable;
            ValorMn = valorMn;
            ValorMe = valorMe;
        }

        #region VariableSobrecosto Members

        /// <summary>
        /// Only this class and its subclasses can change the name after construction, and Nombre
        /// follows it.
        /// </summary>
        public string Variable { get; protected set; }

        public decimal ValorMn { get; set; }

        public decimal ValorMe { get; set; }

        public decimal ValorMo { get; set; }

        public int IdPresupuesto { get; set; }

        public int IdFormula { get; set; }

        public string Nombre => Variable;

        #endregion
    }
}
