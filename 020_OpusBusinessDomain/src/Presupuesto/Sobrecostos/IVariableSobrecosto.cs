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
    }
}
