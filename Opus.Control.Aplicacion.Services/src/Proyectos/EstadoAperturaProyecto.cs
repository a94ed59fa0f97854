namespace Opus.Control.Aplicacion.Services.Proyectos
{
    /// <summary>
    /// The estado apertura proyecto.
    /// </summary>
    public enum EstadoAperturaProyecto
    {
        /// <summary>
        /// The se pudo abrir.
        /// </summary>
        SePudoAbrir, 

        /// <summary>
        /// The no se actualizo base de datos.
        /// </summary>
        NoSeActualizoBaseDeDatos, 

        /// <summary>
        /// The no se pudo loguear.
        /// </summary>
        NoSePudoLoguear
    }
}
