/*
 * Defines the global command that searches for a value in the active view's columns. It sets only
 * the command's key and its caption and tooltip from CommandResources22.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Busca un valor en las columnas de la vista activa.
    /// </summary>
    public class BuscarElementoEnColumnaCommand : Command
    {
        public BuscarElementoEnColumnaCommand() : base(GlobalCommandKeys.BuscarElementoEnColumnaCommand)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            Text = Resources22.CommandResources22.CommandGlobalBuscarEnVista_Text;
            ToolTip = Resources22.CommandResources22.CommandGlobalBuscarEnVista_ToolTip;
        }
    }
}
