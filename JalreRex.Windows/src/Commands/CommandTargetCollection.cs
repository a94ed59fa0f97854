/*
 * Target list of one command. Inserting a target looks up the executor for its type, registers the
 * pair, binds it and refreshes the target's state. Removal unbinds the target before it leaves the
 * list.
 */
using System.Collections.ObjectModel;

namespace JalreRex.Windows.Commands
{
    public class CommandTargetCollection : Collection<object>
	{
		public CommandTargetCollection(Command command)
		{
			if (command == null)
			{
				throw new System.ArgumentNullException("Command cannot be null.");
			}
			Command = command;
		}

		private Command Command { get; set; }

		protected override void InsertItem(int index, object item)
		{
			base.InsertItem(index, item);
			// The command must already belong to a CommandManager with an executor for the
			// target's type, because GetCommandExecutor throws otherwise.
			CommandExecutor executor = Command.CommandManager.GetCommandExecutor(item);
			if (executor != null)
			{
				executor.CommandTargetAdded(item, Command);
				Command.BindExecutor(item, executor);
			}

			Command.RefreshTargetState(item);
		}

		protected override void RemoveItem(int index)
		{
			// The target is read before base.RemoveItem so that it is still present for the
			// executor lookup and release.
			CommandExecutor executor = Command.CommandManager.GetCommandExecutor(this[index]);
			if (executor != null)
			{
				executor.CommandTargetRemoved(this[index], Command);
				Command.ReleaseExecutor(this[index]);
			}

			base.RemoveItem(index);
		}
	}
}
