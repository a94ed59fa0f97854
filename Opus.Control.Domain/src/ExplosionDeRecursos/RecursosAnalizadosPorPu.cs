namespace Opus.Control.Domain.ExplosionDeRecursos
{
    /// <summary>
    /// A resource line of a contract explosion, with the price unit it comes from and the share of
    /// the resource it carries.
    /// </summary>
    public class RecursosAnalizadosPorPu : RecursoAnalizado
    {
        public virtual int PrecioUnitarioId { get; set; }

        public virtual decimal PorcentajeDeRecurso { get; set; }
    }
}
