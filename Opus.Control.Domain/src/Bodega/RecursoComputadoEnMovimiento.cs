namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// A resource whose use in the warehouse movements is counted in hours.
    /// </summary>
    public class RecursoComputadoEnMovimiento
    {
        public virtual decimal Horas { get; set; }
    }
}
