namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    /// <summary>
    /// A calculated amount of the explosion; amounts add up.
    /// </summary>
    public class Monto
    {
        public Monto()
        {
        }

        public Monto(decimal total)
        {
            Total = total;
        }

        public decimal Total { get; set; }

        public static Monto operator +(Monto a, Monto b)
        {
            return new Monto((a == null ? 0.0m : a.Total) + (b == null ? 0.0m : b.Total));
        }
    }
}
