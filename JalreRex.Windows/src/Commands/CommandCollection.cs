/*
 * Holds the commands of one CommandManager and keeps a by-id index in step with the list. It
 * points each command's CommandManager at the owner on insert and sets it back to null on remove,
 * replace or clear.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JalreRex.Windows.Commands
{
    public class CommandCollection : Collection<Command>
	{
		private readonly CommandManager parent;
		private readonly SortedDictionary<string, Command> sortedCommands;

		public CommandCollection(CommandManager parent)
		{
			sortedCommands = new SortedDictionary<string, Command>();
			this.parent = parent;
		}

		public CommandManager Parent => parent;
		
		/// <summary>
		/// Throws KeyNotFoundException for an unknown id, whereas Contains(string) scans the list
		/// and returns false.
		/// </summary>
		public Command this[string id] => sortedCommands[id];

		public bool Contains(string id)
		{
			foreach (Command command in this)
			{
				if (string.Equals(command.Id, id))
				{
					return true;
				}
			}

			return false;
		}

		protected override void ClearItems()
		{
			foreach (Command command in this)
			{
				command.CommandManager = null;
			}
			sortedCommands.Clear();
			base.ClearItems();
		}

		protected override void InsertItem(int index, Command item)
		{
			// Contains(item) uses the default equality, so adding the same command instance twice
			// is silently skipped.
			if (!Contains(item))
			{
				base.InsertItem(index, item);
				item.CommandManager = Parent;
				sortedCommands.Add(item.Id, item);
			}
		}

		protected override void RemoveItem(int index)
		{
			// The item is read before base.RemoveItem so that its id is still reachable for the
			// index removal.
			this[index].CommandManager = null;
			sortedCommands.Remove(this[index].Id);
			base.RemoveItem(index);
		}

		protected override void SetItem(int index, Command item)
		{
			// The outgoing command loses its manager and index entry before base.SetItem replaces
			// it in the list.
			if (Count > index)
			{
				this[index].CommandManager = null;
				sortedCommands.Remove(this.Items[index].Id);
				sortedCommands[item.Id] = item;
			}
			base.SetItem(index, item);
			item.CommandManager = Parent;
		}
	}
}
