namespace JalreRex.Windows.Commands
{
    /// <summary>
    /// Define el contrato de los manejadores de comandos.
    /// </summary>
    public interface ICommandHandler
    {
        /// <summary>
        /// Registra un comando soportado por el manejador.
        /// </summary>
        void RegisterSupportedCommand(string commandId, ExecuteDelegate executeDelegate, UpdateDelegate updateDelegate);

        /// <summary>
        /// Elimina el registro de un comando soportado por el manejador.
        /// </summary>
        void UnregisterSupportedCommand(string commandId);

        /// <summary>
        /// Ejecuta el comando especificado.
        /// </summary>
        bool Execute(Command command);

        /// <summary>
        /// Actualiza el estado del comando especificado.
        /// </summary>
        void Update(Command command);

        /// <summary>
        /// Determina si el comando especificado es soportado por el manejador.
        /// </summary>
        bool IsSupportedCommand(Command command);

        /// <summary>
        /// Notifica el estado del comando después de su actualización.
        /// </summary>
        void NotifyStateAfterUpdate(Command command);
    }
}
