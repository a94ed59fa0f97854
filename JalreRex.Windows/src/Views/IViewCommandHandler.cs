namespace JalreRex.Windows.Views
{
    using JalreRex.Windows.Commands;

    /// <summary>
    /// Define el contrato del manejador de comandos asociado a una vista.
    /// </summary>
    public interface IViewCommandHandler : ICommandHandler
    {
        /// <summary>
        /// Context of the view whose commands this handler serves.
        /// </summary>
        IViewContext ViewContext
        {
            get;
            set;
        }
    }
}
