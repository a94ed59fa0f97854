/*
 * Lets one component attach UI targets to the commands of a shared CommandManager by id, and
 * detach them later. It records which targets it attached so that Dispose can undo all of them.
 * The targets map links each target to its command id. The commands list keeps, with null values,
 * every id that still has at least one target from this provider.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.Windows.Commands
{
	public class CommandProvider : IDisposable
	{
		private bool disposed;
		private readonly Dictionary<object, string> targets;
		private readonly SortedList<string, object> commands;

		public CommandProvider(CommandManager commandManager)
		{
			if (commandManager == null)
			{
				throw new Exception("Invalid CommandManager instance");
			}

			CommandManager = commandManager;
			targets = new Dictionary<object, string>();
			commands = new SortedList<string, object>();
		}

		public CommandManager CommandManager { get; private set; }

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					// Passes disposing as true so that each detach leaves the targets map, which
					// is being enumerated, untouched. Both maps are cleared afterwards.
					foreach (KeyValuePair<object, string> ite in targets)
					{
						DetachCommandTarget(ite.Key, ite.Value, true);
					}

					targets.Clear();
					commands.Clear();
					CommandManager = null;
				}

				disposed = true;
			}
		}

		public bool ContainsCommand(string commandId)
		{
			return commands.ContainsKey(commandId);
		}

		public void AttachCommandTarget(object target, string commandId)
		{
			// The id must already exist in the manager's command collection, otherwise an
			// ArgumentException is thrown.
			if (!CommandManager.Commands.Contains(commandId))
			{
				throw new ArgumentException($"Id command '{commandId}' must be added to this provider's CommandManager");
			}

			// Attaching a target that is already on that command does nothing.
			if (CommandManager.Commands[commandId].CommandTargets.Contains(target))
			{
				return;
			}

			// Adding to CommandTargets binds the target to its executor. A target already attached
			// here to another command then makes targets.Add throw.
			CommandManager.Commands[commandId].CommandTargets.Add(target);
			targets.Add(target, commandId);
			if (!commands.ContainsKey(commandId))
			{
				commands.Add(commandId, null);
			}
		}

		public void DetachCommandTarget(object target, string commandId)
		{
			DetachCommandTarget(target, commandId, false);
		}

		protected void DetachCommandTarget(object target, string commandId, bool disposing)
		{
			CommandManager.Commands[commandId].CommandTargets.Remove(target);

			if (disposing)
			{
				return;
			}

			targets.Remove(target);
			// The id leaves the commands list only once no other target from this provider points
			// at it.
			if (!targets.ContainsValue(commandId))
			{
				commands.Remove(commandId);
			}
		}
	}
}
