namespace JalreRex.Windows.Commands
{
    /// <summary>
    /// Define el contrato de un comando ejecutable.
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Determina si el comando puede ejecutarse.
        /// </summary>
        /// <returns>true, si el comando puede ejecutarse.</returns>
        bool CanExecute();

        /// <summary>
        /// Ejecuta el comando.
        /// </summary>
        void Execute();
    }
}
