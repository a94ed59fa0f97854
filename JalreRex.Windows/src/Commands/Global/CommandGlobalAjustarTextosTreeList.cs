/*
 * Declares a command with no behavior of its own beyond display. The base Command receives the
 * class name as its identifier, and the Initialize override fills the caption, tooltip and SVG
 * icon from CommandResources22.
 */
using System.ComponentModel.Design;
using System.Resources;
using Opus.BusinessDomain.Recursos;
using DevExpress.Utils.Svg;
using JalreRex.Commons.Services;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Windows.UserInterfaceControls.ViewControls;
using JalreRex.Windows.Views;
using JalreRex.Windows.Views.DataTransfer;
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    public class CommandGlobalAjustarTextosTreeList : Command
    {
        /// <summary>
        /// The nameof string ties the command's identifier to the class name, so renaming the class
        /// also changes the identifier passed to the base.
        /// </summary>
        public CommandGlobalAjustarTextosTreeList() : base(nameof(CommandGlobalAjustarTextosTreeList))
        {
        }

        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalAjustarTextosTreeList_Text;
            ToolTip = CommandResources22.CommandGlobalAjustarTextosTreeList_ToolTip;
            SvgImage = CommandResources22.TreeAjustarTexto;
        }
    }
}
