/*
 * Carries one command, fixed at construction, to event handlers such as the
 * GetActiveCommandHandler subscribers.
 */
using System;

namespace JalreRex.Windows.Commands
{
	public class CommandEventArgs : EventArgs
    {
		private readonly Command command;

		public CommandEventArgs(Command command)
		{
			this.command = command;
		}

		public Command Command => command;
	}
}
