/*
 * Routes a view's global copy, cut, paste and select-all commands to that view's controller. The
 * constructor registers two callbacks for each command, one that runs it and one that sets its
 * enabled state. Each callback finds the controller through the assigned view context and casts it
 * to ISupportDataTransfer. If no context is set, or the controller does not implement that
 * interface, the run callbacks do nothing and the update callbacks leave Enabled as it was.
 * ViewContext must be assigned before any command is dispatched, and BaseViewContext does this
 * when it installs the handler.
 */
using DevExpress.XtraEditors;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services;
using JalreRex.Windows.Commands;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.Views.DataTransfer;
using Jalrerex.Container;

namespace JalreRex.Windows.Views.Base
{
    /// <summary>
    /// Este manejador de comando gestiona los comandos globales como "copiar y pegar", "seleccionar toda la vista", etc.
    /// </summary>
    public class BaseViewCommandHandler : BaseCommandHandler, IViewCommandHandler
    {
        #region Constructors and Destructors
        /// <summary>
        /// This is the only route from the handler to the view and its controller; it is set
        /// through the ViewContext property.
        /// </summary>
        private IViewContext viewContext;

        public BaseViewCommandHandler()
        {
            // Each call pairs a global command key with its run callback and its update callback,
            // in that order.
            this.RegisterSupportedCommand(GlobalCommandKeys.CopyCommand, this.ExecuteCopyCommand, this.UpdateCopyCommand);
            this.RegisterSupportedCommand(GlobalCommandKeys.CutCommand, this.ExecuteCutCommand, this.UpdateCutCommand);
            this.RegisterSupportedCommand(GlobalCommandKeys.PasteCommand, this.ExecutePasteCommand, this.UpdatePasteCommand);
            this.RegisterSupportedCommand(GlobalCommandKeys.SelectAllCommand, this.ExecuteSelectAllCommand, this.UpdateSelectAllCommand);

        }
        #endregion
        #region Command Handlers
        protected virtual void ExecuteCopyCommand(Command command)
        {
            var controller = this.GetController();
            if (controller != null)
                controller.Copy();
        }
        protected virtual void ExecuteCutCommand(Command command)
        {
            var controller = this.GetController();
            if (controller != null)
                controller.Cut();
        } 
        protected virtual void ExecutePasteCommand(Command command)
        {
            var controller = this.GetController();
            if (controller != null)
                controller.Paste();
        }

        protected virtual void ExecuteSelectAllCommand(Command command)
        {
            var controller = this.GetController();
            if (controller != null)
                controller.SelectAll();
        }


        /// <summary>
        /// Enabled is written only when a controller is found, so without one the command keeps its
        /// previous state.
        /// </summary>
        protected virtual void UpdateCopyCommand(Command command)
        {
            var controller = this.GetController();
            if (controller != null)
                command.Enabled = controller.CanCopy();
        }

        protected virtual void UpdateCutCommand(Command command)
        {
            var controller = this.GetController();
            if (controller != null)
                command.Enabled = controller.CanCut();
        }

        protected virtual void UpdatePasteCommand(Command command)
        {
            var controller = this.GetController();
            if (controller != null)
                command.Enabled = controller.CanPaste();
        }

        /// <summary>
        /// Select all is driven by the controller's CanSelect answer.
        /// </summary>
        protected virtual void UpdateSelectAllCommand(Command command)
        {
            var controller = this.GetController();
            if (controller != null)
                command.Enabled = controller.CanSelect();
        }
        #endregion
        #region Controller Methods
        /// <summary>
        /// Returns null when no context is set, and the 'as' cast also returns null when the view's
        /// controller does not implement ISupportDataTransfer.
        /// </summary>
        protected virtual ISupportDataTransfer GetController()
        {
            if (ViewContext != null)
                return this.ViewContext.View.ViewController as ISupportDataTransfer;
            else
                return null;
        }
        #endregion
        public IViewContext ViewContext
        {
            get { return this.viewContext; }
            set
            {
                this.viewContext = value;
            }
        }
    }
}
