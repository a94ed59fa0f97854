using System;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace JalreRex.Windows.Commands.Executors
{
    /// <summary>
    /// Summary description for DxBarEditItemCommandExecutor.
    /// </summary>
    public class DxBarEditItemCommandExecutor : DxBarItemCommandExecutor
    {
        public override Type CommandExecutorType
        {
            // The type of the targets this executor serves; CommandManager finds the executor of a target by it.
            get { return typeof (BarEditItem); }
        }

        /// <summary>
        /// Virtual function: Called when Command.AddCommandTarget is executed.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="cmd"></param>
        /// <remarks>Default implementation just adds the target to the <see cref="CommandExecutor.SynchronizationList"/>.</remarks>
        internal override void CommandTargetAdded(object target, Command cmd)
        {
            BarEditItem item = (BarEditItem) target;

            // Zoom track bars run the command on every EditValueChanged, for example while
            // sliding. Other editors run it once, when the in-place editor closes.
            if (item.Edit is RepositoryItemZoomTrackBar)
            {
                item.EditValueChanged -= button_EditValueChanged;
                item.EditValueChanged += button_EditValueChanged;
            }
            else
            {
                item.HiddenEditor -= button_HiddenEditor;
                item.HiddenEditor += button_HiddenEditor;
            }            
            // The target is stored directly instead of calling base.CommandTargetAdded, so no
            // ItemClick handler is attached and clicking the edit item does not run the command.
            targets.Add(target, cmd);
        }

        private void button_EditValueChanged(object sender, EventArgs e)
        {
            GetCommandForTarget(sender).DoExecute();
        }

        private void button_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            GetCommandForTarget(e.Item).DoExecute();
        }

        /// <summary>
        /// Virtual function: Called when Command,RemoveCommandTarget is executed.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="command"></param>
        /// <remarks>Default implementation removes the target from the <see cref="CommandExecutor.SynchronizationList"/>.</remarks>
        internal override void CommandTargetRemoved(object target, Command command)
        {
            BarEditItem item = (BarEditItem)target;

            // The editor kind must still match the one used at add time; otherwise the other event
            // is detached and the first handler stays attached.
            if (item.Edit is RepositoryItemZoomTrackBar)
            {
                item.EditValueChanged -= button_EditValueChanged;
            }
            else
            {
                item.HiddenEditor -= button_HiddenEditor;
            }
            // This mirrors the add path, so base.CommandTargetRemoved is not called.
            targets.Remove(target);
        }
    }
}
