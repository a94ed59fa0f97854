namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    /// <summary>
    /// Amounts of an explosion line that fall in one category of resources.
    /// </summary>
    public class CategoriaInsumosYRecursos
    {
        public string Nombre { get; set; }

        public decimal MontoMO { get; set; }

        public decimal MontoPU { get; set; }

        public decimal MontoEQ { get; set; }
    }
}
