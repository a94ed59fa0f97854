namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    /// <summary>
    /// Enumerador que representa los diferentes tipos de componentes
    /// de un programable.
    /// </summary>
    public enum TipoDeComponenteDeProgramable
    {
        /// <summary>
        /// Representa un tipo de componente que es Mano de Obra
        /// </summary>
        ManoDeObra = 0,
        /// <summary>
        /// Representa un tipo de componente que es Equipo
        /// </summary>

        Equipo = 1,
        /// <summary>
        /// Representa un tipo de componente que no es ni Mano de Obra ni Equipo
        /// </summary>

        Otro = 2,
        Desconocido = 3
    }
}
