namespace Opus.Control.Domain.Proyecto
{
    /// <summary>
    /// Enum para identificar que le paso a las tareas cuando se rompe un contrato
    /// </summary>
    public enum TipoEstadoRomperContrato
    {
        /// <summary>
        /// Actividades que no se ejecutarán ya que el Contrato se Cancelo
        /// </summary>
        Cancelado,

        /// <summary>
        /// Actividades que se terminaron
        /// </summary>
        Finiquitado
    }
}
