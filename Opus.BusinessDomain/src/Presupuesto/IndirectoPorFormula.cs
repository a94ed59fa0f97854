namespace Opus.BusinessDomain.Presupuesto
{
    /// <summary>
    /// An indirect cost of a row that an overhead formula reads by key, in the currency in use.
    /// </summary>
    public class IndirectoPorFormula
    {
        public int Llave { get; set; }

        public decimal CostoMonedaActual { get; set; }
    }
}
