using System.ComponentModel.Design;
using System.Resources;
using Opus.BusinessDomain.Recursos;
using DevExpress.Utils.Svg;
using JalreRex.Commons.Services;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.BO;
using JalreRex.Commons.Services.Reporting.Custom.Recursos;
using JalreRex.Commons.Services.Visualizing;
using JalreRex.Commons.Services.Visualizing.BO;
using JalreRex.Windows.Forms.ApplicationForms;
using JalreRex.Windows.Forms.Inputs;
using JalreRex.Windows.Forms.Inputs.Validations;
using JalreRex.Windows.ProjectDescriptors;
using JalreRex.Windows.Services.Menus;
using JalreRex.Windows.Services.PreviewButtons;
using JalreRex.Windows.UserInterfaceControls.OpusControls;
using JalreRex.Windows.UserInterfaceControls.ViewControls;
using JalreRex.Windows.Views;
using JalreRex.Windows.Commands.Global.Properties;
using JalreRex.Windows.Views.DataTransfer;
using Jalrerex.Windows.Commands.Global.Resources;
using JalreRex.Windows.Commands.Global.Resources22;

namespace JalreRex.Windows.Commands.Global
{
    /// <summary>
    /// Sets the ribbon text, tooltip and SVG icon of the command that fits text in a tree list,
    /// from CommandResources22.
    /// </summary>
    public class CommandGlobalAjustarTextosTreeList : Command
    {
        protected override void Initialize()
        {
            Text = CommandResources22.CommandGlobalAjustarTextosTreeList_Text;
            ToolTip = CommandResources22.CommandGlobalAjustarTextosTreeList_ToolTip;
            SvgImage = CommandResources22.TreeAjustarTexto;
        }
    }
}
