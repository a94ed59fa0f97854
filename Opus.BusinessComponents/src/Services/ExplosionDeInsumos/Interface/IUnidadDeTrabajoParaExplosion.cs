namespace Opus.BusinessComponents.Services.ExplosionDeInsumos.Interface
{
    /// <summary>
    /// The project an explosion works on.
    /// </summary>
    public interface IUnidadDeTrabajoParaExplosion
    {
        /// <summary>
        /// The Oid of the project that holds the exploded budget.
        /// </summary>
        int ContenedorId { get; }
    }
}
