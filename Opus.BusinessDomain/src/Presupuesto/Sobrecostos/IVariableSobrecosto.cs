namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    public interface IVariableSobrecosto
    {
        /// <summary>
        /// Read-only name used in expressions.
        /// </summary>
        string Variable { get; }

        decimal ValorMn { get; set; }

        decimal ValorMe { get; set; }

        decimal ValorMo { get; set; }

        /// <summary>Budget the values belong to: positive for national amounts, negated for foreign ones.</summary>
        int IdPresupuesto { get; }

        /// <summary>Negative for a factor of the price footer.</summary>
        int IdFormula { get; }

        /// <summary>Name the parser knows the variable by.</summary>
        string Nombre { get; }
    }
}
