namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Tipos de costos por jornada de los equipo de construcción
    /// </summary>
    public enum TipoDeCostoHorario
    {
        /// <summary>
        /// Equipo de construccion que no es del grupo I o II
        /// </summary>
        Otro,
        /// <summary>
        /// Equipo de construccion del grupo I
        /// </summary>
        GrupoI,
        /// <summary>
        /// Equipo de construccion del grupo II
        /// </summary>
        GrupoII
    }
}
