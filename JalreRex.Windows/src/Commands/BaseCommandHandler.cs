using System.Collections.Generic;

namespace JalreRex.Windows.Commands
{
    /// <summary>
    /// Manejador asociado a la ejecución de comandos de identificador específico.
    /// </summary>
    /// <remarks>Clase que centraliza un método procedimiento asociado con la ejecución del evento del comando.
    /// Además proporciona un método para identificar la operación que efectúa el manejador. Opcionalmente soporta
    /// habilitar/deshabilitar o mostrar/ocultar los comandos que procesa cuando se actualizan los comandos.
    /// La clase BaseCommandHandler se utiliza para registrar en los CommandTarget con los que trabaja, los eventos que identifican el comando
    /// y que se les asocia al método de ejecución, ubicado en esta clase. Recuperar desde el CommandTarget el registro de manejador asignado para
    /// un comando de identificador determinado, ejecutar el procedimiento automaticamente, aplicar los cambios determinados en la clase Command asociado
    /// a los CommandTargets en que está registrado, y que pueden ser la manipulación de la apariencia y comportamiento de los elementos a los que
    /// hay asociados los CommandTargets.
    /// Un ejemplo de BaseCommandHandler sería un manejador que procesa los eventos provenientes de comandos con el identificador "FILE.NEW",
    /// BaseCommandHandler se utiliza actualmente junto con System.Windows.Forms y los elementos ControlItem como DevExpress.XtraBars.
    /// </remarks>
    public class BaseCommandHandler : ICommandHandler
    {
        #region Fields required by the class methods

        /// <summary>
        /// Colección que relaciona identificadores de comandos y un delegado de tipo CommandHandleDelegates.
        /// </summary>
        protected Dictionary<string, CommandHandlerDelegates> supportedCommands;

        #endregion

        /// <summary>
        /// Constructor del manejador de comandos.
        /// </summary>
        public BaseCommandHandler()
        {
            supportedCommands = new Dictionary<string, CommandHandlerDelegates>();
        }

        #region Methods that implemente de ICommandHandler
        /// <summary>
        /// Método que registra un delegado de ejecución y/o actualización para un comando determinado.
        /// </summary>
        /// <param name="commandId">Identificador del comando.</param>
        /// <param name="executeDelegate">Función que se utilizará para ejecutar el comando</param>
        /// <param name="updateDelegate">Función que se utilizará para actualizar el comando.</param>
        public void RegisterSupportedCommand(string commandId, ExecuteDelegate executeDelegate, UpdateDelegate updateDelegate)
        {
            // Registering an id that already exists replaces its delegates instead of throwing
            // from Dictionary.Add.
            if (supportedCommands.ContainsKey(commandId))
            {
                supportedCommands.Remove(commandId);
            }
            supportedCommands.Add(commandId, new CommandHandlerDelegates(executeDelegate, updateDelegate));
        }

        /// <summary>
        /// Método que elimina el registro de los delegados de ejecución/actualización de un comando determinado.
        /// </summary>
        /// <param name="commandId">Identificador del comando.</param>
        public void UnregisterSupportedCommand(string commandId)
        {
            // Unknown ids are ignored, so unregistering twice is harmless.
            if (supportedCommands.ContainsKey(commandId))
            {
                supportedCommands.Remove(commandId);
            }
        }

        /// <summary>
        /// Método que decide qué acción debe tomar cuando ejecuta un comando determinado.
        /// </summary>
        /// <param name="command">Comando que se quiere ejecutar.</param>
        /// <returns>Verdadero si el comando es ejecutado por este manejador, Falso en caso contrario.</returns>
        public virtual bool Execute(Command command)
        {
            // Returns false both for unknown ids and for ids registered without an execute
            // delegate, so callers can try another handler.
            if (supportedCommands.ContainsKey(command.Id))
            {
                if (supportedCommands[command.Id].ExecuteDelegate != null)
                {
                    supportedCommands[command.Id].ExecuteDelegate(command);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Método que decide qué acción debe tomar cuando actualiza un comando determinado.
        /// </summary>
        /// <param name="command">Comando que se quiere actualizar.</param>
        public virtual void Update(Command command)
        {
            // Commands without an update delegate are left unchanged; a registered id is still
            // reported as supported by IsSupportedCommand.
            if (supportedCommands.ContainsKey(command.Id))
            {
                if (supportedCommands[command.Id].UpdateDelegate != null)
                {
                    supportedCommands[command.Id].UpdateDelegate(command);
                }
            }
        }

        /// <summary>
        /// Método que devuelve verdadero si el comando es soportado por el manejador.
        /// </summary>
        /// <param name="command">Comando a actualizar.</param>
        /// <returns>Devuelve verdadero si el comando es soportado por el manejador.</returns>
        public virtual bool IsSupportedCommand(Command command)
        {
            // Support depends only on registration, not on whether either delegate is set.
            return supportedCommands.ContainsKey(command.Id);
        }
        /// <summary>
        /// Método usado para ejecutar tareas adicionales cuando 
        /// el command target procesa el evento Command.Update
        /// </summary>
        public virtual void NotifyStateAfterUpdate(Command command)
        {
        }
        #endregion
    }
}
