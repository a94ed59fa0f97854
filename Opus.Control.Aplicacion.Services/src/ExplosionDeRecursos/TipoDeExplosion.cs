namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    /// <summary>
    /// Explicit values keep stored or bound numbers stable if members are reordered.
    /// </summary>
    public enum TipoDeExplosion {
        Recursos = 0,
        Actividades = 1,
        PlanDeEjecucion = 2,
        Multicontrato = 3,
        Compleja = 4,
    }

    /// <summary>
    /// Tipo de ajuste de explosión
    /// </summary>
    public enum TipoDeAjusteDeExplosion
    {
        PorPorcentaje,
        PorPrecioUnitario
    }

    /// <summary>
    /// Nivel de Explosion por recursos
    /// </summary>
    public enum NivelDeExplosion
    {
        /// <summary>
        /// Numbered by depth of breakdown, from basic resources up to the first level.
        /// </summary>
        RecursosBasicos = 0,
        RecursosCompuestos = 1,
        PrimerNivel = 2,
        // The complete breakdown, down to the basic resources.
        Total = RecursosBasicos,
        Detallado = 3,
        SinMontosTotales = 4
    }

    /// <summary>
    /// Resources a supply programme keeps: products, or materials (those that are not products).
    /// </summary>
    public enum TipoMaterial
    {
        Todos,
        Producto,
        Material
    }
}
